/*
 * Drives the game's scripts through the scenes that Example builds, then checks what they leave in
 * shared statics, in components and in the stubbed engine state. xUnit makes a new JobTests for
 * each test, so the constructor runs before every one. Statics that the game reads during setup,
 * such as the saved level and tractorselection.texture_no, are set before the Example builder
 * runs, because the Awake or Start that the builder calls acts on them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the scripts offer, through the scenes that the example builds, then the
/// branches that those rest on. Each test starts from an empty save, the clock at 0 and every scene
/// fully streamed.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Application.streamed.Clear();
        // Without this, a level left here by an earlier test's tap could satisfy the level_int
        // asserts.
        Preloader.level_int = 0;
    }

    [Fact]
    public void MenuOpensWithTheSavedProgress()
    {
        LevelSelection fresh = Example.Menu();
        // With an empty save, the menu leaves 3 saved, and that does not unlock Level2.
        Assert.Equal(3, PlayerData.getLevel());
        // ONE is the enum's only value and the static's default, so this holds even if nothing
        // sets it.
        Assert.Equal(LEVEL.ONE, LevelManager.current_level);
        Assert.NotSame(fresh._level2, fresh.Level2.texture);

        // The save must be set before Menu, because its Awake and Start read it to pick each
        // button's texture. A save of 6 reaches Level4 but not Level5.
        PlayerData.SetLevel(6);
        LevelSelection menu = Example.Menu();
        Assert.Same(menu._level2, menu.Level2.texture);
        Assert.Same(menu._level4, menu.Level4.texture);
        Assert.NotSame(menu._level5, menu.Level5.texture);
    }

    [Fact]
    public void TapOnAnUnlockedLevelLoadsItThroughTheLoadingScreenHalfASecondLater()
    {
        PlayerData.SetLevel(6);
        LevelSelection menu = Example.Menu();
        Assert.Equal(Preloader.perloader_int, Example.Tap(menu, menu.Level3));
        // Asked for at 0.5 s; the clock then moves on by one frame.
        Assert.InRange(Time.time, 0.51f, 0.6f);
        // Menu sets Level_n to n + 1, so level_int is 4, the scene Level3 stands for.
        Assert.Equal(menu.Level_3, Preloader.level_int);
        // Exactly one click is played for the tap.
        Assert.Same(menu.audio_clip, Assert.Single(menu.GetComponent<AudioSource>().played));
        // After the tap, the button shows its glow texture.
        Assert.Same(menu._level3_glow, menu.Level3.texture);
    }

    [Fact]
    public void LockedButtonsAndTapsBesideTheButtonsDoNothingWhileLevel1AlwaysOpens()
    {
        LevelSelection menu = Example.Menu();
        GUITexture beside = new GameObject("beside").AddComponent<GUITexture>();
        // This rectangle lies far outside the grid that Menu lays out, with 80-pixel buttons every
        // 100 pixels, so no button's hit test can take the tap.
        beside.pixelInset = new Rect(1000, 1000, 10, 10);
        // The empty save leaves Level2 locked, so Tap runs its full second of frames and gives
        // null.
        Assert.Null(Example.Tap(menu, menu.Level2));
        Assert.Null(Example.Tap(menu, beside));
        Assert.Empty(menu.GetComponent<AudioSource>().played);

        // With sound off, Level1 still opens, but no click is recorded and the sound button shows
        // Sound_off.
        LevelSelection.sound = false;
        Assert.Equal(Preloader.perloader_int, Example.Tap(menu, menu.Level1));
        Assert.Equal(menu.Level_1, Preloader.level_int);
        Assert.Same(menu._level1, menu.Level1.texture);
        Assert.Empty(menu.GetComponent<AudioSource>().played);
        Assert.Same(menu.Sound_off, menu.Sound_Bttn.texture);
    }

    [Fact]
    public void BackLoadsTheBackScreenThroughTheLoadingScreen()
    {
        LevelSelection menu = Example.Menu();
        Assert.Equal(Preloader.perloader_int, Example.Tap(menu, menu.Back_Bttn));
        // Menu sets Back_Screen to 1, so the back screen also goes through the loading screen
        // first.
        Assert.Equal(menu.Back_Screen, Preloader.level_int);
        Assert.Same(menu._BackBttn, menu.Back_Bttn.texture);
        Assert.Single(menu.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void LoadingScreenLoadsTheStreamedLevelAtTheThirdCycle()
    {
        // This is set before Loading so that the loader later asks for scene 4 and not the loading
        // screen.
        Preloader.level_int = 4;
        Preloader loader = Example.Loading();
        // Four frames: the cycle restarts on reaching the second-to-last one.
        Assert.Equal(Enumerable.Repeat(new[] { "loading1", "loading2", "loading3" }, 3).SelectMany(cycle => cycle),
            Example.Run(loader, 1000));
        Assert.Equal(4, Application.levelToLoad);
        // Three cycles of loading1 to loading3 pass before scene 4 is asked for.
        Assert.Equal(3, loader.process_count);
    }

    [Fact]
    public void LoadingScreenWaitsForALevelThatIsNotYetStreamed()
    {
        Preloader.level_int = 4;
        // With half of scene 4 streamed, percentageLoaded reads 0.5 × 100 = 50.
        Application.streamed[4] = 0.5f;
        Preloader loader = Example.Loading();
        // Three cycles of three frames, one every playRate (2) frames.
        Example.Run(loader, 18);
        // After 18 frames, three cycles have finished and nothing has been asked for.
        Assert.Equal(3, loader.process_count);
        Assert.Equal(50, loader.percentageLoaded);
        Assert.Null(Application.levelToLoad);

        // Once the level is fully streamed, a fourth cycle ends the wait and asks for scene 4.
        Application.streamed[4] = 1;
        Example.Run(loader, 1000);
        Assert.Equal(4, Application.levelToLoad);
        Assert.Equal(4, loader.process_count);
    }

    [Fact]
    public void PaintGoesOnBothBodyPartsAndOtherValuesKeepTheMaterial()
    {
        tractorselection.texture_no = 2;
        Car_Controller car = Example.Tractor();
        // Placeholders names each material after its field, so paint 2 is the blank
        // car2_D_texture, shared by both body parts.
        Assert.Same(car.car2_D_texture, car.car_body.GetComponent<Renderer>().material);
        Assert.Same(car.car2_D_texture, car.car_body2.GetComponent<Renderer>().material);
        // At the origin with no turn, the centre of mass is COM's position as it is.
        Assert.Equal(car.COM.position, car.GetComponent<Rigidbody>().centerOfMass);
        // Spawned away from the origin and turned a quarter right, the centre of mass stays where
        // COM sits on the body: 0.3 below and 0.2 ahead.
        car.transform.position = new Vector3(10, 0, 5);
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        // In world space, COM sits (0.2, −0.3, 0) from the body. Undoing the 90° turn about y
        // gives (0, −0.3, 0.2) in the body's own axes.
        car.COM.position = new Vector3(10.2f, -0.3f, 5);
        car.Start();
        Vector3 centre = car.GetComponent<Rigidbody>().centerOfMass;
        // The result is rounded to four places because the turn's sines and cosines leave float
        // error.
        Assert.Equal((0f, -0.3f, 0.2f), (MathF.Round(centre.x, 4), MathF.Round(centre.y, 4), MathF.Round(centre.z, 4)));

        tractorselection.texture_no = 7;
        // Paint 7 matches no material, so the prefab's material stays on the body.
        Assert.Equal("prefab_paint", Example.Tractor().car_body.GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void ThrottleDrivesTheRearWheelsBelowTheSpeedLimitsAndTheBrakesTakeOver()
    {
        Car_Controller car = Example.Tractor();
        WheelCollider[] rear = { car.wheel_RL1, car.wheel_RR1, car.wheel_RL2, car.wheel_RR2 };
        // 2π × 0.4 m × 200 rpm × 60 / 1000 gives 30 km/h.
        Example.Drive(car, 1, 0, false, 200, 0);
        Assert.Equal(30, car.currentspeed);
        // At 30 km/h, each rear wheel gets 40 of torque and no brake.
        Assert.All(rear, wheel => Assert.Equal((40f, 0f), (wheel.motorTorque, wheel.brakeTorque)));
        // At 340 rpm, 2π × 0.4 × 340 × 60 / 1000 gives about 51 km/h, which is past the forward
        // limit, so the torque is cut.
        Example.Drive(car, 1, 0, false, 340, 0);
        Assert.All(rear, wheel => Assert.Equal(0, wheel.motorTorque));
        // Reversing at −200 rpm (30 km/h backwards) also cuts the torque.
        Example.Drive(car, -1, 0, false, -200, 0);
        Assert.All(rear, wheel => Assert.Equal(0, wheel.motorTorque));

        Example.Drive(car, 0, 0, false, 100, 0);
        // With the throttle released, the rear wheels brake by deceleration.
        Assert.All(rear, wheel => Assert.Equal(car.deceleration, wheel.brakeTorque));
        Example.Drive(car, 1, 0, true, 100, 0);
        // The handbrake wins over full throttle: no torque and the full maxBrakeTorque.
        Assert.All(rear, wheel => Assert.Equal((0f, car.maxBrakeTorque), (wheel.motorTorque, wheel.brakeTorque)));
    }

    [Fact]
    public void SteeringNarrowsWithSpeedTheBodyStaysUprightAndEachWheelMeshSpinsByItsOwnWheel()
    {
        Car_Controller car = Example.Tractor();
        Example.Drive(car, 1, 1, false, 0, 0);
        // Full steer at rest gives the widest angle, 35°.
        Assert.Equal(35, car.wheel_FL.steerAngle);
        // 15 m/s of lowestSpeedAtspeed's 30 is halfway from 35° to 15°.
        Example.Drive(car, 1, -0.5f, false, 0, 15);
        // −0.5 of the 25° allowed at 15 m/s gives −12.5°.
        Assert.Equal(-12.5f, car.wheel_FR.steerAngle, 3);
        Example.Drive(car, 1, 1, false, 0, 60);
        // 60 m/s is past 30, and Lerp clamps there, so the angle stays at the narrowest 15°.
        Assert.Equal(15, car.wheel_FL.steerAngle, 3);
        // The front wheel mesh turns about y by the steer angle.
        Assert.Equal(15, car.wheel_FL_Trans.localEulerAngles.y, 3);

        // The body is tilted and rolled as well as turned, so the next step can be seen to level
        // it.
        car.transform.rotation = Quaternion.Euler(10, 30, 5);
        // 120 rpm for a 0.02 s step turns 14.4°.
        car.wheel_RL1.rpm = 120;
        car.wheel_RR1.rpm = 0;
        car.wheel_RL2.rpm = 0;
        car.wheel_RR2.rpm = 120;
        car.FixedUpdate();
        // Only the turn about y is left after the step.
        Assert.Equal((0f, 0f), (car.transform.rotation.x, car.transform.rotation.z));
        Assert.Equal(14.4f, car.wheel_RL1_Trans.localEulerAngles.x, 3);
        // A wheel at 0 rpm leaves its mesh still, even while the other wheels spin.
        Assert.Equal(0, car.wheel_RR1_Trans.localEulerAngles.x, 3);
        Assert.Equal(0, car.wheel_RL2_Trans.localEulerAngles.x, 3);
        Assert.Equal(14.4f, car.wheel_RR2_Trans.localEulerAngles.x, 3);
    }

    [Fact]
    public void TractorSetsAllFourCornersAndAnythingElseClearsOne()
    {
        MonoBehaviour[] corners = Example.ParkingSpot();
        Collider tractor = Example.Tractor().GetComponent<Collider>();
        foreach (MonoBehaviour corner in corners)
            Example.Enter(corner, tractor);
        // The tractor, tagged "PlayerCar" and named "Player_car", sets all four flags.
        Assert.Equal(new[] { true, true, true, true }, Flags());

        // Bottom_left goes by the tag "PlayerCar", the others by the name "Player_car".
        Collider untagged = new GameObject("Player_car").AddComponent<Collider>();
        foreach (MonoBehaviour corner in corners)
            Example.Enter(corner, untagged);
        // The same name without the tag clears only Bottom_left.
        Assert.Equal(new[] { false, true, true, true }, Flags());
        Example.Enter(corners[3], new GameObject("Hay_bale").AddComponent<Collider>());
        // Anything else entering a corner clears that corner's flag.
        Assert.Equal(new[] { false, true, true, false }, Flags());
    }

    /// <summary>
    /// The flags are read in ParkingSpot's order of corners.
    /// </summary>
    static bool[] Flags() => new[] { Car_parked._leftbottom, Car_parked._rightbottom, Car_parked._lefttop, Car_parked._righttop };
}
