// The host's part: sets up one scene from the scripts of both parts, as a scene file would, and
// runs its frames through the engine stand-in with the input a player gives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// Every new GameObject joins the scene in its constructor, so each object made here runs from the
// next Step unless EngineHost.Prefab takes it out.
T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// The axis value stays set after return, so a later call with the default zero is what stops the
// walking or the picking.
void Frames(int count, float horizontal = 0)
{
    EngineHost.axes["Horizontal"] = horizontal;
    for (var i = 0; i < count; i++) EngineHost.Step();
}
// EngineHost.Step clears click at the end of the frame, so each call is one left-button press that
// lasts exactly one frame.
void Click()
{
    EngineHost.click = true;
    EngineHost.Step();
}
// Step clears GUI.labels just before sending OnGUI, so this prints only what the last stepped
// frame drew.
void Labels() => Console.WriteLine("Labels: " + string.Join(" | ", GUI.labels.Select(l => l.text)));
Vector3 Facing(Component o) => o.transform.rotation * new Vector3(0, 0, 1);

Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
var player = Add<FPSPlayer>("Player");
player.gameObject.tag = "Player";
player.transform.position = new Vector3(5, 0, 0);
player.gameObject.AddComponent<LHplayer>();
player.gameObject.AddComponent<LHinventory>().inventory = new[] { new Inventory() };
// With no physics, this collider is passed to OnTriggerEnter by SendMessage to represent the
// player touching a trigger.
var body = player.gameObject.AddComponent<Collider>();
new GameObject("Head").transform.parent = player.transform;

var lockPrefab = Add<LHlock>("Lock");
var splatPrefab = Add<LHsplat>("Splat");
splatPrefab.gameObject.AddComponent<Renderer>();
// Kept out of the scene, the two prefabs run nothing; their clones, named "Lock(Clone)" and
// "Splat(Clone)", are what the Find calls below look up.
EngineHost.Prefab(lockPrefab.gameObject);
EngineHost.Prefab(splatPrefab.gameObject);
var door = Add<TweenRotation>("Door");
door.to = new Vector3(0, 90, 0);
door.enabled = false;
door.gameObject.AddComponent<AudioSource>();
var effect = Add<LHeffect>("Effect");
effect.effects = new[] { new LHeffects { effect = splatPrefab.transform, createAt = door.transform } };
var container = Add<LHcontainer>("Locked Door");
container.gameObject.AddComponent<AudioSource>();
container.lockobj = lockPrefab.transform;
container.Door = door.gameObject;
container.activateFunctions = new[] { new ActivateFunctions { reciever = effect.gameObject, functionName = "CreateEffect" } };
Add<LHmessage>("Message");

var manager = Add<GameManager>("GameManager");
manager.EnemiesTotal = 1;
var monster = Add<BigMonster>("BigMonster");
monster.transform.position = new Vector3(-20, 0, 0);
monster.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 2;
var animator = monster.gameObject.AddComponent<Animator>();
monster.gameObject.AddComponent<AudioSource>();
monster.Scream = new AudioClip { name = "Scream" };
monster.Target = player.gameObject;
var claw = monster.gameObject.AddComponent<AiAttack>();

var fan = Add<TweenRotation>("Fan");
fan.to = new Vector3(0, 360, 0);
fan.duration = 20;
var button = Add<Button>("InteractBtn");
button.gameObject.AddComponent<InteractBtn>();
button.gameObject.SetActive(false);
var fanButton = Add<ButtonPush>("FanButton");
fanButton.Fan = fan.gameObject;
fanButton.FanTrigger = new GameObject("FanTrigger");
fanButton.InteractBtn = button.gameObject;

EngineHost.Step();
Console.WriteLine($"The monster roars: Roar {animator.parameters["Roar"]}, {monster.GetComponent<AudioSource>().played[0].name} played");
Frames(25, 1);
Console.WriteLine($"Player walked to {player.transform.position}");
container.gameObject.SendMessage("OnTriggerEnter", body);
Frames(1);
Labels();
Click();
Console.WriteLine($"Lock started at {GameObject.Find("Lock(Clone)").transform.position}, player active {player.gameObject.activeSelf}");
// Each frame adds 1 × pickSpeed 1 × 0.02 s to the lock's pick, so 25 frames bring it to 0.5, the
// solution; the Click below then opens it.
Frames(25, 1);
Frames(1);
Click();
Console.WriteLine($"Lock opened: locked {container.locked}, player active {player.gameObject.activeSelf}");
Frames(1);
Labels();
Click();
Frames(10);
var splat = GameObject.Find("Splat(Clone)").transform;
Console.WriteLine($"Splat at {splat.position}, scale {splat.localScale}");
// 100 frames are 2 s; once the door tween has run its default 1 s it stands at 90° about y, which
// turns forward (0,0,1) to (1,0,0).
Frames(100);
Console.WriteLine($"Door opened: faces {Facing(door)}, sound playing {door.GetComponent<AudioSource>().isPlaying}");

while (!animator.parameters.GetValueOrDefault("Attack")) Frames(1);
Console.WriteLine($"The monster reached {monster.transform.position} at {Time.time:F2} s and attacks");
claw.gameObject.SendMessage("OnTriggerEnter", body);
Console.WriteLine($"Player hit points: {player.hitPoints}");
for (var i = 0; i < 100; i++) monster.GetHit();
Console.WriteLine($"The monster died: Dead {animator.parameters["Dead"]}, EnemiesTotal {manager.EnemiesTotal}");

fanButton.gameObject.SendMessage("OnTriggerEnter", body);
// InteractBtn adds its click listener in Start, which runs only on a frame where the button's
// object is active, so this frame must come before the Invoke below.
Frames(1);
Console.WriteLine($"Fan faces {Facing(fan)}");
button.onClick.Invoke();
Frames(50);
Console.WriteLine($"Fan stopped: tween on {fan.enabled}, still faces {Facing(fan)}");
