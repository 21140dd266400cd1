/*
 * Tests the menu-side scripts: the splash logo, main, mode and level-selection menus, the
 * objective screen, the scene and link loaders, the event-system checker, the camera switch and
 * the ad hooks. Each test builds objects in the empty scene that the SceneTest constructor
 * prepares. It then drives them through button handlers, simulated key presses and Engine.Frame
 * steps. Finally it checks the loaded scene name, the opened URL, which objects are active and the
 * ad flags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

    /// <summary>
    /// For each of the first ten children of "Levels", reports whether that child's second child is
    /// active. Index k stands for level k+1, and a true entry counts as a locked level. It throws
    /// if "Levels" is missing or has fewer than ten children.
    /// </summary>
    static bool[] Locks()
    {
        var levels = GameObject.Find("Levels").transform;
        return Enumerable.Range(0, 10).Select(k => levels.GetChild(k).GetChild(1).gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void SplashSizesTheLogoFadesItInAndLoadsTheMainMenuAfterTenSeconds()
    {
        var logo = new GameObject("Logo");
        var texture = logo.AddComponent<GUITexture>();
        logo.AddComponent<Logo>().speed = 0.25f;
        Engine.Frame(2);
        // The inset must start at the origin with a width of 1/2.5 of the screen width and a
        // height of a quarter of the screen height.
        Assert.Equal(new Rect(0, 0, Screen.width / 2.5f, Screen.height / 4), texture.pixelInset);
        Assert.Equal(0.5f, texture.color.a);
        // After 592 frames the scene must still be Test. After ten more frames, 602 in all, it
        // must be MainMenu, so the switch has to fall inside that window.
        Engine.Frame(590);
        Assert.Equal("Test", Application.loadedLevelName);
        Engine.Frame(10);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuPlayLoadsLevelSelection()
    {
        var menu = Add<MainMenuScript>();
        menu.MainMenuButtonHandler(Tagged("Play"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.True(menu.click.isPlaying);
    }

    [Fact]
    public void MainMenuLinkButtonsOpenTheirLinks()
    {
        var menu = Add<MainMenuScript>();
        // Select is lazy, so the four handler calls happen only when Distinct and Count enumerate
        // the sequence on the next assertion.
        var links = new[] { "MoreApps", "RateUs", "Google", "Facebook" }.Select(tag =>
        {
            menu.MainMenuButtonHandler(Tagged(tag));
            return Application.openedURL;
        });
        // All four captured URLs must differ from one another, and each must start with "http".
        Assert.Equal(4, links.Distinct().Count(url => url.StartsWith("http")));
        menu.OpenUrl("https://example.com/page");
        Assert.Equal("https://example.com/page", Application.openedURL);
    }

    [Fact]
    public void MainMenuEscapeAsksBeforeQuitting()
    {
        var menu = Add<MainMenuScript>();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.exitPopUp.activeSelf && menu.popUp.isPlaying && menu.click.isPlaying);
        // Cleared here so that the next assertion shows "No" did not quit, whatever happened
        // earlier.
        Application.hasQuit = false;
        menu.MainMenuButtonHandler(Tagged("No"));
        Assert.False(menu.exitPopUp.activeSelf || Application.hasQuit);
        // The popup is closed after "No", so Escape has to open it again before "Yes" can be
        // tested.
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        menu.MainMenuButtonHandler(Tagged("Yes"));
        Assert.False(menu.exitPopUp.activeSelf);
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData("Career", "LevelSelection")]
    [InlineData("Free", "FreeMode")]
    [InlineData("Back", "MainMenu")]
    public void ModeMenuButtonsLoadTheirScenes(string tag, string scene)
    {
        var mode = Add<GameModeScript>();
        mode.GameModeButtonHandler(Tagged(tag));
        Assert.Equal(scene, Application.loadedLevelName);
        // Only the Free button is expected to show the loading image.
        Assert.Equal(tag == "Free", mode.loadingImage.activeSelf);
    }

    [Fact]
    public void ModeMenuEscapeLoadsTheMainMenu()
    {
        Add<GameModeScript>();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionFirstRunUnlocksLevelOneAndEachButtonOpensItsObjective()
    {
        var selection = Scenes.LevelSelection();
        Engine.Frame();
        // The base constructor deleted all prefs, so the first run must hide only level 1's lock.
        Assert.Equal(new[] { false, true, true, true, true, true, true, true, true, true }, Locks());
        for (int level = 1; level <= 10; level++)
        {
            // The previous click loaded Objective, so each pass reloads LevelSelection while
            // reusing the same handler object.
            Application.LoadLevel("LevelSelection");
            selection.LevelSelectionButtonHandler(Tagged(Scenes.LevelTag(level)));
            Assert.Equal(level, GameConstants.LevelCounter);
            Assert.Equal("Objective", Application.loadedLevelName);
        }
    }

    [Fact]
    public void LevelSelectionHidesTheLocksOfUnlockedLevelsOnly()
    {
        // A saved value of 3 must hide the locks of levels 1 to 3 and keep the other seven shown.
        PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, 3);
        Scenes.LevelSelection();
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, true, true, true, true, true, true, true }, Locks());
    }

    [Fact]
    public void LevelSelectionBackAndEscapeLoadTheMainMenu()
    {
        var selection = Scenes.LevelSelection();
        selection.LevelSelectionButtonHandler(Tagged("Back"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Application.LoadLevel("LevelSelection");
        // The Back click loaded MainMenu, which cleared the scene, so the selection screen is
        // rebuilt before Escape is tested.
        Scenes.LevelSelection();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ObjectiveShowsTheLevelsPanelAndNextLoadsTheLevel()
    {
        for (int level = 1; level <= 10; level++)
        {
            Application.LoadLevel("Objective");
            // Set after the reload and before the objective is built, so the panel shown on the
            // next frame reflects this level.
            GameConstants.LevelCounter = level;
            var objective = Scenes.Objective();
            Engine.Frame();
            // Relies on the implicit bool of UnityEngine.Object, so a k counts only when its panel
            // exists. Exactly one panel, the current level's, may be present.
            Assert.Equal(new[] { level }, Enumerable.Range(1, 10).Where(k => GameObject.Find("Objective" + k)));
            objective.ObjectiveButtonHandler(Tagged("Next"));
            Assert.True(objective.loadingImage.activeSelf);
            Assert.Equal("Level" + level, Application.loadedLevelName);
        }
    }

    [Fact]
    public void ObjectiveOutsideOneToTenShowsNoPanelAndNextLoadsNothing()
    {
        Application.LoadLevel("Objective");
        GameConstants.LevelCounter = 11;
        var objective = Scenes.Objective();
        Engine.Frame();
        // With the counter at 11 no panel may exist, and Next must leave the scene on Objective.
        Assert.DoesNotContain(Enumerable.Range(1, 10), k => GameObject.Find("Objective" + k));
        objective.ObjectiveButtonHandler(Tagged("Next"));
        Assert.Equal("Objective", Application.loadedLevelName);
    }

    [Fact]
    public void ObjectiveBackAndEscapeLoadLevelSelection()
    {
        Scenes.Objective().ObjectiveButtonHandler(Tagged("Back"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Application.LoadLevel("Objective");
        Scenes.Objective();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void SceneLoaderTurnsThePauseMenuOffThenLoadsAndOpensLinks()
    {
        var loader = new GameObject("Loader");
        var menu = new GameObject("PauseMenu").AddComponent<PauseMenu>();
        // The pause menu is a child of the loader, so SceneLoad has to find it under its own
        // object and turn it off.
        menu.transform.SetParent(loader.transform);
        var script = loader.AddComponent<SceneAndURLLoader>();
        script.SceneLoad("MainMenu");
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        script.LoadURL("https://example.com/more");
        Assert.Equal("https://example.com/more", Application.openedURL);
    }

    [Fact]
    public void MenuLoaderCopiesTheMenuPrefabOnAwake()
    {
        var prefab = Engine.Prefab("Menu");
        prefab.AddComponent<PauseMenu>();
        // The prefab itself must not appear as a scene object. Otherwise the clone check below
        // would prove nothing.
        Assert.Null(Object.FindObjectOfType<PauseMenu>());
        var loader = new GameObject("Loader");
        // Kept inactive so Awake runs only on activation, after menuUI is assigned. Awake then
        // copies the prefab, which becomes "Menu(Clone)".
        loader.SetActive(false);
        loader.AddComponent<MenuSceneLoader>().menuUI = prefab;
        loader.SetActive(true);
        Assert.NotNull(GameObject.Find("Menu(Clone)").GetComponent<PauseMenu>());
    }

    [Fact]
    public void LevelResetClickLoadsTheCurrentSceneAgain()
    {
        Application.LoadLevel("Level4");
        var reset = new GameObject("Reset").AddComponent<LevelReset>();
        reset.OnPointerClick(new PointerEventData(null));
        Assert.Equal("Level4", Application.loadedLevelName);
        // The reload clears the scene, so the Reset object must be gone even though the name stays
        // Level4.
        Assert.Null(GameObject.Find("Reset"));
    }

    [Fact]
    public void EventSystemCheckerAddsAnEventSystemAfterTheFirstFrameOnlyWhenNoneIs()
    {
        var prefab = Engine.Prefab("EventSystem");
        prefab.AddComponent<EventSystem>();
        new GameObject("Checker").AddComponent<EventSystemChecker>().eventSystem = prefab;
        // Nothing is added before the first frame runs.
        Assert.Null(Object.FindObjectOfType<EventSystem>());
        Engine.Frame();
        Assert.NotNull(GameObject.Find("EventSystem(Clone)"));

        Application.LoadLevel("Test");
        // An event system already exists here, so the checker must not add its prefab.
        new GameObject("Existing").AddComponent<EventSystem>();
        new GameObject("Checker").AddComponent<EventSystemChecker>().eventSystem = prefab;
        Engine.Frame();
        Assert.Null(GameObject.Find("EventSystem(Clone)"));
    }

    [Fact]
    public void CameraSwitchNamesTheCurrentObjectAndWrapsPastTheLast()
    {
        var go = new GameObject("Switch");
        // Deactivated so objects and text are assigned before the component's enable-time code
        // runs. Activation then names index 0, "Chase".
        go.SetActive(false);
        var cameras = go.AddComponent<CameraSwitch>();
        cameras.objects = new[] { new GameObject("Chase"), new GameObject("Hood"), new GameObject("Top") };
        cameras.text = new GameObject("Name").AddComponent<Text>();
        go.SetActive(true);
        Assert.Equal("Chase", cameras.text.text);
        cameras.NextCamera();
        Assert.Equal(new[] { false, true, false }, cameras.objects.Select(o => o.activeSelf));
        Assert.Equal("Hood", cameras.text.text);
        // Starting from index 1, two calls go to 2 and then wrap past the last object back to 0.
        cameras.NextCamera();
        cameras.NextCamera();
        Assert.Equal(new[] { true, false, false }, cameras.objects.Select(o => o.activeSelf));
        Assert.Equal("Chase", cameras.text.text);
    }

    [Fact]
    public void MenuAndEndObjectsShowAdsEachTimeEnabledAndGameplayHidesTheBanner()
    {
        new GameObject("Menu").AddComponent<MainMenuAds>();
        Assert.True(AdmobBanner.instance.showing && AdmobInterstitial.instance.showing);
        new GameObject("Gameplay").AddComponent<GamePlayAds>();
        Assert.False(AdmobBanner.instance.showing);
        var end = new GameObject("End");
        end.AddComponent<GamePlayEndAdsOnEnable>();
        // The object is toggled off, the ad state is cleared, and the object is reactivated. This
        // shows that OnEnable shows both ads again on every enable, not only the first.
        end.SetActive(false);
        AdNetwork.hideAdmob();
        AdmobInterstitial.instance.showing = false;
        end.SetActive(true);
        Assert.True(AdmobBanner.instance.showing && AdmobInterstitial.instance.showing);
        // The link helpers are expected to return whatever these two fields hold at call time.
        AdNetwork.APP_STORE_URL = "https://example.com/rate";
        AdNetwork.MORE_APPS_URL = "https://example.com/more";
        Assert.Equal("https://example.com/rate", AdNetwork.rateUsLink());
        Assert.Equal("https://example.com/more", AdNetwork.moreAppsLink());
    }
}
