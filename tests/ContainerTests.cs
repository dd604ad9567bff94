using System.Linq;
using UnityEngine;
using Xunit;

public class ContainerTests : Scene
{
    readonly GameObject player;
    readonly GameObject door;
    readonly GameObject hero;
    readonly LHenlarge receiver;
    readonly LHcontainer container;
    readonly Collider playerCollider;

    // A locked door whose lock prefab wants lockpicks; the player carries one.
    public ContainerTests()
    {
        playerCollider = Make<Collider>("Player", "Player");
        player = playerCollider.gameObject;
        door = new GameObject("Door");
        hero = new GameObject("Hero");
        player.transform.position = new Vector3(3, 0, 0);
        player.AddComponent<LHinventory>().inventory = new[] { new Inventory() };
        door.AddComponent<TweenRotation>().enabled = false;
        door.AddComponent<AudioSource>();
        hero.SetActive(false);
        receiver = Make<LHenlarge>("Receiver");
        var lockPrefab = Make<LHlock>("Lock");
        EngineHost.Prefab(lockPrefab.gameObject);
        container = Make<LHcontainer>("Container");
        container.gameObject.AddComponent<AudioSource>();
        container.Door = door;
        container.heroStuff = new[] { hero };
        container.lockobj = lockPrefab.transform;
        container.activateFunctions = new[] { new ActivateFunctions { reciever = receiver.gameObject, functionName = "Enlarge" } };
        container.failFunctions = new[] { new FailFunctions { reciever = receiver.gameObject, functionName = "Enlarge" } };
    }

    void Enter()
    {
        EngineHost.Step();
        container.gameObject.SendMessage("OnTriggerEnter", playerCollider);
    }

    void Touch(TouchPhase phase, int frames)
    {
        EngineHost.touches.Clear();
        EngineHost.touches.Add(new Touch { phase = phase });
        Frames(frames);
    }

    [Fact]
    public void UnlockedClickOpensTheDoorAfterASecond()
    {
        container.locked = false;
        Enter();
        Click();
        Assert.True(hero.activeSelf);
        Assert.Equal(1.1f, receiver.transform.localScale.x, 3);
        Frames(45);
        Assert.False(door.GetComponent<TweenRotation>().enabled);
        Frames(10);
        Assert.True(door.GetComponent<TweenRotation>().enabled);
        Assert.True(door.GetComponent<AudioSource>().isPlaying);
        Assert.False(container);
    }

    [Fact]
    public void SolvedLockUnlocksAndTheNextClickOpens()
    {
        hero.SetActive(true);
        Enter();
        Click();
        var made = GameObject.Find("Lock(Clone)").GetComponent<LHlock>();
        Assert.Equal(3, made.transform.position.x);
        Assert.Same(container.transform, made.lockParent);
        Assert.Same(player, made.activator);
        Assert.False(hero.activeSelf || player.activeSelf || container.enabled);
        EngineHost.axes["Horizontal"] = 1;
        EngineHost.Step(0.5f);
        EngineHost.axes["Horizontal"] = 0;
        Click();
        Assert.False(container.locked);
        Assert.True(player.activeSelf && container.enabled);
        Assert.False(made);
        Click();
        Frames(55);
        Assert.False(container);
    }

    [Fact]
    public void FailedLockRunsTheFailFunctionsAndStaysLocked()
    {
        Enter();
        Click();
        Click();
        Assert.True(container.locked);
        Assert.Equal(1.1f, receiver.transform.localScale.x, 3);
        Assert.True(player.activeSelf && container.enabled && container.activatorDetected);
    }

    [Fact]
    public void RefusesWithoutTheToolOrWithoutALock()
    {
        container.soundLocked = new AudioClip();
        player.GetComponent<LHinventory>().inventory[0].tool = "key";
        Enter();
        Assert.Contains("You don't have any lockpicks", Printed(Click));
        Assert.True(container.activatorDetected);
        Assert.Null(GameObject.Find("Lock(Clone)"));
        container.lockobj = null;
        Assert.Contains("This container can't be unlocked", Printed(Click));
        Assert.Equal(new[] { container.soundLocked, container.soundLocked }, container.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void ToolRule()
    {
        var inventory = player.GetComponent<LHinventory>().inventory = new[] { new Inventory { tool = "key" }, new Inventory() };
        EngineHost.Step();
        Assert.True(container.CheckRequiredTool());
        Assert.Equal(1, LHlock.requiredToolIndex);
        inventory[1].tool = "key";
        Assert.False(container.CheckRequiredTool());
        container.requiredTool = string.Empty;
        Assert.True(container.CheckRequiredTool());
    }

    [Fact]
    public void PromptsForLockedWithAndWithoutTheToolAndUnlocked()
    {
        Enter();
        EngineHost.Step();
        Assert.Equal(new[] { "Locked Door", "Press Fire1 to unlock" }, GUI.labels.Select(l => l.text));
        player.GetComponent<LHinventory>().inventory[0].tool = "key";
        EngineHost.Step();
        Assert.Equal(new[] { "Locked Door", "You don't have lockpicks" }, GUI.labels.Select(l => l.text));
        container.locked = false;
        EngineHost.Step();
        Assert.Equal(new[] { "Open Door", "Press Fire1 to open" }, GUI.labels.Select(l => l.text));
    }

    [Fact]
    public void RangeFollowsTheActivatorsTag()
    {
        EngineHost.Step();
        container.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Rock"));
        Assert.False(container.activatorDetected);
        container.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(container.activatorDetected);
        container.gameObject.SendMessage("OnTriggerExit", playerCollider);
        Assert.False(container.activatorDetected);
    }

    [Fact]
    public void TapUnderAThirdOfASecondActivatesALongerPressDoesNot()
    {
        container.locked = false;
        Enter();
        Touch(TouchPhase.Began, 1);
        Touch(TouchPhase.Stationary, 20);
        Touch(TouchPhase.Ended, 1);
        Assert.False(hero.activeSelf);
        Touch(TouchPhase.Began, 1);
        Touch(TouchPhase.Ended, 1);
        Assert.True(hero.activeSelf);
    }

    [Fact]
    public void AnimateContainerPlaysTheActivateAnimation()
    {
        var animation = container.gameObject.AddComponent<Animation>();
        container.AnimateContainer();
        Assert.Equal("Take 001", animation.clip);
    }
}
