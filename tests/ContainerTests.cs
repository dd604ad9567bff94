/*
 * Tests a locked container driven through the engine host. For each test, xUnit builds a fresh
 * fixture whose constructor wires up the player collider, a disabled door tween, an inactive hero
 * object, a lock prefab kept out of the scene, and a receiver whose Enlarge serves as both the
 * activate and the fail function. One Step at the end of the constructor runs every Start. Each
 * test then sends trigger messages, presses clicks or touches for whole frames, and reads the
 * labels, the receiver's scale, the active flags and the destroyed state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A locked door whose lock prefab wants lockpicks; the player carries one.
public class ContainerTests : Scene
{
    readonly Collider player = Make<Collider>("Player", "Player");
    readonly TweenRotation door = Make<TweenRotation>("Door");
    readonly GameObject hero = new GameObject("Hero");
    /// <summary>
    /// LHenlarge adds 0.1 to each scale axis per call, so a scale x of 1.1 shows that exactly one
    /// activate or fail function ran.
    /// </summary>
    readonly Transform receiver = new GameObject("Receiver").transform;
    readonly LHcontainer container = Make<LHcontainer>("Container");

    public ContainerTests()
    {
        player.transform.position = new Vector3(3, 0, 0);
        player.gameObject.AddComponent<LHinventory>().inventory = new[] { new Inventory() };
        door.enabled = false;
        door.gameObject.AddComponent<AudioSource>();
        hero.SetActive(false);
        receiver.gameObject.AddComponent<LHenlarge>();
        container.gameObject.AddComponent<AudioSource>();
        container.Door = door.gameObject;
        container.heroStuff = new[] { hero };
        container.lockobj = Make<LHlock>("Lock").transform;
        // Out of the scene, the prefab never runs; only a clone made on a click is found as
        // "Lock(Clone)".
        EngineHost.Prefab(container.lockobj.gameObject);
        container.activateFunctions = new[] { new ActivateFunctions { reciever = receiver.gameObject, functionName = "Enlarge" } };
        container.failFunctions = new[] { new FailFunctions { reciever = receiver.gameObject, functionName = "Enlarge" } };
        EngineHost.Step();
    }

    void Trigger(string message, Collider other) => container.gameObject.SendMessage(message, other);

    /// <summary>
    /// Steps a frame first because Step clears GUI.labels before OnGUI draws.
    /// </summary>
    static string Labels()
    {
        EngineHost.Step();
        return string.Join("|", GUI.labels.Select(l => l.text));
    }

    static void Touch(TouchPhase phase, int frames)
    {
        EngineHost.touches.Clear();
        EngineHost.touches.Add(new Touch { phase = phase });
        Frames(frames);
    }

    [Fact]
    public void UnlockedClickOpensTheDoorAfterASecond()
    {
        container.locked = false;
        Trigger("OnTriggerEnter", player);
        Click();
        Assert.True(hero.activeSelf);
        Click();
        Assert.Equal(1.1f, receiver.localScale.x, 3);
        // Counting the click frame, 46 frames are 0.92 s and the door is still off; 10 more reach
        // 1.12 s, and by then it is on.
        Frames(45);
        Assert.False(door.enabled);
        Frames(10);
        Assert.True(door.enabled && door.GetComponent<AudioSource>().isPlaying);
        Assert.False(container);
    }

    [Fact]
    public void SolvedLockUnlocksAndTheNextClickOpens()
    {
        hero.SetActive(true);
        Trigger("OnTriggerEnter", player);
        Click();
        var made = GameObject.Find("Lock(Clone)").GetComponent<LHlock>();
        // The clone sits at the player's x of 3, not at the container, which stays at the origin.
        Assert.Equal(3, made.transform.position.x);
        Assert.Same(container.transform, made.lockParent);
        Assert.Same(player.gameObject, made.activator);
        Assert.False(hero.activeSelf || player.gameObject.activeSelf || container.enabled);
        EngineHost.axes["Horizontal"] = 1;
        // The clone starts on this frame, and its Update adds 1 × pickSpeed 1 × 0.5 s, bringing
        // pick to the solution 0.5; the click below then tries with a distance of 0.
        EngineHost.Step(0.5f);
        EngineHost.axes["Horizontal"] = 0;
        Click();
        Assert.False(container.locked || made);
        Assert.True(player.gameObject.activeSelf && container.enabled);
        Click();
        Frames(55);
        Assert.False(container);
    }

    [Fact]
    public void FailedLockRunsTheFailFunctionsAndStaysLocked()
    {
        Trigger("OnTriggerEnter", player);
        Click();
        // The pick never moved, so the try misses by 0.5, more than the tolerance 0.1, and Finish
        // runs the fail functions instead of unlocking.
        Click();
        Assert.True(container.locked && player.gameObject.activeSelf && container.enabled && container.activatorDetected);
        Assert.Equal(1.1f, receiver.localScale.x, 3);
    }

    [Fact]
    public void RefusesWithoutTheToolOrWithoutALock()
    {
        container.soundLocked = new AudioClip();
        player.GetComponent<LHinventory>().inventory[0].tool = "key";
        Trigger("OnTriggerEnter", player);
        Assert.Contains("You don't have any lockpicks", Printed(Click));
        Assert.True(container.activatorDetected);
        Assert.Null(GameObject.Find("Lock(Clone)"));
        container.lockobj = null;
        Assert.Contains("This container can't be unlocked", Printed(Click));
        Assert.Equal(new[] { container.soundLocked, container.soundLocked }, container.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void ASlotOfOneCountsAnotherToolDoesNotAndNoToolNeedsNone()
    {
        var inventory = player.GetComponent<LHinventory>().inventory = new[] { new Inventory { tool = "key" }, new Inventory() };
        Assert.True(container.CheckRequiredTool());
        // The first slot holds "key", so the default second slot is the match, and its index, 1,
        // lands in the static LHlock.requiredToolIndex.
        Assert.Equal(1, LHlock.requiredToolIndex);
        inventory[1].tool = "key";
        Assert.False(container.CheckRequiredTool());
        container.requiredTool = string.Empty;
        Assert.True(container.CheckRequiredTool());
    }

    [Fact]
    public void PromptsForLockedWithAndWithoutTheToolAndUnlocked()
    {
        Trigger("OnTriggerEnter", player);
        Assert.Equal("Locked Door|Press Fire1 to unlock", Labels());
        player.GetComponent<LHinventory>().inventory[0].tool = "key";
        Assert.Equal("Locked Door|You don't have lockpicks", Labels());
        container.locked = false;
        Assert.Equal("Open Door|Press Fire1 to open", Labels());
    }

    [Fact]
    public void RangeFollowsTheActivatorsTagAndATapUnderAThirdOfASecondActivates()
    {
        container.locked = false;
        Trigger("OnTriggerEnter", Make<Collider>("Rock"));
        Assert.False(container.activatorDetected);
        Trigger("OnTriggerEnter", player);
        Touch(TouchPhase.Began, 1);
        // This touch lasts 22 frames, or 0.44 s, past a third of a second, so it must not
        // activate; the Began and Ended pair below lasts 2 frames, or 0.04 s.
        Touch(TouchPhase.Stationary, 20);
        Touch(TouchPhase.Ended, 1);
        Assert.False(hero.activeSelf);
        Touch(TouchPhase.Began, 1);
        Touch(TouchPhase.Ended, 1);
        Assert.True(hero.activeSelf);
        Trigger("OnTriggerExit", player);
        Assert.False(container.activatorDetected);
    }

    [Fact]
    public void AnimateContainerPlaysTheActivateAnimation()
    {
        var animation = container.gameObject.AddComponent<Animation>();
        container.AnimateContainer();
        Assert.Equal("Take 001", animation.clip);
    }
}
