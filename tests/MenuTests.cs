using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The start menu, its camera and the shockwave ring.
/// </summary>
public class MenuTests : SceneTest
{
    [Fact]
    public void MenuAppliesSavedOptionsColoursLabelsAndPlaysItsSounds()
    {
        // The level name "start" is what turns on the label colouring; the next test shows the
        // labels left alone under another name.
        Application.loadedLevelName = "start";
        // Only g2 and g4 are stored, as 0, and the other keys stay absent. The assertions match
        // this as the second and fourth entries off and red, and the rest on and white.
        PlayerPrefs.SetInt("g2", 0);
        PlayerPrefs.SetInt("g4", 0);
        PlayerPrefs.SetString("language", "en");
        Click click = Scene.Menu();
        Host.Frame();

        Assert.True(click.profile.antialiasing.enabled);
        Assert.False(click.profile.ambientOcclusion.enabled);
        Assert.True(click.profile.screenSpaceReflection.enabled);
        Assert.False(click.profile.motionBlur.enabled);
        Assert.Equal(new[] { Color.white, Color.red, Color.white, Color.red }, new[] { click.text1, click.text2, click.text3, click.text4 }.Select(t => t.color));
        Assert.Equal(new[] { Color.white, Color.white, Color.green }, new[] { click.l_text1, click.l_text2, click.l_text3 }.Select(t => t.color));

        // No new menu is built here, yet one frame turns the first language label green, so the
        // language is read again each frame.
        PlayerPrefs.SetString("language", "sc");
        Host.Frame();
        Assert.Equal(Color.green, click.l_text1.color);

        click.Enter();
        click.ClickOn();
        click.Exit();
        Assert.All(click.GetComponents<AudioSource>(), s => Assert.True(s.isPlaying));

        // Multiple toggles the label it is given: red becomes white on the first call and red
        // again on the second.
        click.Multiple(click.text2.gameObject);
        Assert.Equal(Color.white, click.text2.color);
        click.Multiple(click.text2.gameObject);
        Assert.Equal(Color.red, click.text2.color);
    }

    [Fact]
    public void OutsideTheStartSceneOnlyTheProfileIsSet()
    {
        // Under level01, g1 at 0 still turns the profile entry off, but the labels keep their
        // untouched black.
        Application.loadedLevelName = "level01";
        PlayerPrefs.SetInt("g1", 0);
        Click click = Scene.Menu();
        Host.Frame();

        Assert.False(click.profile.antialiasing.enabled);
        Assert.Equal(Color.black, click.text1.color);
        Assert.Equal(Color.black, click.l_text1.color);
    }

    [Fact]
    public void MenuCameraFollowsTheMouseInsideItsBand()
    {
        // From pitch 320 and yaw 300, one unit on each axis gives 318 and 302 in one frame, so
        // Mouse Y lowers pitch and Mouse X raises yaw, by two degrees per unit.
        Camera camera = Scene.MainCamera(Vector3.zero);
        camera.transform.eulerAngles = new Vector3(320, 300, 0);
        camera.gameObject.AddComponent<startCamera>();

        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", 1);
        Host.Frame();

        Near(new Vector3(318, 302, 0), camera.transform.eulerAngles);
    }

    [Fact]
    public void MenuCameraDriftsBackFromOutsideItsBandIgnoringTheMouse()
    {
        Camera camera = Scene.MainCamera(Vector3.zero);
        camera.gameObject.AddComponent<startCamera>();
        // At 355 and 340 the camera is outside its band, so the mouse values of 5 are ignored and
        // each angle eases back 0.1 in one frame.
        camera.transform.eulerAngles = new Vector3(355, 340, 0);
        Input.SetAxis("Mouse X", 5);
        Input.SetAxis("Mouse Y", 5);
        Host.Frame();
        Near(new Vector3(354.9f, 339.9f, 0), camera.transform.eulerAngles);

        camera.transform.eulerAngles = new Vector3(290, 260, 0);
        Host.Frame();
        Near(new Vector3(290.1f, 260.1f, 0), camera.transform.eulerAngles);

        // A fast move past 360 reads back near zero, and the short way back is down through 360.
        camera.transform.eulerAngles = new Vector3(349, 329, 0);
        // In frame one, pitch becomes 349 - 2 × -6 = 361 and yaw becomes 329 + 2 × 16 = 361, both
        // read as 1. In frame two the camera is outside the band, so the held mouse is ignored and
        // both angles drift to 0.9.
        Input.SetAxis("Mouse X", 16);
        Input.SetAxis("Mouse Y", -6);
        Host.Frame();
        Host.Frame();
        Near(new Vector3(0.9f, 0.9f, 0), camera.transform.eulerAngles);
    }

    [Fact]
    public void ShockwaveRingGrowsWithTheRangeAndFadesOut()
    {
        EventTrigger trigger = Scene.Shockwave(Vector3.zero, 4);
        Renderer ring = trigger.GetComponent<Renderer>();
        trigger.range = Vector3.one;
        Host.Frame();
        Near(new Vector3(2.1f, 0.42f, 2.1f), trigger.transform.localScale);
        Assert.Equal(0.525f, ring.material.GetColor("_TintColor").a, 4);

        // By range 5 the tint alpha has reached 0, so the ring is fully faded.
        trigger.range = Vector3.one * 5;
        Host.Frame();
        Assert.Equal(0, ring.material.GetColor("_TintColor").a);
    }
}
