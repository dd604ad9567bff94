/*
 * Tests the kit's smaller scripts one at a time, each on an object of its own made through the
 * Scene base. They step EngineHost frames, mostly 0.02 s each, and compare positions, rotations,
 * scales, a material's alpha and the drawn labels against hand-worked values.
 */
using UnityEngine;
using Xunit;

public class KitTests : Scene
{
    static readonly Vector3 forward = new Vector3(0, 0, 1);

    [Fact]
    public void PlayerWalksAlongLocalMinusXWhileHorizontalIsPositive()
    {
        var player = Make<LHplayer>("Player");
        player.transform.LookAt(new Vector3(1, 0, 0));
        EngineHost.axes["Horizontal"] = 1;
        // Facing +x is a 90° turn about y, which carries local -x to world (0,0,1); one 0.1 s step
        // must move the player that full unit.
        EngineHost.Step(0.1f);
        Near(forward, player.transform.position);
    }

    [Fact]
    public void LookAtFacesItsTargetEveryFrame()
    {
        var looker = Make<LHlookAt>("Looker");
        looker.lookAtObject = new GameObject("Target").transform;
        looker.lookAtObject.position = new Vector3(0, 0, 4);
        EngineHost.Step();
        Near(forward, looker.transform.rotation * forward);
        looker.lookAtObject.position = new Vector3(3, 4, 0);
        EngineHost.Step();
        // (3,4,0) has length 5, so facing it means forward (0.6,0.8,0), from a pitch of -asin 0.8
        // and a yaw of 90°.
        Near(new Vector3(0.6f, 0.8f, 0), looker.transform.rotation * forward);
    }

    [Fact]
    public void EnlargeAddsATenthToEachScaleAxis()
    {
        var enlarge = Make<LHenlarge>("Enlarge");
        enlarge.transform.localScale = new Vector3(1, 2, 3);
        enlarge.gameObject.SendMessage("Enlarge");
        Near(new Vector3(1.1f, 2.1f, 3.1f), enlarge.transform.localScale);
    }

    [Fact]
    public void DestroyObjectRemovesItsTargetAfterTheDelayOrItselfWithNone()
    {
        var target = new GameObject("Target");
        var destroyer = Make<LHdestroyObject>("Destroyer");
        destroyer.destroyTarget = target.transform;
        destroyer.delay = 0.5f;
        destroyer.DestroyObject();
        Frames(20);
        Assert.True(target);
        // 20 frames are 0.4 s, short of the 0.5 s delay; 6 more reach 0.52 s, and the target is
        // gone.
        Frames(6);
        Assert.False(target);
        destroyer.DestroyObject();
        Frames(26);
        Assert.False(destroyer);
    }

    [Fact]
    public void SplatGrowsThenFadesAndDrifts()
    {
        var splat = Make<LHsplat>("Splat");
        var renderer = splat.gameObject.AddComponent<Renderer>();
        splat.moveSpeed = new Vector3(0, 1, 0);
        foreach (var scale in new[] { 1.2f, 1.32f, 1.386f })
        {
            EngineHost.Step();
            Assert.Equal(scale, splat.transform.localScale.x, 3);
        }
        Frames(2);
        // After five 0.02 s frames, one 0.5 s step is expected to leave alpha at 0.5 and the splat
        // 0.5 up along moveSpeed.
        EngineHost.Step(0.5f);
        Assert.Equal(0.5f, renderer.material.color.a, 3);
        Near(new Vector3(0, 0.5f, 0), splat.transform.position);
    }

    [Fact]
    public void EffectSpawnsAtItsPointOrTheMainCameraAndRemovesAll()
    {
        Make<Camera>("Camera", "MainCamera").transform.position = new Vector3(0, 0, -10);
        var spot = new GameObject("Spot").transform;
        spot.position = new Vector3(5, 0, 0);
        var effect = Make<LHeffect>("Effect");
        effect.effects = new[]
        {
            new LHeffects { effect = new GameObject("AtSpot").transform, createAt = spot, removeAfter = 1 },
            new LHeffects { effect = new GameObject("AtCamera").transform, removeAfter = 0.5f },
        };
        EngineHost.Step();
        effect.gameObject.SendMessage("CreateEffect");
        Near(spot.position, GameObject.Find("AtSpot(Clone)").transform.position);
        Near(new Vector3(0, 0, -10), GameObject.Find("AtCamera(Clone)").transform.position);
        // 30 frames are 0.6 s, past the camera effect's 0.5; 25 more make 1.1 s, past the spot
        // effect's 1.
        Frames(30);
        Assert.Null(GameObject.Find("AtCamera(Clone)"));
        Frames(25);
        Assert.Null(GameObject.Find("AtSpot(Clone)"));
        Assert.True(effect);
        Frames(50);
        Assert.False(effect);
    }

    [Fact]
    public void MessageDrawsItsHintAlongTheBottom()
    {
        Make<LHmessage>("Message");
        EngineHost.Step();
        var (rect, text) = Assert.Single(GUI.labels);
        // Screen is 800 by 600 here, so a strip 40 high along the bottom starts at y 560.
        Assert.Equal((0f, 560f, 800f, 40f), (rect.x, rect.y, rect.width, rect.height));
        Assert.StartsWith("Press A/D to move", text);
    }
}
