// Does the host's part, as a scene would: builds the objects in code, runs the frame loop and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// A noun whose chain of verbs runs wait, approach, face, ascend, orbit, return, teleport, spawn.
var noun = new GameObject("noun");
// The lamp sits 6 units along x; its transform is the target of both face and orbit below.
var lamp = new GameObject("lamp");
lamp.transform.position = new Vector3(6, 0, 0);
// Tagged so each printed line can count sparks by tag; this object is itself counted, so the count
// is at least 1.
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
// Ball and goal each carry the default 1 by 1 by 1 box, so Host sends trigger messages once their
// centres are less than 1 apart on every axis; with the goal at z 10, that is once the ball passes
// z 9.
ball.AddComponent<Collider>();
var roll = ball.AddComponent<toApproach>();
roll.speed = 4;
roll.targetPos = new Vector3(0, 0, 10);
// roll is not set active here; spawn lists it among its triggered verbs, which ties the ball to
// the noun's chain.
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
// doing starts null so the first frame always prints, even when no verb is active and the joined
// string is empty.
string doing = null, scene = SceneManager.GetActiveScene().name;
// Time.time is simulated at 0.02 s a frame, so the 60 s cap is 3000 frames; reaching level2 ends
// the loop sooner.
while (scene != "level2" && Time.time < 60)
{
    Host.Step();
    string now = string.Join(" ", chain.Where(v => v.isActive).Select(v => v.GetType().Name));
    // Prints only when the set of active verbs changes; the assignment inside the string updates
    // doing for the next frame.
    if (now != doing) Console.WriteLine($"{Time.time,6:0.00}s noun at {noun.transform.position}, ball at {ball.transform.position}, {GameObject.FindGameObjectsWithTag("spark").Length} sparks, active: {doing = now}");
    // A load requested during a Step takes effect at its end and drops every object not kept, so
    // the new name shows right after that Step.
    if (SceneManager.GetActiveScene().name != scene) Console.WriteLine($"{Time.time,6:0.00}s scene \"{scene = SceneManager.GetActiveScene().name}\" loaded");
}

// The game: the controller with its HUD and the secret companion outlive scene loads; the rest is the main scene.
Host.Reset("main");
var game = new GameObject("game");
game.AddComponent<DontDestroy>();
var hud = game.AddComponent<Text>();
game.AddComponent<PlayerController>().scoreText = hud;
game.AddComponent<GameController>().tmpScore = hud;
var ding = new GameObject("ding") { tag = "ding" }.AddComponent<AudioSource>();
ding.gameObject.AddComponent<DingPlayer>();
var task = new GameObject("task") { tag = "RPGTalkTask" }.AddComponent<RPGTalk>();
new GameObject("task2") { tag = "RPGTalkTask" }.AddComponent<RPGTalk>();
var secret = new GameObject("secret") { tag = "RPGSecretComp" }.AddComponent<RPGTalk>();
secret.gameObject.AddComponent<DontDestroy>();
var homeTalk = new GameObject("homeTalk") { tag = "RPGGoHome" }.AddComponent<RPGTalk>();
homeTalk.gameObject.AddComponent<goHome>();
new GameObject("camera").AddComponent<scr_camera>().rotate_amount = 1;
new GameObject("alternate").AddComponent<GoAlternate>();

scene = SceneManager.GetActiveScene().name;
void Play(string what, float seconds)
{
    Console.WriteLine($"{Time.time,7:0.00}s {what}");
    // Frames come from truncating seconds over 0.02, so 1 s gives 50 frames and 200 s gives 10000.
    for (int i = (int)(seconds / Host.FrameTime); i > 0; i--)
    {
        // Checked before each frame and then stopped, so a ding prints once, stamped with the time
        // before the next frame; a ding raised by a MakeChoice call shows on the first pass of the
        // following Play.
        if (ding.isPlaying) Console.WriteLine($"{Time.time,7:0.00}s ding");
        ding.Stop();
        Host.Step();
        if (SceneManager.GetActiveScene().name != scene) Console.WriteLine($"{Time.time,7:0.00}s scene \"{scene = SceneManager.GetActiveScene().name}\" loaded");
    }
    Console.WriteLine($"{Time.time,7:0.00}s score {hud.text}, family {GameController.family}, at home {GameController.isHome}");
}
Play("start", 1);
task.MakeChoice("1", 1);
Play("a task talk makes a choice", 1);
secret.MakeChoice("4", 1);
Play("the secret talk makes choice 1 of question 4, then minutes pass", 200);
homeTalk.isPlaying = true;
Play("the go-home talk plays", 6);
// Created partway through: AddComponent runs Awake at once, and Start follows on the next
// Host.Step.
var outsideTalk = new GameObject("outsideTalk") { tag = "RPGGoOutside" }.AddComponent<RPGTalk>();
outsideTalk.gameObject.AddComponent<goOutside>();
Play("minutes pass at home", 200);
outsideTalk.isPlaying = true;
Play("the go-outside talk plays, then minutes pass", 200);
secret.MakeChoice("4", 0);
Play("the secret talk makes choice 0 of question 4", 1);

// The input validators, fed key by key as the input field does: text and caret kept as they come back.
foreach ((TMPro.TMP_InputValidator validator, string keys) in new (TMPro.TMP_InputValidator, string)[] { (new TMPro.TMP_DigitValidator(), "4a2"), (new TMPro.TMP_PhoneNumberValidator(), "555x1234567") })
{
    string text = "";
    int pos = 0;
    // The character Validate returns is not used; only text and pos, passed by ref, carry from key
    // to key.
    foreach (char key in keys) validator.Validate(ref text, ref pos, key);
    Console.WriteLine($"{validator.GetType().Name} typed \"{keys}\": \"{text}\", caret at {pos}");
}
