/*
 * Plays a run through the game on the console: for each level up to N it builds the
 * level-selection scene and prints which locks are off, clicks the level's button, clicks Next on
 * the objective shown, then runs the level frame by frame, leaving a ring every 3 s until a
 * success or fail pop-up shows, and clicks Next. Scenes builds each scene only after the scene
 * change, since loading clears every object. The run stops after printing the locks once the level
 * passes N, or when no button for the level exists.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part as a player reaches level N (first argument, default 1), passing
/// R rings in level N (second argument, default all) and every ring before it.
/// </summary>
public static class Program {

    public static void Main(string[] args)
    {
        int n = args.Length > 0 ? int.Parse(args[0]) : 1;
        Application.LoadLevel("LevelSelection");
        // A level below 1 is looked for at once; level N is reached through levels 1 to N - 1.
        for (int level = Math.Min(1, n); ; level++)
        {
            Console.WriteLine("== Scene " + Application.loadedLevelName);
            var selection = Scenes.LevelSelection();
            Engine.Frame();
            var levels = GameObject.Find("Levels").transform;
            // Child 1 of each level item is its Lock overlay, and child 0 is the button; an
            // inactive lock means the level is open.
            var off = Enumerable.Range(1, 10).Where(k => !levels.GetChild(k - 1).GetChild(1).gameObject.activeSelf);
            Console.WriteLine("== Locks off: levels " + string.Join(", ", off));
            if (level > n) return;
            var button = GameObject.Find(Scenes.LevelTag(level));
            if (button == null)
            {
                Console.WriteLine("== There is no level " + level + ": still on " + Application.loadedLevelName);
                return;
            }
            selection.LevelSelectionButtonHandler(button.GetComponent<Button>());

            Console.WriteLine("== Scene " + Application.loadedLevelName);
            var objective = Scenes.Objective();
            Engine.Frame();
            // Find returns only active objects and First keeps the first non-null one, so this is
            // the one panel shown; if none is shown, First throws.
            var shown = Enumerable.Range(1, 10).Select(k => GameObject.Find("Objective" + k)).First(panel => panel);
            Console.WriteLine("== Objective shown: " + shown.name);
            objective.ObjectiveButtonHandler(Scenes.ButtonTagged("Next"));

            Console.WriteLine("== Scene " + Application.loadedLevelName);
            var controller = Scenes.Level();
            var dashboard = controller.Car.GetComponent<VehicleGUI>();
            var countdown = GameObject.Find("textObj").GetComponent<Text>();
            var collected = GameObject.Find("RingsCollected").GetComponent<Text>();
            var total = GameObject.Find("RingsTotal").GetComponent<Text>();
            // Scenes.Level builds LevelCounter + 1 rings from Ring0 up, so by default every ring
            // is passed; level 2 gives 3.
            int passes = level == n && args.Length > 1 ? int.Parse(args[1]) : GameConstants.LevelCounter + 1;
            // 60 frames a second; the car leaves a ring every 3 s.
            for (int frame = 1, passed = 0; !controller.successPopUp.activeSelf && !controller.failPopUp.activeSelf; frame++)
            {
                Engine.Frame();
                if (frame == 1)
                {
                    Console.WriteLine("== Dashboard: speed " + dashboard.speedText.text + ", gear " + dashboard.GearText.text);
                }
                if (frame % 1200 == 0)
                {
                    Console.WriteLine("== Countdown " + countdown.text);
                }
                // 180 frames are 3 s; with two rings they are left at frames 180 and 360.
                if (frame % 180 == 0 && passed < passes)
                {
                    GameObject.Find("Ring" + passed++).SendMessage("OnTriggerExit", controller.Car.GetComponent<Collider>());
                    Console.WriteLine("== Rings collected " + collected.text + ", total " + total.text);
                }
            }
            string popUp = controller.successPopUp.activeSelf ? "success" : "fail";
            Console.WriteLine("== The " + popUp + " pop-up shows; levels unlocked: " + PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED));
            controller.GamePlayButtonHandler(Scenes.ButtonTagged("Next"));
        }
    }
}
