/*
 * Checks the scene argument, stores each key=value pair as an int or string preference, records
 * the scene name, and then drives either the menu or a level chamber. Menu runs a few frames of
 * mouse movement, calls the menu's pointer handlers directly, and prints the profile, the label
 * colours, the camera angles and the sounds. Level builds one of each machine and then replays a
 * fixed timeline of looks, clicks, key presses and player moves. The wait, click and press helpers
 * move time forward only by calling Host.Frame in 0.02 s steps. During those waits, Report prints
 * the clocks and machine states on every 50th frame.
 */
using System;
using System.Linq;
using Chronos;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scene named on the command line, saves the key=value preferences,
/// plays the player's input on the stand-in engine and prints what the scripts did.
/// Usage: SCENE [key=value ...], SCENE being start or level00 to level20.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "";
        // Index of the scene in "level00" to "level20", so "level07" gives 7, while "level7" and
        // "start" give -1 because ToString("00") pads to two digits; no argument gives "" and
        // fails the check below.
        int level = Array.IndexOf(Enumerable.Range(0, 21).Select(i => "level" + i.ToString("00")).ToArray(), scene);
        if (scene != "start" && level < 0)
        {
            Console.Error.WriteLine("Unknown scene '" + scene + "': use start or level00 to level20.");
            return 1;
        }
        foreach (string pair in args.Skip(1))
        {
            // A count of 2 keeps any later '=' in the value, so "mode=a=b" stores "a=b" under
            // "mode".
            string[] kv = pair.Split('=', 2);
            // Values that parse as whole numbers go in as ints, so "lang=2" stores the int 2 and
            // "mode=easy" stores a string.
            if (int.TryParse(kv[1], out int number))
                PlayerPrefs.SetInt(kv[0], number);
            else
                PlayerPrefs.SetString(kv[0], kv[1]);
        }
        // Set before any frame runs, because Start is only called inside Host.Frame, and scripts
        // read this name from then on.
        Application.loadedLevelName = scene;
        if (scene == "start")
            Menu();
        else
            Level(level);
        return 0;
    }

    static void Menu()
    {
        Camera camera = Scene.MainCamera(Vector3.zero);
        camera.transform.eulerAngles = new Vector3(320, 300, 0);
        camera.gameObject.AddComponent<startCamera>();
        Click click = Scene.Menu();
        // This first frame calls Start on every behaviour before any mouse input is given; the
        // five frames after it feed both mouse axes at 1.
        Host.Frame();
        for (int i = 0; i < 5; i++)
        {
            Input.SetAxis("Mouse X", 1);
            Input.SetAxis("Mouse Y", 1);
            Host.Frame();
        }
        var profile = click.profile;
        Console.WriteLine("profile: antialiasing " + profile.antialiasing.enabled + ", ambient occlusion " + profile.ambientOcclusion.enabled
            + ", reflections " + profile.screenSpaceReflection.enabled + ", motion blur " + profile.motionBlur.enabled);
        foreach (Text label in new[] { click.text1, click.text2, click.text3, click.text4, click.l_text1, click.l_text2, click.l_text3 })
            Console.WriteLine("label " + label.gameObject.name + ": " + Name(label.color));
        // Calls the pointer handlers in the order a real pointer would (enter, click, pick text2,
        // leave), and the frame after them lets Update react.
        click.Enter();
        click.ClickOn();
        click.Multiple(click.text2.gameObject);
        click.Exit();
        Host.Frame();
        Console.WriteLine("Multiple on " + click.text2.gameObject.name + ": " + Name(click.text2.color));
        Console.WriteLine("camera: pitch " + camera.transform.eulerAngles.x.ToString("F1") + ", yaw " + camera.transform.eulerAngles.y.ToString("F1"));
        string[] sounds = { "hover", "click", "leave" };
        // Labels the three AudioSources from Scene.Sounds in the order they were added.
        Console.WriteLine("sounds played: " + string.Join(", ", click.GetComponents<AudioSource>().Select((s, i) => sounds[i] + " " + s.isPlaying)));
    }

    static string Name(Color color)
    {
        // Needs an exact match on all four channels; any other colour prints as its RGBA values.
        return color == Color.white ? "white" : color == Color.red ? "red" : color == Color.green ? "green" : color.ToString();
    }

    static void Level(int level)
    {
        Timekeeper clocks = Scene.Clocks();
        GameObject player = Scene.Player(new Vector3(0, 1, 0));
        Camera camera = Scene.MainCamera(new Vector3(0, 1.4f, 0), player.transform);
        Scene.Gun(camera.transform, level);
        // Turned 180° about y, so the fan faces -z toward the player; the player is 10 units away,
        // inside the radius of 11.
        Wind fan = Scene.Fan(new Vector3(0, 1, 10), Quaternion.Euler(0, 180, 0), 11);
        fan.Fix = true;
        fan.windNum = 1;
        ConveyBelt belt = Scene.Belt(new Vector3(14, 0, 4), new Vector3(0, 0, -1));
        Scene.Body("Box", belt.transform.position);
        Button button = Scene.Switch(new Vector3(14, 0, 1.5f), true);
        Scene.BoxSpawner(new Vector3(-14, 1, 4), button);
        CreateBombBoxs bombs = Scene.BombSpawner(new Vector3(-14, 1, 14), 2);
        bombs.CreateTime = 2;
        RetroPrinterScriptBasic dlas = Scene.Dlas(level);
        Bug bug = Scene.Glitch(new Vector3(4, 1, -4), player);
        EventTrigger ring = Scene.Shockwave(new Vector3(0, 0, -10), 5);

        Action<float> wait = seconds =>
        {
            // Turns seconds into 0.02 s frames, so 2.8 s gives 140 frames. The loop stops early
            // once the game has quit. The ring's range climbs from 0 toward 5 and starts again
            // every 5 s of game time.
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0 && !Application.hasQuit; i--)
            {
                ring.range = Vector3.one * (Time.time % 5);
                Host.Frame();
                // frameCount rises by one per frame even while time is scaled to 0, so a report
                // comes every 50 frames, not every game second.
                if (Time.frameCount % 50 == 0)
                    Report(clocks, button, dlas, ring);
            }
        };
        Action<int> click = mouseButton =>
        {
            Input.SetMouseButton(mouseButton, true);
            wait(0.2f);
            Input.SetMouseButton(mouseButton, false);
        };
        Action<KeyCode> press = key =>
        {
            Input.SetKey(key, true);
            wait(0.02f);
            Input.SetKey(key, false);
        };
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        wait(1);
        camera.transform.LookAt(fan.transform.position);
        click(0);
        press(KeyCode.Tab);
        wait(2.8f);
        Input.SetAxis("Mouse ScrollWheel", -1);
        wait(1);
        click(1);
        wait(2);
        // Adds the last message, which Scene.Dlas leaves out of MaxMessage.
        dlas.AddMessage(1);
        wait(2);
        camera.transform.LookAt(belt.transform.position);
        click(0);
        wait(3);
        click(1);
        wait(3);
        // Three round trips: the player stands on the bug's trigger for 25 frames, then goes back
        // to the start for 25 frames.
        for (int i = 0; i < 3; i++)
        {
            player.transform.position = bug.transform.position;
            wait(0.5f);
            player.transform.position = new Vector3(0, 1, 0);
            wait(0.5f);
        }
        wait(20);
        Console.WriteLine(Application.hasQuit ? "t=" + Time.time.ToString("F2") + " the game quit (frame rate " + Application.targetFrameRate + ")" : "the game did not quit");
    }

    static void Report(Timekeeper clocks, Button button, RetroPrinterScriptBasic dlas, EventTrigger ring)
    {
        // Lists only clocks whose scale was changed from 1, for example "Wind=0.5".
        string changed = string.Join(" ", Scene.ClockKeys.Where(k => clocks.Clock(k).localTimeScale != 1).Select(k => k + "=" + clocks.Clock(k).localTimeScale));
        Console.WriteLine("t=" + Time.time.ToString("F0") + " clocks[" + changed + "] windVector1=" + Wind.windVector1 + " convey=" + ConveyBelt.convey
            + " button=" + (button.on ? "on" : "off") + " boxes=" + GameObject.FindGameObjectsWithTag("Aim").Length
            + " bombs=" + GameObject.FindGameObjectsWithTag("TimeBomb").Length + " ring=" + ring.transform.localScale
            + " DLAS: " + dlas.ObjectToUpdate.GetComponent<Text>().text.Replace("\n", " "));
    }
}
