/*
 * Checks that the box spawner makes clones only while its switches are on and the Enemies clock
 * runs, stops at CreateNum, and places or pushes them as configured. It also checks that the bomb
 * spawner scatters fused bombs over a square. Both spawners draw clones from a pool. A shared
 * helper checks that a clone entering the spawner's trigger leaves the active set and later comes
 * back as the same object, and the bomb test checks the same through Destroy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The box and bomb spawners, taking their clones from the pool and giving them back.
/// </summary>
public class SpawnerTests : SceneTest
{
    public SpawnerTests()
    {
        // Every test gets the clocks before any spawner is built, because the tests below read and
        // pause the Enemies clock through Clock.
        Scene.Clocks();
    }

    static GameObject[] Active(string tag)
    {
        // FindGameObjectsWithTag returns only active objects, so clones resting in the pool are
        // not counted.
        return GameObject.FindGameObjectsWithTag(tag);
    }

    /// <summary>
    /// Moves the spawner's new trigger away from where it spawns, then the one clone into it.
    /// </summary>
    static void AssertCloneInTheTriggerGoesBackToThePool(Component spawner, string tag)
    {
        spawner.transform.position = new Vector3(30, 0, 30);
        Scene.Sphere(spawner.gameObject, 1, true);
        GameObject clone = Assert.Single(Active(tag));

        clone.transform.position = spawner.transform.position;
        // 0.06 seconds is enough for the trigger to take the clone back. One more second later,
        // Assert.Same shows the pool handing out that very object again.
        Host.Run(0.06f);
        Assert.Empty(Active(tag));

        Host.Run(1);
        Assert.Same(clone, Assert.Single(Active(tag)));
    }

    [Fact]
    public void BoxesSpawnAroundTheAreaOnlyWhileTheSwitchIsOnAndEnemiesRuns()
    {
        Button button = Scene.Switch(new Vector3(20, 0, 0), false);
        CreateBoxs spawner = Scene.BoxSpawner(new Vector3(0, 1, 0), button);
        spawner.CreateNum = 2;
        Host.Run(1.5f);
        Assert.Empty(Active("Aim"));

        button.on_bool = true;
        // The switch is on but the Enemies clock is stopped, so no box appears; spawning runs on
        // that clock.
        Clock("Enemies").localTimeScale = 0;
        Host.Run(1);
        Assert.Empty(Active("Aim"));

        Clock("Enemies").localTimeScale = 1;
        Host.Run(1);
        GameObject box = Assert.Single(Active("Aim"));
        // The box sits at the spawner's height of 1, within 2 of its centre.
        Assert.Equal(1, box.transform.position.y);
        Assert.InRange(Vector3.Distance(box.transform.position, new Vector3(0, 1, 0)), 0, 2);

        // Three more seconds bring a second box but no third, matching CreateNum of 2.
        Host.Run(3);
        Assert.Equal(2, Active("Aim").Length);
    }

    [Fact]
    public void BoxSpawnerWithTwoSwitchesAndForcePushesFromP2TowardP1()
    {
        Button first = Scene.Switch(new Vector3(20, 0, 0), false);
        CreateBoxs spawner = Scene.BoxSpawner(new Vector3(0, 1, 0), first);
        spawner.two_button = true;
        spawner.button_go2 = Scene.Switch(new Vector3(-20, 0, 0), false).gameObject;
        spawner.timeClock = false;
        spawner.force = true;
        spawner.level = false;
        spawner.sphere = true;
        Host.Frame();
        // Turning on only the first switch is not enough when two_button is set; both must be on.
        first.on_bool = true;
        Host.Run(1);
        Assert.Empty(Active("Aim"));

        spawner.button_go2.GetComponent<Button>().on_bool = true;
        Host.Run(1);
        GameObject box = Assert.Single(Active("Aim"));
        Assert.InRange(Vector3.Distance(box.transform.position, new Vector3(0, 1, 0)), 0, 2.1f);
        // The expected velocity, -100 times 0.02 along y, points straight down with no sideways
        // part.
        Near(new Vector3(0, -100 * 0.02f, 0), box.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void AnAimObjectInTheBoxSpawnersTriggerGoesBackToThePool()
    {
        Button button = Scene.Switch(new Vector3(20, 0, 0), false);
        CreateBoxs spawner = Scene.BoxSpawner(new Vector3(0, 1, 0), button);
        spawner.timeClock = false;
        Host.Frame();
        button.on_bool = true;
        Host.Run(1);

        AssertCloneInTheTriggerGoesBackToThePool(spawner, "Aim");
    }

    [Fact]
    public void BombsSpawnOverTheRectangleWithTheFuseUntilCreateIsCleared()
    {
        CreateBombBoxs spawner = Scene.BombSpawner(new Vector3(10, 0, 10), 2);
        spawner.BombTime = 7;
        Host.Run(2.5f);
        GameObject[] bombs = Active("TimeBomb");
        // Within 2.5 seconds three bombs appear, each inside the square from 10 to 12 on x and z.
        // The static fuse takes BombTime's 7.
        Assert.Equal(3, bombs.Length);
        Assert.Equal(7, STimeBomb.timeAll);
        Assert.All(bombs, b => Assert.InRange(b.transform.position.x, 10, 12));
        Assert.All(bombs, b => Assert.InRange(b.transform.position.z, 10, 12));

        // Destroy returns a bomb to the pool at once, and a second later that same object is
        // active again.
        spawner.Destroy(bombs[0]);
        Assert.Equal(2, Active("TimeBomb").Length);
        Host.Run(1);
        Assert.Contains(bombs[0], Active("TimeBomb"));

        // create is static, so clearing it stops this spawner: two more seconds leave the count at
        // three.
        CreateBombBoxs.create = false;
        Host.Run(2);
        Assert.Equal(3, Active("TimeBomb").Length);
    }

    [Fact]
    public void ABombInTheBombSpawnersTriggerGoesBackToThePool()
    {
        CreateBombBoxs spawner = Scene.BombSpawner(new Vector3(10, 0, 10), 2);
        // One frame yields the first bomb, which the helper needs to be the only TimeBomb.
        Host.Frame();

        AssertCloneInTheTriggerGoesBackToThePool(spawner, "TimeBomb");
    }
}
