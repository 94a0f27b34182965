// The start: does the host's part as Unity would for one scene. It creates the objects, attaches
// the real scripts, plays frames with keys held, reports where objects meet, and prints what the
// scripts did.
using System;
using System.Linq;
using UnityEngine;

GameObject Body(string tag, float x, float y, float z)
{
    var body = new GameObject { tag = tag };
    body.transform.position = new Vector3(x, y, z);
    body.AddComponent<Rigidbody>();
    body.AddComponent<Collider>();
    return body;
}

void Frames(int count, params KeyCode[] keys)
{
    for (int i = 0; i < count; i++) Engine.Frame(keys);
}

Vector3 Velocity(GameObject body) => body.GetComponent<Rigidbody>().velocity;

// The prefab itself carries an enemy component and stays live in the scene at y -100, so one is
// subtracted from the count.
int Enemies() => UnityEngine.Object.FindObjectsOfType<enemy>().Length - 1;

Engine.NewScene();
var player = Body("Player", 0, 0, 0);
player.AddComponent<Playercon>();
var music = player.AddComponent<midia>();
// Two sources are set, since the J9 lines read both index 0 and index 1.
music.audiosource = new[] { player.AddComponent<AudioSource>(), player.AddComponent<AudioSource>() };
var boss = Body("boss", 6, 0, 4);
boss.AddComponent<BossMove>();
var camera = new GameObject().AddComponent<CameraController>();
camera.player = player;
camera.transform.position = new Vector3(0, 0, -10);
var spawner = Body("spawner", -5, 0, 0);
var prefab = Body("enemy", 0, -100, 0);
prefab.AddComponent<enemy>().enemy_spawn = spawner;
spawner.AddComponent<EnemySpawner>().enemy_prefab = prefab;
var side = Body("Player", 100, 0, 0);
side.AddComponent<PlayerController>();
var box = new GameObject { layer = 1 };
box.transform.position = new Vector3(102, 0, 0);
box.AddComponent<Collider2D>();
var exit = Body("exit", 0, 0, 50);
exit.AddComponent<midia2>();

// 100 frames of 0.02 s are 2 seconds of play.
Frames(100);
Console.WriteLine($"J5 boss from (6.00, 0.00, 4.00) to {boss.transform.position}, chasing the player at {player.transform.position}");
Console.WriteLine($"J6 camera following the player: {camera.transform.position}");
Engine.Touch(boss, Body("enemys_destroy", 6, 0, 4));
Console.WriteLine($"J5 boss touched enemys_destroy; bosses left: {UnityEngine.Object.FindObjectsOfType<BossMove>().Length}");
Body("wall", 0, 3, -1);
Frames(100);
Console.WriteLine($"J6 camera blocked by a wall, height target 2: {camera.transform.position}");

Console.WriteLine($"J7 enemies before the player enters the spawner: {Enemies()}");
// The player's scripts receive the spawner's Collider and the spawner's script receives the
// player's; Body gave both.
Engine.Touch(player, spawner);
// Each pass of 50 frames of 0.02 s is one second.
for (int second = 1; second <= 5; second++)
{
    Frames(50);
    Console.WriteLine($"J7 {second} s after entering: {Enemies()} enemies");
}
// Last picks the newest enemy, because each new GameObject is appended to the scene list and
// FindObjectsOfType keeps that order.
Engine.Touch(player, UnityEngine.Object.FindObjectsOfType<enemy>().Last().gameObject);
Frames(300);
Console.WriteLine($"J8 player touched an enemy: spawners left {UnityEngine.Object.FindObjectsOfType<EnemySpawner>().Length}, enemies still {Enemies()}");

// A fresh area body is made for each entry. The order both re-enters the area already entered and
// switches back.
foreach (var area in new[] { "start", "stair", "stair", "start", "start", "stair", "start" })
{
    Engine.Touch(player, Body(area, 0, 0, 0));
    Console.WriteLine($"J9 entered {area}: track 0 playing {music.audiosource[0].isPlaying}, track 1 playing {music.audiosource[1].isPlaying}");
}

Frames(1, KeyCode.E);
Console.WriteLine($"J4 E: the layer-1 body 2 units right of the side-view player is now at {box.transform.position}");
Frames(20, KeyCode.RightArrow);
Console.WriteLine($"J1 Right for 20 frames: velocity {Velocity(player)}, position {player.transform.position}");
Console.WriteLine($"J3 Right for 20 frames: velocity {Velocity(side)}, localScale {side.transform.localScale}");
Frames(20, KeyCode.RightArrow, KeyCode.LeftShift);
Console.WriteLine($"J1 with LeftShift: velocity {Velocity(player)}");
Frames(20, KeyCode.RightArrow, KeyCode.LeftArrow);
Console.WriteLine($"J3 both arrows, left wins: velocity {Velocity(side)}, localScale {side.transform.localScale}");
Frames(1, KeyCode.Space);
Console.WriteLine($"J1 Space jumps: velocity {Velocity(player)}");
Frames(1, KeyCode.UpArrow);
Console.WriteLine($"J3 UpArrow jumps: velocity {Velocity(side)}");
// Both players are put just below -30 and get one frame to be placed back.
player.transform.position = new Vector3(3, -31, 3);
side.transform.position = new Vector3(3, -31, 0);
Frames(1);
Console.WriteLine($"J1 fell below -30, put back near {player.transform.position}; J3 put back near {side.transform.position}");
Console.WriteLine("J3 the side-view player meets a 2D trigger and logs:");
// The box has only a Collider2D, so only OnTriggerEnter2D reaches the side-view player's scripts,
// and the box has no scripts for the reverse contact.
Engine.Touch(side, box);

Engine.Touch(player, Body("gassi", 0, 0, 0));
Engine.Touch(player, Body("goal", 0, 0, 0));
Console.WriteLine($"J2 scene asked after gassi, then goal: {Engine.SceneAsked}");

Frames(1, KeyCode.RightArrow);
new GameObject().AddComponent<retry>();
Frames(10, KeyCode.RightArrow);
Frames(10);
Console.WriteLine($"J11 clear screen, an arrow still held from play, then no key: scene asked still {Engine.SceneAsked}");
Frames(1, KeyCode.Space);
Console.WriteLine($"J11 a key pressed: scene asked {Engine.SceneAsked}");
// The order of the pair only decides which side is handled first; the exit's midia2 receives the
// player's collider.
Engine.Touch(exit, player);
Console.WriteLine($"J10 quit asked: {Engine.QuitAsked}");
