using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scripts in a fresh scene of the engine stand-in, as the host would; the
// numbers follow from the scripts' defaults and 0.02 s frames.
public class JobTests
{
    public JobTests() => Engine.NewScene();

    static GameObject Body(string tag, float x, float y, float z)
    {
        var body = new GameObject { tag = tag };
        body.transform.position = new Vector3(x, y, z);
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>();
        return body;
    }

    static GameObject With<T>(GameObject body) where T : Component, new()
    {
        body.AddComponent<T>();
        return body;
    }

    static GameObject Body2D(float x, int layer)
    {
        var body = new GameObject { layer = layer };
        body.transform.position = new Vector3(x, 0, 0);
        body.AddComponent<Collider2D>();
        return body;
    }

    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) Engine.Frame(keys);
    }

    static Vector3 Velocity(GameObject body) => body.GetComponent<Rigidbody>().velocity;

    [Fact]
    public void J1_PlayerconWalksToItsCapJumpsOnlyAtRestAndRespawns()
    {
        var player = With<Playercon>(Body("Player", 0, 0, 0));
        // This player starts below -30 and is expected at y 2 after the 20 frames.
        var fallen = With<Playercon>(Body("Player", 0, -31, 0));
        Frames(20, KeyCode.RightArrow);
        // 20 frames are 0.4 s; the body at x -30 in the next fact shows the same 5.4 after 30
        // frames. Each frame adds velocity times 0.02 to the position, so x passes 1.
        Assert.Equal(5.4f, Velocity(player).x, 0.001f);
        Assert.True(player.transform.position.x > 1);
        Assert.Equal(2f, fallen.transform.position.y);
        Frames(1, KeyCode.Space);
        Frames(1);
        Frames(1, KeyCode.Space);
        Assert.Equal(24f, Velocity(player).y, 0.001f);
    }

    [Fact]
    public void PlayerconSprintsLeftOnlyNearTheStartStopsAtTheEdgesAndLosesTheSprintToUp()
    {
        var near = With<Playercon>(Body("Player", 0, 0, 0));
        var far = With<Playercon>(Body("Player", -30, 0, 0));
        var edge = With<Playercon>(Body("Player", -41, 0, -31));
        // Sprinting left, only the body at the origin reaches -15.6. The one at x -30 keeps the
        // walking 5.4, and the one at x -41, z -31 stays at 0.
        Frames(30, KeyCode.LeftArrow, KeyCode.LeftShift);
        Assert.Equal(-15.6f, Velocity(near).x, 0.001f);
        Assert.Equal(-5.4f, Velocity(far).x, 0.001f);
        Assert.Equal(0f, Velocity(edge).x);
        // DownArrow alone gives the body at the origin a z velocity of -5.1, while the body at z
        // -31 gets none.
        Frames(30, KeyCode.DownArrow);
        Assert.Equal(-5.1f, Velocity(near).z, 0.001f);
        Assert.Equal(0f, Velocity(edge).z);
        // With UpArrow also held, LeftShift no longer raises the speed: the edge body moves at 5.1
        // on both x and z.
        Frames(30, KeyCode.RightArrow, KeyCode.LeftShift, KeyCode.UpArrow);
        Assert.Equal(5.1f, Velocity(edge).x, 0.001f);
        Assert.Equal(5.1f, Velocity(edge).z, 0.001f);
    }

    [Fact]
    public void J2_PlayerconTouchingHazardsEnemiesAndTheGoalAsksForScenes()
    {
        var player = With<Playercon>(Body("Player", 0, 0, 0));
        // Each touch uses a fresh body, and the asked scene is checked right after it, so each
        // request is seen on its own.
        foreach (var (tag, scene) in new[] { ("gassi", "DeadScene"), ("goal", "ClearScene"), ("enemy", "DeadScene") })
        {
            Engine.Touch(player, Body(tag, 0, 0, 0));
            Assert.Equal(scene, Engine.SceneAsked);
        }
    }

    [Fact]
    public void J3_SideViewPlayerWalksFacesItsWayLeftWinsJumpsAndLogsA2DTrigger()
    {
        var player = With<PlayerController>(Body("Player", 0, 0, 0));
        Frames(20, KeyCode.RightArrow);
        Assert.Equal(5.4f, Velocity(player).x, 0.001f);
        // Facing shows in the sign of localScale.x: -1 after moving right, back to 1 once both
        // arrows are held.
        Assert.Equal(-1f, player.transform.localScale.x);
        Frames(20, KeyCode.RightArrow, KeyCode.LeftArrow);
        Assert.True(Velocity(player).x < 0);
        Assert.Equal(1f, player.transform.localScale.x);
        Frames(1, KeyCode.UpArrow);
        Assert.Equal(24f, Velocity(player).y, 0.001f);
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Touch(player, Body2D(0, 0));
        Assert.Contains("골", log.ToString());
    }

    [Fact]
    public void SideViewPlayerSprintsToItsCapAndRespawns()
    {
        var player = With<PlayerController>(Body("Player", 0, 0, 0));
        var fallen = With<PlayerController>(Body("Player", 0, -31, 0));
        Frames(30, KeyCode.LeftArrow, KeyCode.LeftShift);
        Assert.Equal(-15.6f, Velocity(player).x, 0.001f);
        // Unlike Playercon's put-back height of 2, this script's is expected at y -2.
        Assert.Equal(-2f, fallen.transform.position.y);
    }

    [Fact]
    public void J4_EPushesA2DBodyOnLayer1WithinReachAway()
    {
        With<PlayerController>(Body("Player", 0, 0, 0));
        // This body is two units right of the player on layer 1, and E is expected to send it to y
        // -10.
        var near = Body2D(2, 1);
        Frames(1, KeyCode.E);
        Assert.Equal(-10f, near.transform.position.y);
    }

    [Fact]
    public void ELeavesBodiesBeyondReachOrOnAnotherLayer()
    {
        With<PlayerController>(Body("Player", 0, 0, 0));
        // One body is in reach but on layer 0; the other is on layer 1 but four units away.
        // Neither is expected to move.
        var otherLayer = Body2D(1, 0);
        var far = Body2D(4, 1);
        Frames(1, KeyCode.E);
        Assert.Equal(0f, otherLayer.transform.position.y);
        Assert.Equal(0f, far.transform.position.y);
    }

    [Fact]
    public void J5_BossChasesThePlayerWhereItIsNotLevelAndIsRemoved()
    {
        With<Playercon>(Body("Player", 5, 0, 0));
        var boss = With<BossMove>(Body("boss", 0, 0, 0));
        // A second boss starts below -20. Only one BossMove is expected after 10 frames, and the
        // later touch empties the scene, so this one is the one removed.
        With<BossMove>(Body("boss", 0, -21, 0));
        Frames(10);
        Assert.True(boss.transform.position.x > 0);
        Assert.Equal(0f, boss.transform.position.z);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BossMove>());
        Engine.Touch(boss, Body("enemys_destroy", 0, 0, 0));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<BossMove>());
    }

    [Fact]
    public void J6_CameraFollowsInProportionToEachDistance()
    {
        var camera = new GameObject().AddComponent<CameraController>();
        camera.player = Body("Player", 4, 1, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        Frames(1);
        Assert.Equal(new Vector3(4, 3.02f, -9.86f).ToString(), camera.transform.position.ToString());
        Frames(500);
        Assert.Equal(new Vector3(4, 4, -3).ToString(), camera.transform.position.ToString());
    }

    [Fact]
    public void BlockedCameraStepsForwardWhenFarBacksAwayWhenNearAndLowers()
    {
        var camera = new GameObject().AddComponent<CameraController>();
        camera.player = Body("Player", 4, 1, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        // With the wall body present, the first frame is expected to end at z -9.84 instead of
        // -9.86, and the second to bring y below 3.02.
        Body("wall", 4, 3, -5);
        Frames(1);
        Assert.Equal(-9.84f, camera.transform.position.z, 0.001f);
        Frames(1);
        Assert.True(camera.transform.position.y < 3.02f);
        // Placed 2 units from the player along z, the camera is expected to step back to -2.02.
        camera.transform.position = new Vector3(4, 3, -2);
        Frames(1);
        Assert.Equal(-2.02f, camera.transform.position.z, 0.001f);
    }

    static GameObject Spawner()
    {
        // Instantiate clones fields memberwise, so every spawned enemy keeps this spawner. The
        // prefab stays live at y -100 and is counted by FindObjectsOfType, hence the minus one in
        // Enemies.
        var spawner = With<EnemySpawner>(Body("spawner", 10, 0, 0));
        var prefab = With<enemy>(Body("enemy", 0, -100, 0));
        prefab.GetComponent<enemy>().enemy_spawn = spawner;
        spawner.GetComponent<EnemySpawner>().enemy_prefab = prefab;
        return spawner;
    }

    static int Enemies() => UnityEngine.Object.FindObjectsOfType<enemy>().Length - 1;

    [Fact]
    public void J7_SpawnerStartsWhenThePlayerEntersThenSpawnsEveryTwoSeconds()
    {
        var spawner = Spawner();
        // 150 frames are 3 s without the player inside, and nothing spawns.
        Frames(150);
        Assert.Equal(0, Enemies());
        Engine.Touch(Body("Player", 10, 0, 0), spawner);
        // One frame after entering, the first enemy appears at the spawner's x of 10.
        Frames(1);
        Assert.Equal(1, Enemies());
        Assert.Equal(10f, UnityEngine.Object.FindObjectsOfType<enemy>().Last().transform.position.x);
        // 105 more frames (2.1 s) bring the second.
        Frames(105);
        Assert.Equal(2, Enemies());
    }

    [Fact]
    public void J8_PlayerTouchingASpawnedEnemyRemovesItsSpawner()
    {
        var spawner = Spawner();
        var player = Body("Player", 10, 0, 0);
        Engine.Touch(player, spawner);
        // 101 frames are 2.02 s after entering.
        Frames(101);
        Engine.Touch(player, UnityEngine.Object.FindObjectsOfType<enemy>().Last().gameObject);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<EnemySpawner>());
        // 300 frames are 6 s. Exactly one spawned enemy is expected then, so no spawning goes on
        // once the spawner is gone.
        Frames(300);
        Assert.Equal(1, Enemies());
    }

    [Fact]
    public void J9_AreasSwitchTheMusicOnFirstEntryAndBackAgain()
    {
        var player = Body("Player", 0, 0, 0);
        var music = player.AddComponent<midia>();
        music.audiosource = new[] { player.AddComponent<AudioSource>(), player.AddComponent<AudioSource>() };
        var start = Body("start", 0, 0, 0);
        var stair = Body("stair", 0, 0, 0);
        // Each entry should leave only the matching track playing, including re-entering the area
        // already playing and switching back.
        foreach (var (area, playing) in new[] { (start, 0), (stair, 1), (stair, 1), (start, 0), (start, 0), (stair, 1), (start, 0) })
        {
            Engine.Touch(player, area);
            Assert.True(music.audiosource[playing].isPlaying);
            Assert.False(music.audiosource[1 - playing].isPlaying);
        }
    }

    [Fact]
    public void J10_AnyTriggerContactQuits()
    {
        // The Player body has no scripts, so only the exit's midia2 reacts, and the contact alone
        // is expected to set QuitAsked.
        Engine.Touch(With<midia2>(Body("exit", 0, 0, 0)), Body("Player", 0, 0, 0));
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void J11_AnyKeyOnTheRetryScreenLoadsSampleScene()
    {
        Frames(1, KeyCode.RightArrow);
        new GameObject().AddComponent<retry>();
        Frames(3, KeyCode.RightArrow);
        Frames(3);
        Assert.Null(Engine.SceneAsked);
        Frames(1, KeyCode.E);
        Assert.Equal("SampleScene", Engine.SceneAsked);
    }
}
