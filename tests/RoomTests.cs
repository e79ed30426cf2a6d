/*
 * Exercises the room scripts by building components with Add and Wire, firing trigger entries with
 * Enter, pressing inputs with Press and advancing simulated time with Engine.Frame and Engine.Run.
 * Each test then checks active flags, playing audio and whether named objects still exist. Several
 * effects only appear one frame after their trigger, so the order of Frame calls matters when
 * editing a test.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>
/// The battery room, the pillars, the light switch, the narration, the finale and the mouse
/// follower.
/// </summary>
public class RoomTests : Host
{
    readonly CharacterController player;

    /// <summary>
    /// xUnit creates a fresh instance for each fact, so every test starts with its own new player
    /// and no trigger state carries over.
    /// </summary>
    public RoomTests() => player = Player();

    /// <summary>
    /// The terminal starts disabled, with the open door shown and the pillar frozen, so a test can
    /// see whether the proximity script alone switches it on.
    /// </summary>
    TerminalPink BatteryRoom(out ProximityBattery proximity)
    {
        var terminal = Wire(Add<TerminalPink>());
        terminal.enabled = false;
        terminal.doorOpen.SetActive(true);
        terminal.pillarRb.isKinematic = true;
        proximity = Wire(Add<ProximityBattery>());
        proximity.terminalScript = terminal;
        proximity.fpsController = player.gameObject.AddComponent<FirstPersonController>();
        return terminal;
    }

    [Fact]
    public void TheBatteryBroughtToItsTerminalBootsIt()
    {
        var terminal = BatteryRoom(out var proximity);
        var battery = Add<Collider>("Battery");
        battery.gameObject.tag = "Battery";
        Engine.Frame();
        // The player touches the battery and then the terminal's trigger. After both, no object
        // named Battery is left, and only on the next frame does the open door go and the closed
        // one show.
        Enter(player, battery);
        Enter(proximity, player);
        Assert.Null(GameObject.Find("Battery"));
        Engine.Frame();
        Assert.Null(GameObject.Find("doorOpen"));
        Assert.True(terminal.doorClosed.activeSelf);
        AssertBoots(terminal);
    }

    [Fact]
    public void WithoutTheBatteryTheTerminalStaysOff()
    {
        var terminal = BatteryRoom(out var proximity);
        Enter(proximity, player);
        // A full second with the player in range but no battery still leaves the terminal disabled
        // and the open door in place.
        Engine.Run(1f);
        Assert.False(terminal.enabled);
        Assert.NotNull(GameObject.Find("doorOpen"));
    }

    [Fact]
    public void SixSetPillarsStartTheRampsOneEveryThreeSecondsAndTheNarrationOnce()
    {
        var manager = Wire(Add<PillarManager>());
        manager.spawnRamps = Add<SpawnRamps>();
        manager.spawnRamps.enabled = false;
        manager.spawnRamps.objects = new() { new GameObject("Ramp0"), new GameObject("Ramp1") };
        manager.spawnRamps.objects.ForEach(ramp => ramp.SetActive(false));
        manager.pillars = new();
        manager.completedPillars = new() { false, false, false, false, false, false };
        var pillars = new CollisionDetection[6];
        for (int i = 0; i < 6; i++)
        {
            pillars[i] = Wire(Add<CollisionDetection>("Pillar" + i));
            manager.pillars.Add(pillars[i].gameObject);
            // Each target sits at (i, 1, 0), which lets the sixth pillar's snap be checked against
            // (5, 1, 0).
            Field<GameObject>(pillars[i], "target").transform.position = new Vector3(i, 1, 0);
        }
        Engine.Frame();
        // Each call adds a new collider to pillar i's target, and that collider is what Enter
        // hands to the pillar.
        Collider Target(int i) => Field<GameObject>(pillars[i], "target").AddComponent<Collider>();
        for (int i = 0; i < 5; i++)
        {
            Enter(pillars[i], Target(i));
        }
        Engine.Frame();
        // With five of the six pillars set, neither the ramps nor the narration start.
        Assert.False(manager.spawnRamps.enabled || manager.afterMainRoom.isPlaying);

        Enter(pillars[5], Target(5));
        Assert.True(Field<Rigidbody>(pillars[5], "rb").isKinematic);
        Assert.Equal(new Vector3(5, 1, 0), Field<Rigidbody>(pillars[5], "rb").transform.position);
        Engine.Frame();
        Assert.True(manager.spawnRamps.enabled && manager.afterMainRoom.isPlaying);
        Engine.Frame();
        Assert.True(manager.spawnRamps.objects[0].activeSelf);
        Assert.False(manager.spawnRamps.objects[1].activeSelf);
        // Stopping the narration and then running 3.1 seconds, just past the three-second step,
        // shows the second ramp. The narration stays silent, which shows it is not restarted.
        manager.afterMainRoom.Stop();
        Engine.Run(3.1f);
        Assert.True(manager.spawnRamps.objects[1].activeSelf);
        Assert.False(manager.afterMainRoom.isPlaying);
    }

    [Fact]
    public void TheLightSwitchTogglesTheLightOnlyWithThePlayerInRange()
    {
        var lightSwitch = Wire(Add<LightSwitch>());
        Press("Action");
        Assert.False(lightSwitch.lightSwitch.activeSelf);
        Enter(lightSwitch, player);
        Press("Action");
        Assert.True(lightSwitch.lightSwitch.activeSelf);
        Press("Action");
        Assert.False(lightSwitch.lightSwitch.activeSelf);
        // Once the player leaves the trigger, further presses no longer toggle the light.
        lightSwitch.gameObject.SendMessage("OnTriggerExit", player);
        Press("Action");
        Assert.False(lightSwitch.lightSwitch.activeSelf);
    }

    [Fact]
    public void TheIntroPlaysOnBothSidesTwoSecondsAfterTheStart()
    {
        var audio = Wire(Add<AudioManager>());
        // Running 1.9 seconds and then 2.1 in total brackets the two-second delay before both
        // intro sources play.
        Engine.Run(1.9f);
        Assert.False(Field<AudioSource>(audio, "introLeft").isPlaying || Field<AudioSource>(audio, "introRight").isPlaying);
        Engine.Run(0.2f);
        Assert.True(Field<AudioSource>(audio, "introLeft").isPlaying && Field<AudioSource>(audio, "introRight").isPlaying);
    }

    [Fact]
    public void TheMainRoomNarrationPlaysForThePlayerAtEitherTriggerAndOnlyOnce()
    {
        var first = Wire(Add<PlayAudio>("Trigger1"));
        var second = Add<PlayAudio>("Trigger2");
        first.trigger1 = second.trigger1 = first.gameObject;
        first.trigger2 = second.trigger2 = second.gameObject;
        // Both triggers share the first one's trigger references and narration source, so entering
        // either one plays the same audio and removes both objects.
        second.mainRoom = first.mainRoom;
        Enter(second, Add<Collider>("Crate"));
        Assert.False(first.mainRoom.isPlaying);
        Assert.NotNull(GameObject.Find("Trigger2"));

        Enter(second, player);
        Assert.True(first.mainRoom.isPlaying);
        Assert.Null(GameObject.Find("Trigger1"));
        Assert.Null(GameObject.Find("Trigger2"));
    }

    [Fact]
    public void TheFinaleShowsConfettiAndPlaysTheFinalDialogueThenRemovesItself()
    {
        var finale = Wire(Add<FinalTrigger>());
        Enter(finale, player);
        Assert.True(finale.confetti.activeSelf && finale.finalDialogue.isPlaying);
        Assert.Null(GameObject.Find("FinalTrigger"));
    }

    [Fact]
    public void TheFollowerStaysUnderTheMouseTwentyUnitsInFrontOfTheMainCamera()
    {
        var camera = Add<Camera>("Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 1, -10);
        var follower = Add<movem>();
        Input.mousePosition = new Vector3(960, 540, 0);
        Engine.Frame();
        // With the camera at (0, 1, -10), the mouse at (960, 540) puts the follower on the
        // camera's axis at z = -10 + 20 = 10.
        Assert.Equal(new Vector3(0, 1, 10), follower.transform.position);
        Input.mousePosition = new Vector3(1060, 540, 0);
        Engine.Frame();
        // Moving the mouse 100 pixels right shifts the follower to positive x while it stays on
        // the plane z = 10.
        Assert.True(follower.transform.position.x > 0);
        Assert.Equal(10, follower.transform.position.z);
    }
}
