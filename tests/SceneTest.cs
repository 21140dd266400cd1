using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in an empty scene, with no saved preferences, the level flags clear and time
/// running.
/// </summary>
public abstract class SceneTest {

    protected SceneTest()
    {
        Application.LoadLevel("Test");
        PlayerPrefs.DeleteAll();
        GameConstants.isLevelCompleted = GameConstants.isLevelFailed = GameConstants.isLevelPaused = false;
        Time.timeScale = 1;
    }

    // A script on a new object, its fields wired as the scene wires them.
    protected static T Add<T>(string name = "Object") where T : Component, new()
    {
        return Scenes.Wire(new GameObject(name).AddComponent<T>());
    }

    protected static Button Tagged(string tag)
    {
        return Scenes.ButtonTagged(tag);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }
}
