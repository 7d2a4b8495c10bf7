using System.Collections.Generic;
using Chronos;
using PathologicalGames;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The parts of a scene, built in code the way the editor would join them. Program puts them
/// together into the menu and the level chamber.
/// </summary>
public static class Scene
{
    public static readonly string[] ClockKeys = { "Enemies", "Wind", "Convey", "Water", "TimeBomb", "LiftBox", "Robot", "BoxWall" };

    /// <summary>
    /// Messages that each level writes into the DLAS log, level00 to level20.
    /// </summary>
    public static readonly int[] MessageCounts = { 12, 1, 8, 2, 5, 8, 7, 8, 8, 9, 8, 8, 8, 8, 8, 8, 9, 9, 9, 9, 9 };

    public static GameObject Make(string name, Vector3 position, string tag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    public static Collider Sphere(GameObject go, float radius, bool trigger = false)
    {
        Collider c = go.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    public static GameObject Body(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject go = Make(name, position, tag);
        Sphere(go, 0.5f);
        go.AddComponent<Rigidbody>();
        return go;
    }

    public static T Sounds<T>(GameObject go, int count) where T : Component, new()
    {
        for (int i = 0; i < count; i++)
            go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    public static Timekeeper Clocks()
    {
        Timekeeper timekeeper = new GameObject("Timekeeper").AddComponent<Timekeeper>();
        foreach (string key in ClockKeys)
            timekeeper.AddClock(key);
        return timekeeper;
    }

    /// <summary>
    /// A pooled object's original, kept inactive so that it takes no part in the scene.
    /// </summary>
    public static GameObject Prefab(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static GameObject Player(Vector3 position)
    {
        GameObject player = Body("Player", position, "Player");
        player.AddComponent<NoiseAndScratches>().enabled = false;
        return player;
    }

    public static Camera MainCamera(Vector3 position, Transform parent = null)
    {
        return Make("Main Camera", position, "MainCamera", parent).AddComponent<Camera>();
    }

    /// <summary>
    /// The time gun as the level's text introduces it: aim only in level00 to level02, freeze only
    /// in level03, the full gun later.
    /// </summary>
    public static MonoBehaviour Gun(Transform parent, int level)
    {
        GameObject gun = Make("Gun", parent.position + new Vector3(0.3f, -0.3f, 0.5f), "Untagged", parent);
        Make("Point", gun.transform.position + new Vector3(0, 0, 0.5f), "Untagged", gun.transform).AddComponent<LineRenderer>();
        if (level <= 2)
            return Sounds<Weapon00>(gun, 2);
        ParticleSystem green = Prefab(Make("Green", Vector3.zero)).AddComponent<ParticleSystem>();
        ParticleSystem blue = Prefab(Make("Blue", Vector3.zero)).AddComponent<ParticleSystem>();
        if (level == 3)
        {
            Weapon01 freezeGun = Sounds<Weapon01>(gun, 2);
            freezeGun.m_greenp = green;
            freezeGun.m_bluep = blue;
            return freezeGun;
        }
        Weapon fullGun = Sounds<Weapon>(gun, 2);
        fullGun.m_greenp = green;
        fullGun.m_bluep = blue;
        return fullGun;
    }

    public static Button Switch(Vector3 position, bool boxButton)
    {
        GameObject go = Make("Button", position);
        Sphere(go, 1, true);
        go.AddComponent<MeshRenderer>();
        Make("On", position, "Untagged", go.transform).AddComponent<MeshRenderer>();
        Button button = Sounds<Button>(go, 2);
        button.boxButton = boxButton;
        return button;
    }

    /// <summary>
    /// A fan facing along rotation, blowing from its own position over radius.
    /// </summary>
    public static Wind Fan(Vector3 position, Quaternion rotation, float radius)
    {
        GameObject fan = Make("Fan", position, "Wind");
        fan.transform.rotation = rotation;
        Sphere(fan, 1);
        fan.AddComponent<cakeslice.Outline>();
        fan.AddComponent<WindOutline>();
        Wind wind = fan.AddComponent<Wind>();
        wind.windTransformPosition = fan.transform;
        wind.windTransformRotation = Make("Blades", position, "Untagged", fan.transform).transform;
        wind.radius = radius;
        return wind;
    }

    /// <summary>
    /// A belt whose trigger carries bodies along direction (length 1) at setspeed a second.
    /// </summary>
    public static ConveyBelt Belt(Vector3 position, Vector3 direction)
    {
        GameObject go = Make("Belt", position, "Convey");
        Sphere(go, 2, true);
        ConveyBelt belt = go.AddComponent<ConveyBelt>();
        belt.outline = go.AddComponent<cakeslice.Outline>();
        belt.dirEnd = Make("End", position - direction * 0.5f, "Untagged", go.transform).transform;
        belt.dirStart = Make("Start", position + direction * 0.5f, "Untagged", go.transform).transform;
        belt.pattern = Make("Pattern", position, "Untagged", go.transform);
        belt.pattern.AddComponent<MeshRenderer>();
        return belt;
    }

    /// <summary>
    /// Spawns boxes tagged Aim around centre, while the switch is on and Enemies runs at 1.
    /// </summary>
    public static CreateBoxs BoxSpawner(Vector3 centre, Button button)
    {
        GameObject area = Make("Box area", centre);
        CreateBoxs spawner = Make("Box spawner", centre, "Untagged", area.transform).AddComponent<CreateBoxs>();
        spawner.box = Prefab(Body("Box", Vector3.zero, "Aim"));
        spawner.P1 = spawner.transform;
        spawner.P2 = Make("P2", centre + Vector3.up, "Untagged", area.transform).transform;
        spawner.button = true;
        spawner.button_go = button.gameObject;
        spawner.timeClock = true;
        return spawner;
    }

    /// <summary>
    /// Spawns bombs over the rectangle from corner to corner + size on x and z.
    /// </summary>
    public static CreateBombBoxs BombSpawner(Vector3 corner, float size)
    {
        CreateBombBoxs spawner = Make("Bomb spawner", corner).AddComponent<CreateBombBoxs>();
        spawner.box = Prefab(Sphere(Make("Bomb", Vector3.zero, "TimeBomb"), 0.5f).gameObject);
        spawner.box.AddComponent<STimeBomb>();
        spawner.P1 = Make("P1", corner).transform;
        spawner.P2 = Make("P2", corner + new Vector3(0, 0, size)).transform;
        spawner.P3 = Make("P3", corner).transform;
        spawner.P4 = Make("P4", corner + new Vector3(size, 0, 0)).transform;
        return spawner;
    }

    /// <summary>
    /// The PDA with the pause manager and the DLAS log, its list sized for the level; the last
    /// message is left for AddMessage.
    /// </summary>
    public static RetroPrinterScriptBasic Dlas(int level)
    {
        GameObject pda = Make("PDA", Vector3.zero);
        pda.AddComponent<PDA>();
        pda.AddComponent<GamePlayManager>();
        pda.AddComponent<Text>();
        RetroPrinterScriptBasic printer = pda.AddComponent<RetroPrinterScriptBasic>();
        printer.ObjectToUpdate = Make("Screen", Vector3.zero, "Untagged", pda.transform);
        printer.ObjectToUpdate.AddComponent<Text>();
        printer.FullText = new List<string>(new string[MessageCounts[level]]);
        printer.MaxMessage = MessageCounts[level] - 1;
        printer.MaxMessageAll = MessageCounts[level];
        return printer;
    }

    public static Bug Glitch(Vector3 position, GameObject player)
    {
        GameObject go = Make("Bug", position);
        Sphere(go, 1, true);
        Bug bug = Sounds<Bug>(go, 3);
        bug.player = player;
        return bug;
    }

    public static EventTrigger Shockwave(Vector3 position, float endRange)
    {
        GameObject ring = Make("Shockwave", position);
        ring.AddComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.7f));
        EventTrigger trigger = ring.AddComponent<EventTrigger>();
        trigger.endRange = Vector3.one * endRange;
        ring.AddComponent<GrowWithShockwave>().eventTrigger = trigger;
        return trigger;
    }

    /// <summary>
    /// The start menu: four option labels, three language labels and the profile.
    /// </summary>
    public static Click Menu()
    {
        Click click = Sounds<Click>(Make("Menu", Vector3.zero), 3);
        click.profile = new PostProcessingProfile();
        click.text1 = Label("Antialiasing");
        click.text2 = Label("Ambient occlusion");
        click.text3 = Label("Reflections");
        click.text4 = Label("Motion blur");
        click.l_text1 = Label("Simplified Chinese");
        click.l_text2 = Label("Traditional Chinese");
        click.l_text3 = Label("English");
        return click;
    }

    static Text Label(string name)
    {
        return Make(name, Vector3.zero).AddComponent<Text>();
    }
}
