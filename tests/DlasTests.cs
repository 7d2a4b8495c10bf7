/*
 * Tests the PDA message log of level04 by driving the stub engine frame by frame. The constructor
 * fixes the level name and saved language, builds the printer through Scene.Dlas, and keeps the
 * Text it writes into. Each test then feeds keys and one-frame scroll-wheel values through Input
 * and advances time with Host.Run or Host.Frame. Outcomes are read from that Text and from static
 * flags on RetroPrinterScriptBasic, PDA and GamePlayManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The DLAS log on the PDA in level04, with the PDA and the pause that it reads.
/// </summary>
public class DlasTests : SceneTest
{
    readonly RetroPrinterScriptBasic printer;
    readonly Text screen;

    /// <summary>
    /// The level name and language are set before the printer is built, because the first test
    /// expects English text from level04.
    /// </summary>
    public DlasTests()
    {
        Application.loadedLevelName = "level04";
        PlayerPrefs.SetString("language", "en");
        printer = Scene.Dlas(4);
        // The typed text goes to the Text on ObjectToUpdate, not to the printer's own Text. The
        // first test reads the printer's own Text only for its font size.
        screen = printer.ObjectToUpdate.GetComponent<Text>();
    }

    /// <summary>
    /// Input.EndFrame clears axis values after every frame. The wheel value therefore has to be set
    /// right before the single frame that reads it.
    /// </summary>
    void Scroll(float wheel)
    {
        Input.SetAxis("Mouse ScrollWheel", wheel);
        Host.Frame();
    }

    [Fact]
    public void MessagesAreTypedALetterAtATimeInTheSavedLanguage()
    {
        // After 0.2 s only part of the first message is shown: its first 8 characters, 10 to 14 in
        // all.
        Host.Run(0.2f);

        string message = printer.FullText[0];
        Assert.StartsWith("This experiment will test the time rewinding", message);
        Assert.Equal(30, printer.GetComponent<Text>().fontSize);
        Assert.StartsWith(message.Substring(0, 8), screen.text);
        Assert.InRange(screen.text.Length, 10, 14);

        // Three more seconds is enough to type the whole message, which ends in a newline, and to
        // end the typing.
        Host.Run(3);
        Assert.StartsWith(message + "\n", screen.text);
        Assert.False(RetroPrinterScriptBasic.running);
    }

    [Fact]
    public void WheelScrollsOnlyWhileThePdaIsUpAndTheGameRuns()
    {
        // With both bounds at 1, message 1 is expected in red and message 0 in green.
        printer.redNumMin = 1;
        printer.redNumMax = 1;
        Host.Run(3);
        // Before Tab raises the PDA, the wheel leaves message 0 on screen.
        Scroll(-1);
        Assert.StartsWith(printer.FullText[0], screen.text);

        Press(KeyCode.Tab);
        Scroll(-1);
        Host.Run(3);
        Assert.StartsWith(printer.FullText[1] + "\n", screen.text);
        Assert.Equal(Color.red, screen.color);

        // While paused, a wheel step up is ignored and message 1 stays.
        Press(KeyCode.Escape);
        Scroll(1);
        Assert.StartsWith(printer.FullText[1], screen.text);

        Press(KeyCode.Escape);
        Scroll(1);
        Host.Run(3);
        Assert.StartsWith(printer.FullText[0] + "\n", screen.text);
        Assert.Equal(Color.green, screen.color);
    }

    /// <summary>
    /// With MaxMessage at 2, three steps down stop at message 1. The messages count as read, but
    /// not all of them.
    /// </summary>
    [Fact]
    public void WheelStopsAtTheLastUnlockedMessage()
    {
        printer.MaxMessage = 2;
        Host.Run(3);
        Press(KeyCode.Tab);
        for (int i = 0; i < 3; i++)
        {
            Scroll(-1);
            Host.Run(3);
        }

        Assert.StartsWith(printer.FullText[1], screen.text);
        Assert.True(RetroPrinterScriptBasic.read);
        Assert.False(RetroPrinterScriptBasic.readAll);
    }

    [Fact]
    public void AddMessageWhileTypingShowsExactlyTheNewMessageToItsEnd()
    {
        Host.Run(1);
        Assert.False(RetroPrinterScriptBasic.read);

        // The new message is expected to replace the one being typed. After the last two
        // characters are dropped, the screen must equal FullText[4] exactly, with nothing of the
        // interrupted message left.
        printer.AddMessage(1);
        Host.Run(4);

        Assert.Equal(printer.FullText[4], screen.text.Substring(0, screen.text.Length - 2));
        Assert.False(RetroPrinterScriptBasic.running);
        Assert.True(RetroPrinterScriptBasic.read);
        Assert.True(RetroPrinterScriptBasic.readAll);
    }

    [Fact]
    public void AngryEmotionShowsACalmingLineInPlaceOfTheNextMessage()
    {
        Host.Run(3);
        Press(KeyCode.Tab);

        // After "angry", the next wheel step is expected to show one of these five lines, once the
        // last three characters are dropped.
        printer.emotion("angry");
        Scroll(-1);
        Host.Run(3);
        Assert.Contains(screen.text.Substring(0, screen.text.Length - 3), new[] { "Please don't kill yourself. ",
            "Please cherish life. ", "Calm down! DLAS will help you to alleviate mental stress. ",
            "You get one life. What a wonderful thing life is! ", "Don't you want to see the sun again? " });

        // The following step still reaches message 1, so the calming line did not use up a step
        // through the log.
        Scroll(-1);
        Host.Run(3);
        Assert.StartsWith(printer.FullText[1], screen.text);
    }

    [Fact]
    public void TabRaisesAndLowersThePda()
    {
        Host.Frame();
        Press(KeyCode.Tab);
        Assert.True(PDA.up && PDA.upOk);

        Press(KeyCode.Tab);
        Assert.False(PDA.up || PDA.upOk);
    }

    [Fact]
    public void EscapePausesTheGameAndResumesIt()
    {
        Host.Frame();
        Press(KeyCode.Escape);
        Assert.True(GamePlayManager.gamePause);
        // Over one second of pause, Time.time must not move.
        float paused = Time.time;
        Host.Run(1);
        Assert.Equal(paused, Time.time);

        Press(KeyCode.Escape);
        Assert.False(GamePlayManager.gamePause);
        Assert.Equal(1, Time.timeScale);
    }
}
