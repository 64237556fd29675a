// Does the host's part, as a scene would: builds the objects in code, runs the frame loop and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Host.Reset();

// A noun whose chain of verbs runs wait, approach, face, ascend, orbit, return, teleport, spawn.
var noun = new GameObject("noun");
var lamp = new GameObject("lamp");
lamp.transform.position = new Vector3(6, 0, 0);
var spark = new GameObject("spark") { tag = "spark" };
var wait = noun.AddComponent<toWait>();
var approach = noun.AddComponent<toApproach>();
var face = noun.AddComponent<toFace>();
var ascend = noun.AddComponent<toAscend>();
var orbit = noun.AddComponent<toOrbit>();
var back = noun.AddComponent<toReturn>();
var teleport = noun.AddComponent<toTeleport>();
var spawn = noun.AddComponent<toSpawn>();
wait.duration = 1;
wait.nextVerbs = new Verb[] { approach };
approach.speed = 2;
approach.targetPos = new Vector3(2, 0, 0);
approach.nextVerbs = new Verb[] { face };
face.target = lamp.transform;
face.speed = 2;
face.nextVerbs = new Verb[] { ascend };
ascend.rate = 2;
ascend.maxHeight = 2;
ascend.triggeredVerbs = new Verb[] { orbit };
orbit.target = lamp.transform;
orbit.speed = 90;
orbit.duration = 2;
orbit.triggeredVerbs = new Verb[] { back };
back.nextVerbs = new Verb[] { teleport };
teleport.targetPos = new Vector3(0, 0, -3);
teleport.twoWayTeleporting = true;
teleport.triggeredVerbs = new Verb[] { spawn };
spawn.theCreated = spark;
spawn.spawnPoint = new Vector3(0, 5, 0);

// Two objects that meet: the ball rolls into the goal, whose toTouch loads the next level.
var ball = new GameObject("ball");
ball.AddComponent<Collider>();
var roll = ball.AddComponent<toApproach>();
roll.speed = 4;
roll.targetPos = new Vector3(0, 0, 10);
spawn.triggeredVerbs = new Verb[] { roll };
var goal = new GameObject("goal");
goal.transform.position = new Vector3(0, 0, 10);
goal.AddComponent<Collider>();
var touch = goal.AddComponent<toTouch>();
var load = goal.AddComponent<toLoad>();
touch.isActive = true;
touch.triggeredVerbs = new Verb[] { load };
load.nextScene = "level2";

Verb[] chain = { wait, approach, face, ascend, orbit, back, teleport, spawn, roll, touch, load };
string doing = null, scene = SceneManager.GetActiveScene().name;
while (scene != "level2" && Time.time < 60)
{
    Host.Step();
    string now = string.Join(" ", chain.Where(v => v.isActive).Select(v => v.GetType().Name));
    if (now != doing) Console.WriteLine($"{Time.time,6:0.00}s noun at {noun.transform.position}, ball at {ball.transform.position}, {GameObject.FindGameObjectsWithTag("spark").Length} sparks, active: {doing = now}");
    if (SceneManager.GetActiveScene().name != scene) Console.WriteLine($"{Time.time,6:0.00}s scene \"{scene = SceneManager.GetActiveScene().name}\" loaded");
}
