/*
 * Checks three level behaviours by building objects with Make, sending trigger messages or
 * stepping frames, then asserting hit points, animator flags, audio, positions, enemy counts and
 * which objects are active. The monster test counts frames, so each of its checks depends on how
 * far the simulation has advanced.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void AttackTriggerDamagesOnlyThePlayer()
    {
        var player = Make<FPSPlayer>("Player", "Player");
        var body = player.gameObject.AddComponent<Collider>();
        var attack = Make<AiAttack>("Claw");
        attack.gameObject.SendMessage("OnTriggerEnter", body);
        // With hit still unset, entering the player's collider is expected to leave hit points at
        // 50.
        Assert.Equal(50, player.hitPoints);
        attack.hit = true;
        attack.gameObject.SendMessage("OnTriggerEnter", body);
        attack.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Rock"));
        // After hit is set, the player entry and the untagged Rock entry together leave 45, so
        // only the Player-tagged collider costs the 5 points.
        Assert.Equal(45, player.hitPoints);
    }

    [Fact]
    public void MonsterRoarsChasesAttacksAndDiesOnce()
    {
        var manager = Make<GameManager>("GameManager");
        manager.EnemiesTotal = 1;
        var player = new GameObject("Player");
        player.transform.position = new Vector3(10, 0, 0);
        var head = new GameObject("Head").transform;
        head.parent = player.transform;
        head.position = new Vector3(10, 2, 0);
        var monster = Make<BigMonster>("Monster");
        var agent = monster.gameObject.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 2;
        agent.speed = 5;
        var animator = monster.gameObject.AddComponent<Animator>();
        var audio = monster.gameObject.AddComponent<AudioSource>();
        monster.Scream = new AudioClip();
        monster.Target = player;
        // The first 140 frames cover the roar: the scream plays exactly once and the monster has
        // not yet moved from x = 0.
        Frames(140);
        Assert.True(animator.parameters["Roar"]);
        Assert.Same(monster.Scream, Assert.Single(audio.played));
        Assert.Equal(0, monster.transform.position.x);
        Frames(60);
        Assert.True(animator.parameters["Run"]);
        // At speed 5, the next 60 frames are expected to carry it to roughly x = 5.
        Assert.InRange(monster.transform.position.x, 4, 6);
        Frames(40);
        Assert.True(animator.parameters["Attack"]);
        Assert.False(animator.parameters["Run"]);
        var facing = monster.transform.rotation * new Vector3(0, 0, 1);
        // The monster must face the head, which is 2 units up and 10 − x ahead; for example,
        // stopping at x = 8 gives a slope of 2 / 2 = 1.
        Assert.Equal(2 / (10 - monster.transform.position.x), facing.y / facing.x, 3);
        // 99 hits leave the enemy count alone, the 100th kills the monster, and the 101st must not
        // count the death a second time.
        for (var i = 0; i < 99; i++) monster.GetHit();
        Assert.Equal(1, manager.EnemiesTotal);
        monster.GetHit();
        monster.GetHit();
        Assert.Equal(0, manager.EnemiesTotal);
        Assert.True(agent.isStopped && animator.parameters["Dead"]);
    }

    [Fact]
    public void ButtonShowsTheInteractButtonWhoseClickStopsTheFan()
    {
        var player = Make<Collider>("Player", "Player");
        var fan = Make<TweenRotation>("Fan");
        var push = Make<ButtonPush>("Button");
        push.Fan = fan.gameObject;
        push.FanTrigger = new GameObject("FanTrigger");
        var interact = Make<InteractBtn>("InteractBtn");
        var button = interact.gameObject.AddComponent<Button>();
        push.InteractBtn = interact.gameObject;
        interact.gameObject.SetActive(false);
        push.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(interact.gameObject.activeSelf);
        // Entering gives this button object to the interact button as its Door.
        Assert.Same(push.gameObject, interact.Door);
        push.gameObject.SendMessage("OnTriggerExit", player);
        Assert.False(interact.gameObject.activeSelf);
        push.gameObject.SendMessage("OnTriggerEnter", player);
        EngineHost.Step();
        button.onClick.Invoke();
        Assert.False(fan.enabled || push.FanTrigger.activeSelf);
    }
}
