using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the scene files' part: builds each scene's objects with the game's scripts and wires their
/// fields. Scene files and art are not written; a scene is the few objects that its scripts use.
/// </summary>
public static class Scenes {

    static Type[] components = { typeof(AudioSource), typeof(Text), typeof(Image) };

    // Fills each empty GameObject, AudioSource, Text and Image field with a new object named after
    // it; a GameObject starts hidden, as the pop-ups, panels and loading images do.
    public static T Wire<T>(T script) where T : Component
    {
        foreach (var field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null) continue;
            if (field.FieldType == typeof(GameObject))
            {
                var hidden = new GameObject(field.Name);
                hidden.SetActive(false);
                field.SetValue(script, hidden);
            }
            if (components.Contains(field.FieldType))
            {
                var add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType);
                field.SetValue(script, add.Invoke(new GameObject(field.Name), null));
            }
        }
        return script;
    }

    public static Button ButtonTagged(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Button>();
    }

    // Levels 6 and 7 are tagged Level6 and Level7, the others by their number.
    public static string LevelTag(int level)
    {
        return level == 6 || level == 7 ? "Level" + level : level.ToString();
    }

    // Levels holds ten levels, each with its button, then its lock overlay.
    public static LevelSelectionScript LevelSelection()
    {
        var levels = new GameObject("Levels");
        for (int level = 1; level <= 10; level++)
        {
            var item = new GameObject("Level " + level);
            item.transform.SetParent(levels.transform);
            ButtonTagged(LevelTag(level)).transform.SetParent(item.transform);
            new GameObject("Lock").transform.SetParent(item.transform);
        }
        return Wire(new GameObject("LevelSelection").AddComponent<LevelSelectionScript>());
    }

    public static ObjectiveScript Objective()
    {
        return Wire(new GameObject("Objective").AddComponent<ObjectiveScript>());
    }

    // The level of GameConstants.LevelCounter: the car with its dashboard, the controller with its
    // pop-ups, the countdown, the sounds and level + 1 rings sharing two texts.
    public static GameController Level()
    {
        new GameObject("GameConstants").AddComponent<GameConstants>();
        var car = new GameObject("Car") { tag = "Player" };
        car.AddComponent<Collider>();
        Wire(car.AddComponent<HealthManager>());
        var vehicle = car.AddComponent<VehicleControl>();
        vehicle.currentGear = 3;
        vehicle.speed = 72.5f;
        vehicle.motorRPM = 4200;
        vehicle.powerShift = 60;
        Wire(car.AddComponent<VehicleGUI>());
        var controller = new GameObject("GameController").AddComponent<GameController>();
        controller.Car = car;
        Wire(controller);
        Wire(new GameObject("CountDown").AddComponent<CountDown>());
        Wire(new GameObject("SoundManager").AddComponent<SoundManager>());
        new GameObject("GamePlayAds").AddComponent<GamePlayAds>();
        var collected = new GameObject("RingsCollected").AddComponent<Text>();
        var total = new GameObject("RingsTotal").AddComponent<Text>();
        for (int i = 0; i <= GameConstants.LevelCounter; i++)
        {
            var ring = new GameObject("Ring" + i).AddComponent<RingsCollectionPerLevel>();
            ring.fireRing = new GameObject("Fire" + i);
            ring.ringsCollectedText = collected;
            ring.ringsTotalText = total;
            Wire(ring);
        }
        return controller;
    }
}
