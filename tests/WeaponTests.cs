/*
 * Checks the guns aimed from the main camera. Each test places a Wind-tagged fan ten units ahead
 * and puts the mouse at screen centre, so the camera ray hits it, then drives the mouse buttons
 * through Host. The assertions read the Wind clock's localTimeScale for rewinds and freezes. They
 * read the Point child's LineRenderer and the gun's forward for aiming, and the Green and Blue
 * objects for effects. Static fields such as Weapon.future are set directly before shooting.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The three guns aiming from the main camera at a Wind-tagged fan straight ahead.
/// </summary>
public class WeaponTests : SceneTest
{
    readonly Camera camera;
    /// <summary>
    /// The fan's sphere has radius 0.5 and sits at z 10, so a ray straight ahead from the origin
    /// meets it at z 9.5.
    /// </summary>
    readonly Vector3 hit = new Vector3(0, 0, 9.5f);

    public WeaponTests()
    {
        Scene.Clocks();
        camera = Scene.MainCamera(Vector3.zero);
        Scene.Sphere(Scene.Make("Fan", new Vector3(0, 0, 10), "Wind"), 0.5f);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    void Hold(int button, float seconds)
    {
        Input.SetMouseButton(button, true);
        Host.Run(seconds);
        Input.SetMouseButton(button, false);
        // The frame after release lets the gun see the button come up.
        Host.Frame();
    }

    static void AssertFrozenFor(float seconds)
    {
        // Frozen means a time scale of 0 at 0.1 seconds before the expected end and 1 at 0.1
        // seconds after it, which allows that margin either way.
        Host.Run(seconds - 0.1f);
        Assert.Equal(0, Clock("Wind").localTimeScale);
        Host.Run(0.2f);
        Assert.Equal(1, Clock("Wind").localTimeScale);
    }

    /// <summary>
    /// The line runs from the Point child's own position to the hit, and the gun faces the hit from
    /// wherever it sits on the camera.
    /// </summary>
    void AssertAimed(MonoBehaviour gun)
    {
        LineRenderer line = gun.transform.FindChild("Point").GetComponent<LineRenderer>();
        Near(hit, line.GetPosition(1));
        Near(line.transform.position, line.GetPosition(0));
        Near((hit - gun.transform.position).normalized, gun.transform.forward);
    }

    [Fact]
    public void GunLooksAtTheHitPointWithTheLineFromPoint()
    {
        MonoBehaviour gun = Scene.Gun(camera.transform, 4);
        Host.Frame();

        AssertAimed(gun);
    }

    [Fact]
    public void LeftClickRewindsTheClockAStepASecondThenShowsTheGreenEffect()
    {
        Scene.Gun(camera.transform, 4);
        Host.Frame();

        Input.SetMouseButton(0, true);
        Host.Frame();
        // Holding the left button sets -2 at once, -1 after one second and 1 after two, and past
        // is counted up to 1.
        Assert.Equal(-2, Clock("Wind").localTimeScale);
        Host.Run(1);
        Assert.Equal(-1, Clock("Wind").localTimeScale);
        Host.Run(1);
        Assert.Equal(1, Clock("Wind").localTimeScale);
        Assert.Equal(1, Weapon.past);

        Input.SetMouseButton(0, false);
        Host.Frame();
        // Green appears only after release and is gone within 1.3 seconds.
        Assert.NotNull(GameObject.Find("Green"));
        Host.Run(1.3f);
        Assert.Null(GameObject.Find("Green"));
    }

    [Fact]
    public void RightClickFreezesTheClockLongerEachTimeThenShowsTheBlueEffect()
    {
        Scene.Gun(camera.transform, 4);
        Weapon.future = 1;
        Host.Frame();

        // With future at 1, the first short right click freezes the clock for 3 seconds and the
        // next for 4.
        Hold(1, 0.02f);
        Assert.NotNull(GameObject.Find("Blue"));
        AssertFrozenFor(3);

        Hold(1, 0.02f);
        AssertFrozenFor(4);
    }

    [Fact]
    public void NothingIsAimedOrClickedWithoutAHit()
    {
        MonoBehaviour gun = Scene.Gun(camera.transform, 4);
        // With the mouse at the screen corner the ray misses the fan, so neither button acts and
        // the line end stays at zero.
        Input.mousePosition = Vector3.zero;
        Host.Frame();

        Hold(0, 0.1f);
        Hold(1, 0.1f);

        Assert.Equal(1, Clock("Wind").localTimeScale);
        Assert.Equal(Vector3.zero, gun.transform.FindChild("Point").GetComponent<LineRenderer>().GetPosition(1));
        Assert.Null(GameObject.Find("Green"));
        Assert.Null(GameObject.Find("Blue"));
    }

    [Fact]
    public void AimOnlyGunFollowsTheMouseAndChangesNoClock()
    {
        MonoBehaviour gun = Scene.Gun(camera.transform, 0);
        Host.Frame();

        Hold(0, 0.1f);
        Hold(1, 0.1f);

        Assert.IsType<Weapon00>(gun);
        AssertAimed(gun);
        Assert.Equal(1, Clock("Wind").localTimeScale);
    }

    [Fact]
    public void FreezeOnlyGunFreezesOnRightClickAndIgnoresTheLeft()
    {
        // Type 3 with a GamePlayManager ignores the left button and freezes on the right, for 3
        // seconds with Weapon01.future at 1.
        Scene.Gun(camera.transform, 3).gameObject.AddComponent<GamePlayManager>();
        Weapon01.future = 1;
        Host.Frame();

        Hold(0, 0.1f);
        Assert.Equal(1, Clock("Wind").localTimeScale);

        Hold(1, 0.02f);
        AssertFrozenFor(3);
    }

    [Fact]
    public void FreezeOnlyGunDoesNothingWhileTheGameIsPaused()
    {
        MonoBehaviour gun = Scene.Gun(camera.transform, 3);
        gun.gameObject.AddComponent<GamePlayManager>();
        Host.Frame();
        Press(KeyCode.Escape);
        // Escape pauses through GamePlayManager. The fan then moves to z 20, and the line still
        // ending at the old hit shows that aiming stopped as well.
        GameObject.Find("Fan").transform.position = new Vector3(0, 0, 20);

        Hold(1, 0.1f);

        Assert.Equal(1, Clock("Wind").localTimeScale);
        Near(hit, gun.transform.FindChild("Point").GetComponent<LineRenderer>().GetPosition(1));
    }
}
