/*
 * Drives the game's scripts through the engine in stubs: each test builds a few objects, runs
 * frames with Engine.Frame and checks fields, texts, PlayerPrefs and Time.timeScale. Time moves
 * only in frames of timeScale/60 s, so 60 frames stand for one second, and with timeScale at 0
 * Time.time stands still and WaitForSeconds waits are held. Trigger and collision messages are
 * sent by name with SendMessage, which reaches every behaviour on the object that has the method.
 * GameConstants flags, ring counts, scores and PlayerPrefs are static, so many tests set the
 * values they depend on first.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class GameplayTests : SceneTest {

    /// <summary>
    /// Stores the Transform from a SetTarget message; MonoBehaviour.Call also finds private
    /// methods, so the message reaches this one.
    /// </summary>
    class TargetReceiver : MonoBehaviour {
        public Transform target;

        void SetTarget(Transform t) { target = t; }
    }

    static Collider Tagged(string name, string tag)
    {
        // The tag is what the game scripts check; the Collider is what trigger messages and
        // Collision.collider carry.
        return new GameObject(name) { tag = tag }.AddComponent<Collider>();
    }

    // A level as the start builds it, its first frame run.
    static GameController Level(int level)
    {
        // Set before Scenes.Level, which builds LevelCounter + 1 rings, so Level(1) gives Ring0
        // and Ring1.
        GameConstants.LevelCounter = level;
        var controller = Scenes.Level();
        // This frame runs Start on the new scripts.
        Engine.Frame();
        return controller;
    }

    [Fact]
    public void LevelStartClearsTheFlagsAndPauseAndResumeStopAndRunTime()
    {
        // Set on purpose, with time stopped, so the next asserts show that starting a level clears
        // them.
        GameConstants.isLevelFailed = GameConstants.isLevelPaused = true;
        Time.timeScale = 0;
        var controller = Level(1);
        Assert.False(GameConstants.isLevelFailed || GameConstants.isLevelPaused);
        Assert.Equal(1, Time.timeScale);
        // The key counts for the next frame only, because Engine.Frame clears Input.keys at its
        // end.
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(controller.pausePopUp.activeSelf && controller.popUp.isPlaying && GameConstants.isLevelPaused);
        Assert.Equal(0, Time.timeScale);
        controller.GamePlayButtonHandler(Tagged("Resume"));
        Assert.False(controller.pausePopUp.activeSelf || GameConstants.isLevelPaused);
        Assert.Equal(1, Time.timeScale);
        controller.GamePlayButtonHandler(Tagged("Pause"));
        Assert.True(controller.pausePopUp.activeSelf && GameConstants.isLevelPaused);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelButtonsRetryNextAndHomeLoadTheirScenes()
    {
        // A named scene lets Retry be checked as a reload of Level5.
        Application.LoadLevel("Level5");
        var controller = Add<GameController>();
        controller.GamePlayButtonHandler(Tagged("Close"));
        Assert.True(controller.click.isPlaying);
        Assert.NotNull(GameObject.Find("Object"));
        controller.GamePlayButtonHandler(Tagged("Retry"));
        Assert.Equal("Level5", Application.loadedLevelName);
        // Reloading empties Engine.objects, so the object built before Retry is gone.
        Assert.Null(GameObject.Find("Object"));
        controller.GamePlayButtonHandler(Tagged("Next"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        // With time stopped, this checks that Home sets timeScale back to 1.
        Time.timeScale = 0;
        controller.GamePlayButtonHandler(Tagged("Home"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ResetLiftsTheCarAndTurnsItUprightToTheControllersForward()
    {
        var controller = Add<GameController>();
        controller.transform.eulerAngles = new Vector3(0, 90, 0);
        controller.Car.transform.position = new Vector3(1, 2, 3);
        controller.Car.transform.eulerAngles = new Vector3(30, 10, 80);
        // Reset lifts the car one unit, y 2 to 3, and keeps only the controller's yaw of 90,
        // dropping the car's pitch 30, yaw 10 and roll 80.
        controller.GamePlayButtonHandler(Tagged("Reset"));
        Near(new Vector3(1, 3, 3), controller.Car.transform.position);
        Near(new Vector3(0, 90, 0), controller.Car.transform.eulerAngles);
    }

    [Theory]
    [InlineData(2, 3)]
    [InlineData(3, 3)]
    public void CompletingShowsSuccessTwoSecondsLaterAndUnlocksOnlyAfterTheHighestLevel(int unlocked, int after)
    {
        // With 2 unlocked, finishing level 2 raises the count to 3; with 3 unlocked it stays 3,
        // not 4.
        PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, unlocked);
        var controller = Level(2);
        GameConstants.isLevelCompleted = true;
        // 110 frames are about 1.83 s and 125 are about 2.08 s, so the two-second pop-up falls
        // between the two checks.
        Engine.Frame(110);
        Assert.False(controller.successPopUp.activeSelf);
        Engine.Frame(15);
        Assert.True(controller.successPopUp.activeSelf && controller.SuccessPopUpSound.isPlaying);
        // Time stops once the pop-up shows.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(after, PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED));
    }

    [Fact]
    public void PausingWithinTheTwoSecondsHoldsTheSuccessPopUpBack()
    {
        var controller = Level(1);
        GameConstants.isLevelCompleted = true;
        Engine.Frame(60);
        // One second into the delay; Pause sets timeScale to 0, so the 300 frames add nothing to
        // Time.time and the wait is held.
        controller.GamePlayButtonHandler(Tagged("Pause"));
        Engine.Frame(300);
        Assert.False(controller.successPopUp.activeSelf);
        controller.GamePlayButtonHandler(Tagged("Resume"));
        // 65 frames, about 1.08 s, finish the remaining second.
        Engine.Frame(65);
        Assert.True(controller.successPopUp.activeSelf);
    }

    [Fact]
    public void FailingShowsTheFailPopUpTwoSecondsLater()
    {
        var controller = Level(1);
        GameConstants.isLevelFailed = true;
        // The same bracket as for success: not shown at 1.83 s, shown by 2.08 s.
        Engine.Frame(110);
        Assert.False(controller.failPopUp.activeSelf);
        Engine.Frame(15);
        Assert.True(controller.failPopUp.activeSelf && controller.FailPopUpSound.isPlaying);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CountdownShowsTheTimeLeftAndFailsOnceAtOneSecond()
    {
        GameConstants.LevelCounter = 1;
        var countdown = Add<CountDown>();
        Engine.Frame();
        // One frame after Start, the level-1 countdown reads 01:39.
        Assert.Equal("01:39", countdown.textObj.text);
        // 98 s later it reads 00:01, and the next second sets the fail flag.
        Engine.Frame(60 * 98);
        Assert.Equal("00:01", countdown.textObj.text);
        Assert.False(GameConstants.isLevelFailed);
        Engine.Frame(60);
        Assert.True(GameConstants.isLevelFailed);
        GameConstants.isLevelFailed = false;
        // Once the flag is cleared, two more seconds pass without the countdown failing again.
        Engine.Frame(120);
        Assert.False(GameConstants.isLevelFailed);
    }

    [Fact]
    public void LevelsTwoToTenGet120To200Seconds()
    {
        for (int level = 2; level <= 10; level++)
        {
            // A new scene each time drops the previous CountDown, while CountDown.timer is static;
            // level 2 gives 120 s and level 10 gives 200 s, and the 0.1 s tolerance covers the
            // frame already counted.
            Application.LoadLevel("Level" + level);
            GameConstants.LevelCounter = level;
            Add<CountDown>();
            Engine.Frame();
            Assert.Equal(100 + 10 * level, CountDown.timer, 0.1f);
        }
    }

    [Fact]
    public void PassingEveryRingCompletesTheLevel()
    {
        var controller = Level(1);
        var car = controller.Car.GetComponent<Collider>();
        var ring = GameObject.Find("Ring0").GetComponent<RingsCollectionPerLevel>();
        // Read first because ringsCollected is static, so the check is relative to it.
        int collected = RingsCollectionPerLevel.ringsCollected;
        // Level(1) built two rings, so the total reads 2.
        Assert.Equal("2", ring.ringsTotalText.text);
        ring.gameObject.SendMessage("OnTriggerExit", car);
        Assert.True(ring.fireShoot.isPlaying);
        Assert.False(ring.gameObject.activeSelf || ring.fireRing.activeSelf || GameConstants.isLevelCompleted);
        Assert.Equal((collected + 1).ToString(), ring.ringsCollectedText.text);
        // ringsTotal counts the rings left: 2 becomes 1 after Ring0.
        Assert.Equal(1, RingsCollectionPerLevel.ringsTotal);
        GameObject.Find("Ring1").SendMessage("OnTriggerExit", car);
        // Leaving the last ring completes the level.
        Assert.True(GameConstants.isLevelCompleted);
    }

    [Fact]
    public void EachRingSetsAndShowsItsLevelsTotal()
    {
        for (int level = 1; level <= 10; level++)
        {
            GameConstants.LevelCounter = level;
            var ring = Add<RingsCollectionPerLevel>();
            Engine.Frame();
            // Level 1 gives 2 rings, and level 10 gives 11.
            Assert.Equal(level + 1, RingsCollectionPerLevel.ringsTotal);
            Assert.Equal((level + 1).ToString(), ring.ringsTotalText.text);
        }
    }

    [Fact]
    public void OnlyThePlayerLeavingARingCountsIt()
    {
        Level(1);
        var ring = GameObject.Find("Ring0");
        // A collider tagged Objects leaving the ring leaves it shown and the count at 2.
        ring.SendMessage("OnTriggerExit", Tagged("Rock", "Objects"));
        Assert.True(ring.activeSelf);
        Assert.Equal(2, RingsCollectionPerLevel.ringsTotal);
    }

    [Fact]
    public void LevelEndTriggersCompleteOrFailOnlyForTheirTags()
    {
        var finish = new GameObject("Finish");
        finish.AddComponent<LevelComplete>();
        finish.SendMessage("OnTriggerEnter", Tagged("Rock", "Objects"));
        Assert.False(GameConstants.isLevelCompleted);
        finish.SendMessage("OnTriggerEnter", Tagged("Car", "Player"));
        Assert.True(GameConstants.isLevelCompleted);

        GameConstants.isLevelCompleted = false;
        var car = new GameObject("Car");
        car.AddComponent<CollisionDetection>();
        // SendMessage reaches every behaviour with the method, so both scripts see each collision:
        // Objects does nothing, ColliderPlane completes the level and Boxes fails it.
        car.AddComponent<GameOver>();
        car.SendMessage("OnCollisionEnter", new Collision { collider = Tagged("Rock", "Objects") });
        Assert.False(GameConstants.isLevelCompleted || GameConstants.isLevelFailed);
        car.SendMessage("OnCollisionEnter", new Collision { collider = Tagged("Plane", "ColliderPlane") });
        Assert.True(GameConstants.isLevelCompleted);
        Assert.False(GameConstants.isLevelFailed);
        car.SendMessage("OnCollisionEnter", new Collision { collider = Tagged("Box", "Boxes") });
        Assert.True(GameConstants.isLevelFailed);
    }

    [Fact]
    public void HardHitsOnObjectsCostHealthAndTheTenthFailsAndRefills()
    {
        var health = Add<HealthManager>();
        Engine.Frame();
        // Tagged Objects with relativeVelocity (0, 0, 3): the hit that counts.
        var hard = new Collision { collider = Tagged("Rock", "Objects"), relativeVelocity = new Vector3(0, 0, 3) };
        int vibrations = Handheld.vibrations;
        health.gameObject.SendMessage("OnCollisionEnter", hard);
        Engine.Frame();
        // One such hit takes the bar's x scale from 1 to 0.9 and vibrates once.
        Assert.Equal(0.9f, health.healthBar.rectTransform.localScale.x, 0.001f);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        health.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = hard.collider, relativeVelocity = new Vector3(0, 2, 0) });
        health.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Tagged("Wall", "Untagged"), relativeVelocity = new Vector3(0, 0, 9) });
        Engine.Frame();
        // The (0, 2, 0) hit on Objects and the (0, 0, 9) hit on an untagged wall leave the bar at
        // 0.9.
        Assert.Equal(0.9f, health.healthBar.rectTransform.localScale.x, 0.001f);
        for (int i = 0; i < 8; i++) health.gameObject.SendMessage("OnCollisionEnter", hard);
        // Nine hits so far leave the bar at 0.1, and the level still runs.
        Assert.False(GameConstants.isLevelFailed);
        health.gameObject.SendMessage("OnCollisionEnter", hard);
        Engine.Frame();
        Assert.True(GameConstants.isLevelFailed);
        // The tenth hit fails the level and refills the bar to 1.
        Assert.Equal(1f, health.healthBar.rectTransform.localScale.x, 0.001f);
    }

    [Fact]
    public void MusicAndEngineStopWhileTheLevelIsPausedAndPlayAgainAfter()
    {
        var sound = Add<SoundManager>();
        Engine.Frame();
        // Music and engine idle play after Start, stop in the first frame that sees isLevelPaused,
        // and play again in the first frame that sees it cleared.
        Assert.True(sound.GamePlay.isPlaying && sound.CarIdle.isPlaying);
        GameConstants.isLevelPaused = true;
        Engine.Frame();
        Assert.False(sound.GamePlay.isPlaying || sound.CarIdle.isPlaying);
        GameConstants.isLevelPaused = false;
        Engine.Frame();
        Assert.True(sound.GamePlay.isPlaying && sound.CarIdle.isPlaying);
    }

    [Fact]
    public void FreeModeRingScoresSavesANewBestAndComesBackAfterFifteenSeconds()
    {
        // yourScore is static, so it is reset before counting.
        Score.yourScore = 0;
        var car = new GameObject("Car") { tag = "Player" };
        var score = Scenes.Wire(car.AddComponent<Score>());
        Engine.Frame();
        Assert.Equal("0", score.highScoreText.text);
        var ring = Tagged("Ring", "Ring");
        // A collider that isn't tagged Ring scores nothing.
        car.SendMessage("OnTriggerExit", Tagged("Rock", "Objects"));
        car.SendMessage("OnTriggerExit", ring);
        Assert.False(ring.gameObject.activeSelf);
        Assert.Equal("1", score.scoreText.text);
        Assert.Equal("1", score.scoreTextGO.text);
        Assert.Equal("1", score.highScoreTextGO.text);
        // A score of 1 beats the saved best, so all three texts and the HighScore pref read 1.
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Engine.Frame(60 * 5);
        var second = Tagged("Ring", "Ring");
        car.SendMessage("OnTriggerExit", second);
        // The first ring has been hidden for 5 s plus 595 frames, about 14.92 s, so it is still
        // hidden; 10 more frames, about 15.08 s, bring it back, while the second ring, left 5 s
        // later, has been gone only about 10.08 s.
        Engine.Frame(60 * 10 - 5);
        Assert.False(ring.gameObject.activeSelf);
        Engine.Frame(10);
        Assert.True(ring.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Engine.Frame(60 * 5);
        // Another 5 s take the second ring past 15 s.
        Assert.True(second.gameObject.activeSelf);
    }

    [Fact]
    public void FreeModeKeepsAHigherSavedBest()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Score.yourScore = 0;
        var car = new GameObject("Car") { tag = "Player" };
        var score = Scenes.Wire(car.AddComponent<Score>());
        Engine.Frame();
        car.SendMessage("OnTriggerExit", Tagged("Ring", "Ring"));
        Assert.Equal("1", score.scoreText.text);
        // A score of 1 doesn't beat the saved 5, which stays in both the text and the pref.
        Assert.Equal("5", score.highScoreText.text);
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void DashboardShowsSpeedGearNeedleAndShiftBar()
    {
        var car = new GameObject("Car");
        var vehicle = car.AddComponent<VehicleControl>();
        var dashboard = Scenes.Wire(car.AddComponent<VehicleGUI>());
        vehicle.currentGear = 2;
        vehicle.speed = 30.7f;
        vehicle.motorRPM = 3000;
        vehicle.powerShift = 50;
        Engine.Frame();
        // A speed of 30.7 shows as 30, with the fraction dropped.
        Assert.Equal("30", dashboard.speedText.text);
        Assert.Equal(("2", Color.green), (dashboard.GearText.text, dashboard.GearText.color));
        // 3000 rpm puts the needle at 25 degrees, and powerShift 50 puts the shift bar at half
        // width.
        Assert.Equal(25, dashboard.tachometerNeedle.rectTransform.eulerAngles.z, 0.01f);
        Assert.Equal(0.5f, dashboard.barShiftGUI.rectTransform.localScale.x);
        vehicle.currentGear = -1;
        vehicle.motorRPM = 9000;
        Engine.Frame();
        Assert.Equal(("R", Color.red), (dashboard.GearText.text, dashboard.GearText.color));
        // Reverse gear reads R in red, and 9000 rpm gives 270 degrees.
        Assert.Equal(270, dashboard.tachometerNeedle.rectTransform.eulerAngles.z, 0.01f);
        vehicle.speed = 1;
        Engine.Frame();
        // With gear -1 and speed 1, the text is N in white.
        Assert.Equal(("N", Color.white), (dashboard.GearText.text, dashboard.GearText.color));
    }

    [Fact]
    public void CameraClosesOnTheTargetsYawAndHeightAndLooksAtIt()
    {
        var target = new GameObject("Car").transform;
        target.position = new Vector3(0, 0, 10);
        target.eulerAngles = new Vector3(0, 90, 0);
        var follow = new GameObject("Camera").AddComponent<SmoothFollowCSharp>();
        follow.target = target;
        Engine.Frame();
        // A frame closes 3/60 of the yaw gap and 2/60 of the height gap.
        var behind = Quaternion.Euler(0, 4.5f, 0) * Vector3.forward * 6;
        // A yaw of 4.5 is 3/60 of the 90-degree gap; 6 units behind that heading puts the camera
        // at about (-0.47, 0.05, 4.02).
        Near(new Vector3(-behind.x, 0.05f, 10 - behind.z), follow.transform.position);
        var toTarget = target.position - follow.transform.position;
        // The camera faces the target: its forward is the unit vector toward it.
        Near(toTarget * (1 / toTarget.magnitude), follow.transform.forward);

        follow.target = null;
        // With no target, a frame leaves the camera where it was.
        Engine.Frame();
        Near(new Vector3(-behind.x, 0.05f, 10 - behind.z), follow.transform.position);
    }

    [Fact]
    public void ClickPlacesTheObjectOnTheSurfaceHitAndTellsItsTarget()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // A unit box at z = 10, so its near face is at z = 9.5.
        new GameObject("Wall").AddComponent<Collider>().transform.position = new Vector3(0, 0, 10);
        var placer = new GameObject("Marker").AddComponent<PlaceTargetWithMouse>();
        placer.setTargetOn = new GameObject("Follower");
        var receiver = placer.setTargetOn.AddComponent<TargetReceiver>();
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        // The centre ray runs along +z and hits z = 9.5 with normal (0, 0, -1); the placer stands
        // 1.5 out from the wall at z = 8 and sends its own transform as the target.
        Near(new Vector3(0, 0, 8), placer.transform.position);
        Assert.Same(placer.transform, receiver.target);

        Input.mousePosition = new Vector3(0, 0, 0);
        // From the bottom-left corner, the ray is near (-9.75, -5.48) by z = 9.5, far outside the
        // box, so nothing is hit and the placer stays.
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        Near(new Vector3(0, 0, 8), placer.transform.position);
    }

    [Fact]
    public void ObjectsTurnAndPulseBySpeedPerSecond()
    {
        var turning = Add<ObjectRotation>();
        turning.speed = 60;
        turning.y = true;
        var spinning = Add<simpleRotate>();
        spinning.speedDir = new Vector3(0, 0, 90);
        var pulsing = Add<loopScale>();
        pulsing.scale = new Vector3(1, 1, 1);
        pulsing.speed = 1;
        Engine.Frame(30);
        // 30 frames are 0.5 s, so 60 degrees a second gives 30 and 90 a second gives 45 about z.
        Near(new Vector3(0, 30, 0), turning.transform.eulerAngles);
        Near(new Vector3(0, 0, 45), spinning.transform.eulerAngles);
        float pulse = 1 + Mathf.Sin(0.5f);
        // After 0.5 s at speed 1, the scale is 1 + sin 0.5 on each axis.
        Near(new Vector3(pulse, pulse, pulse), pulsing.transform.localScale);
        pulsing.transisitionState = 5;
        Engine.Frame();
        // With transisitionState 5, one frame moves the scale 10/60 from that point.
        Assert.Equal(10 / 60f, Vector3.Distance(new Vector3(pulse, pulse, pulse), pulsing.transform.localScale), 0.01f);
    }

    [Fact]
    public void WaypointDrawsAYellowSphereAndTheExampleStepsToItsNextWaypoint()
    {
        var point = new GameObject("Waypoint");
        point.transform.position = new Vector3(1, 2, 3);
        point.AddComponent<Waypoint>();
        // Gizmos.spheres is static, so it is emptied before the draw.
        Gizmos.spheres.Clear();
        point.SendMessage("OnDrawGizmos");
        var sphere = Assert.Single(Gizmos.spheres);
        // One yellow sphere of radius 1 at the waypoint.
        Assert.Equal((1f, Color.yellow), (sphere.radius, sphere.color));
        Near(point.transform.position, sphere.center);

        var example = new GameObject("Walker").AddComponent<WaypointExample>();
        example.waypoints = new[] { point.transform, new GameObject("Next").transform };
        Engine.Frame();
        // Private, so read by reflection; a value of 1 shows the walker moved on from the first
        // waypoint after one frame.
        var current = typeof(WaypointExample).GetField("currentWaypoint", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(1, current.GetValue(example));
    }

    [Fact]
    public void TheStartWinsLevelsOneAndTwoAndUnlocksThree()
    {
        // Plays levels 1 and 2, passing every ring, then prints level 3's locks and returns on the
        // selection scene.
        Program.Main(new[] { "2" });
        // The wins leave the unlocked count at 3.
        Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}
