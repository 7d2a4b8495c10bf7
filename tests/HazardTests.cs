/*
 * Tests the fan, its outline, the conveyor belt, the switches and the glitch against the stub
 * engine. The constructor builds the Chronos clocks before any test adds objects that use them.
 * Each test places objects with the Scene helpers and sets a clock's speed through
 * Clock(name).localTimeScale. It then advances with Host.Frame or Host.Run and checks velocities,
 * static push vectors, outline state and switch flags.
 */
using cakeslice;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>
/// The fan, its outline, the belt, the switches and the glitch, each run by the Chronos clock
/// or the trigger that drives it.
/// </summary>
public class HazardTests : SceneTest
{
    public HazardTests()
    {
        Scene.Clocks();
    }

    /// <summary>
    /// Every fan test uses these settings, so the velocity bounds below all come from a strength of
    /// at most 20.
    /// </summary>
    static Wind Fan()
    {
        Wind fan = Scene.Fan(Vector3.zero, Quaternion.identity, 20);
        fan.windStrengthMinP = 0;
        fan.windStrengthMaxP = 20;
        fan.Fix = true;
        fan.windNum = 2;
        return fan;
    }

    [Fact]
    public void FanPushesVisibleBodiesAndFillsThePlayersSlotButNotBehindAShield()
    {
        Fan();
        GameObject box = Scene.Body("Box", new Vector3(0, 0, 5));
        // The shield at x 1.5, z 5 lies on the line from the fan at the origin to Hidden at x 3, z
        // 10. That line has x = 3 × 5 / 10 = 1.5 at z 5, so the shield blocks it.
        GameObject hidden = Scene.Body("Hidden", new Vector3(3, 0, 10));
        Scene.Sphere(Scene.Make("Shield", new Vector3(1.5f, 0, 5)), 1);
        // The player's body gets no velocity. The fan's push on the player shows up in
        // Wind.windVector2 instead.
        GameObject player = Scene.Body("Player", new Vector3(-3, 0, 5), "Player");

        Host.Frame();

        // The bound 20 × 0.02 = 0.4 allows at most the largest strength over one 0.02 s step. The
        // lower bound 1e-6 requires some push.
        Assert.InRange(box.GetComponent<Rigidbody>().velocity.z, 1e-6f, 20 * 0.02f);
        Assert.Equal(Vector3.zero, hidden.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
        Assert.InRange(Wind.windVector2.z, 1e-6f, 10);
        Assert.Equal(Vector3.zero, Wind.windVector1);

        // Out of range, the player's push ends with the next frame.
        player.transform.position = new Vector3(0, 0, 50);
        Host.Frame();
        Assert.Equal(Vector3.zero, Wind.windVector2);
    }

    [Fact]
    public void FrozenFanBlowsNothingAndARewoundOneBlowsBack()
    {
        Fan();
        GameObject box = Scene.Body("Box", new Vector3(0, 0, 5));
        Scene.Body("Player", new Vector3(-3, 0, 5), "Player");

        Clock("Wind").localTimeScale = 0;
        Host.Frame();
        Assert.Equal(Vector3.zero, box.GetComponent<Rigidbody>().velocity);
        Assert.Equal(Vector3.zero, Wind.windVector2);

        // A clock speed of -1 turns the push around, with the same bound of 0.4 on the negative
        // side.
        Clock("Wind").localTimeScale = -1;
        Host.Frame();
        Assert.InRange(box.GetComponent<Rigidbody>().velocity.z, -20 * 0.02f, 0);
        Assert.InRange(Wind.windVector2.z, -10, 0);
    }

    [Fact]
    public void FanGatedByTwoSwitchesBlowsOnlyWhileBothAreOn()
    {
        Wind fan = Fan();
        fan.button = true;
        fan.two_button = true;
        fan.button_go = Scene.Switch(new Vector3(0, 0, -20), false).gameObject;
        fan.button_go2 = Scene.Switch(new Vector3(0, 0, -30), false).gameObject;
        GameObject box = Scene.Body("Box", new Vector3(0, 0, 5));
        Host.Frame();

        fan.button_go.GetComponent<Button>().on_bool = true;
        Host.Frame();
        Assert.Equal(Vector3.zero, box.GetComponent<Rigidbody>().velocity);

        fan.button_go2.GetComponent<Button>().on_bool = true;
        Host.Frame();
        Assert.True(box.GetComponent<Rigidbody>().velocity.z > 0);
    }

    [Fact]
    public void OutlineShowsFrozenAndRewoundWindAndHidesAtNormalSpeed()
    {
        Outline outline = Scene.Make("Fan", Vector3.zero).AddComponent<Outline>();
        outline.gameObject.AddComponent<WindOutline>();

        // Outline color 2 is expected for a stopped clock and 1 for one running backwards. At
        // normal speed the outline is erased.
        Clock("Wind").localTimeScale = 0;
        Host.Frame();
        Assert.Equal(2, outline.color);
        Assert.False(outline.eraseRenderer);

        Clock("Wind").localTimeScale = -2;
        Host.Frame();
        Assert.Equal(1, outline.color);
        Assert.False(outline.eraseRenderer);

        Clock("Wind").localTimeScale = 1;
        Host.Frame();
        Assert.True(outline.eraseRenderer);
    }

    [Fact]
    public void BeltCarriesABodyStopsWhenFrozenAndRunsBackWhenRewound()
    {
        ConveyBelt belt = Scene.Belt(Vector3.zero, new Vector3(0, 0, 1));
        GameObject box = Scene.Body("Box", Vector3.zero);
        Host.Frame();

        // Moving 1 unit in 0.2 s gives 5 units per second. That matches the conveyVector of (0, 0,
        // 5) checked in the next test.
        Host.Run(0.2f);
        Near(new Vector3(0, 0, 1), box.transform.position);
        Assert.True(belt.outline.eraseRenderer);
        // The belt pattern's texture offset must have moved below zero while the belt runs.
        Assert.True(belt.pattern.GetComponent<Renderer>().material.mainTextureOffset.y < 0);

        Clock("Convey").localTimeScale = 0;
        Host.Run(0.2f);
        Near(new Vector3(0, 0, 1), box.transform.position);
        Assert.Equal(2, belt.outline.color);

        // Run backwards for the same 0.2 s, the belt returns the box to the origin.
        Clock("Convey").localTimeScale = -1;
        Host.Run(0.2f);
        Near(Vector3.zero, box.transform.position);
        Assert.Equal(1, belt.outline.color);
    }

    [Fact]
    public void BeltTellsThePlayerItsPushWhileOnIt()
    {
        Scene.Belt(Vector3.zero, new Vector3(0, 0, 1));
        GameObject player = Scene.Player(new Vector3(1, 0, 0));
        player.GetComponent<Rigidbody>().angularDrag = 1;
        Host.Run(0.06f);

        Assert.True(ConveyBelt.convey);
        Near(new Vector3(0, 0, 5), ConveyBelt.conveyVector);
        Assert.Equal(10, player.GetComponent<Rigidbody>().angularDrag);

        player.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Assert.False(ConveyBelt.convey);
        // 0.05 is the stub Rigidbody's default angularDrag. Leaving the belt is expected to set
        // that value, not the 1 set before the run.
        Assert.Equal(0.05f, player.GetComponent<Rigidbody>().angularDrag);
    }

    [Fact]
    public void KeySwitchTogglesOnEOnlyWhileThePlayerIsInside()
    {
        Button button = Scene.Switch(Vector3.zero, false);
        GameObject player = Scene.Player(new Vector3(0, 0, 0.5f));
        AudioSource[] sounds = button.GetComponents<AudioSource>();
        // The player at z 0.5 stands inside the switch, so E should toggle it.
        Host.Run(0.06f);

        Press(KeyCode.E);
        Assert.True(button.on && button.on_bool);
        // The second sound plays on switching on and the first on switching off. The switch's own
        // renderer hides while its first child's renderer shows.
        Assert.True(sounds[1].isPlaying);
        Assert.False(button.GetComponent<MeshRenderer>().enabled);
        Assert.True(button.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);

        Press(KeyCode.E);
        Assert.False(button.on || button.on_bool);
        Assert.True(sounds[0].isPlaying);
        Assert.True(button.GetComponent<MeshRenderer>().enabled);

        // After one frame outside, E must no longer toggle the switch.
        player.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Press(KeyCode.E);
        Assert.False(button.on);
    }

    [Fact]
    public void FloorSwitchIsOnWhileAnythingIsInside()
    {
        Button button = Scene.Switch(Vector3.zero, true);
        GameObject first = Scene.Body("Box", new Vector3(10, 0, 0));
        GameObject second = Scene.Body("Box", new Vector3(-10, 0, 0));
        Host.Frame();
        Assert.False(button.on_bool);

        // Both boxes are inside at once. The switch stays on after the first leaves and goes off
        // only once the second leaves too.
        first.transform.position = new Vector3(0.5f, 0, 0);
        second.transform.position = new Vector3(-0.5f, 0, 0);
        Host.Frame();
        Assert.True(button.on_bool);

        first.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Assert.True(button.on_bool);

        second.transform.position = new Vector3(-10, 0, 0);
        Host.Frame();
        Assert.False(button.on_bool);
    }

    [Fact]
    public void ReverseFloorSwitchStartsOnAndGoesOffWhileAnythingIsInside()
    {
        // With reverse set, the on and off states swap: the switch is on while empty and off while
        // a body is inside.
        Button button = Scene.Switch(Vector3.zero, true);
        button.reverse = true;
        GameObject box = Scene.Body("Box", new Vector3(10, 0, 0));
        Host.Frame();
        Assert.True(button.on_bool);

        box.transform.position = Vector3.zero;
        Host.Frame();
        Assert.False(button.on_bool);

        box.transform.position = new Vector3(10, 0, 0);
        Host.Frame();
        Assert.True(button.on_bool);
    }

    [Fact]
    public void GlitchSlowsTheGameAtEachEntryThenQuitsAfterTheThird()
    {
        GameObject player = Scene.Player(new Vector3(10, 0, 0));
        Bug bug = Scene.Glitch(Vector3.zero, player);
        AudioSource[] sounds = bug.GetComponents<AudioSource>();
        GameObject stranger = Scene.Body("Stranger", new Vector3(-10, 0, 0));
        Host.Frame();

        // A body that is not the player enters first, and Bug.num is expected to be 1 before any
        // player entry.
        stranger.transform.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(1, Bug.num);

        // Each player entry and exit halves the target frame rate: 20, then 10, then 5. The sound
        // for that entry starts and the previous one stops.
        int[] frameRates = { 20, 10, 5 };
        for (int i = 0; i < 3; i++)
        {
            player.transform.position = Vector3.zero;
            Host.Frame();
            player.transform.position = new Vector3(10, 0, 0);
            Host.Frame();
            Assert.Equal(frameRates[i], Application.targetFrameRate);
            Assert.True(sounds[i].isPlaying);
            Assert.False(i > 0 && sounds[i - 1].isPlaying);
        }

        Assert.True(player.GetComponent<NoiseAndScratches>().enabled);
        // The game must quit between 11.5 and 11.7 s after the third exit, and not before.
        Host.Run(11.5f);
        Assert.False(Application.hasQuit);
        Host.Run(0.2f);
        Assert.True(Application.hasQuit);
    }
}
