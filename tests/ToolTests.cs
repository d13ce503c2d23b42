/*
 * Tests the helper utilities: child lookup by name, coordinate conversions through the main
 * camera, lazy singletons, and test_1, which adds one event per animation clip that later resets
 * the animator state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void ToFindChildNeedsExactlyOneActiveMatch()
    {
        GameObject canvas = new GameObject("Canvas");
        foreach (string name in new[] { "Title", "Twin", "Twin", "Hidden" })
        {
            // Each child carries a Text component; two share the name Twin, and Hidden is
            // deactivated below.
            new GameObject(name, typeof(Text)).transform.parent = canvas.transform;
        }
        canvas.transform.Find("Hidden").gameObject.SetActive(false);

        Text title = FindUITool.FindUIComponent<Text>(FindUITool.FindCanvas(), "Title");
        Assert.Same(canvas.transform.Find("Title").GetComponent<Text>(), title);
        Assert.Null(FindTool.ToFindChild(canvas, "Twin"));
        Assert.Null(FindTool.ToFindChild(canvas, "Hidden"));
        // Splitting on the marker gives one more piece than the number of matches, so this checks
        // that exactly two errors were logged, one for the duplicate name and one for the inactive
        // child.
        Assert.Equal(2, Output.Split("[error]").Length - 1);
    }

    [Fact]
    public void PosTransToolConvertsOnTheMainCamera()
    {
        // With the camera at z = -10, the world origin is 10 units in front of it, which is why
        // the screen and viewport results below carry z = 10.
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
        Assert.Equal("(0.5, 0.5, 0)", PosTransTool.ScreenToViewport(new Vector3(960, 540, 0)).ToString());
        Assert.Equal("(0, 0, 0)", PosTransTool.ScreenToWorld(new Vector3(960, 540, 0)).ToString());
        Assert.Equal("(960, 540, 10)", PosTransTool.WorldToScreen(Vector3.zero).ToString());
        Assert.Equal("(0.5, 0.5, 10)", PosTransTool.WorldToViewport(Vector3.zero).ToString());
        // The x value is 5 × 1920 / 1080 ≈ 8.89, the half-height scaled by the screen's aspect
        // ratio.
        Assert.Equal("(8.89, 5, 0)", PosTransTool.ViewportToWorld(new Vector3(1, 1, 0)).ToString());
        Assert.Equal("(1920, 1080, 0)", PosTransTool.ViewportToScreen(new Vector3(1, 1, 0)).ToString());
        RectTransform canvas = new GameObject("Canvas", typeof(RectTransform)).GetComponent<RectTransform>();
        // The screen corner (0, 0) maps to minus half of the 1920 × 1080 size, so UI positions are
        // measured from the canvas centre.
        Assert.Equal("(-960, -540)", PosTransTool.ScreenToUI(canvas, Vector3.zero).ToString());
    }

    [Fact]
    public void SingletonsMakeOneInstanceOnFirstUse()
    {
        Assert.Same(ResourcesTool.Instance, ResourcesTool.Instance);
        AudioController audio = AudioController.Instance;
        Assert.Same(audio, AudioController.Instance);
        // After the reset the old instance is gone, so the next access must create a new one.
        PlayerLoop.Reset();
        Assert.NotSame(audio, AudioController.Instance);
        // A component added by hand is expected to become the instance instead of a second copy.
        AudioController copy = new GameObject("Copy").AddComponent<AudioController>();
        Assert.Same(copy, AudioController.Instance);
    }

    [Fact]
    public void Test1AddsClipEventsThatSetTheStateBack()
    {
        GameObject model = new GameObject("Model", typeof(Animator));
        Animator animator = model.GetComponent<Animator>();
        AnimationClip[] clips = { new AnimationClip { name = "Walk" }, new AnimationClip { name = "Jump" }, new AnimationClip { name = "Run" } };
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = clips };
        model.AddComponent<test_1>();
        // One frame gives test_1 the chance to start and add one event to each clip, named after
        // the clip.
        PlayerLoop.Frame();
        Assert.Equal(new[] { "WalkEvent", "JumpEvent", "RunEvent" }, clips.Select(clip => clip.events.Single().functionName));

        // The loop presses Space at most 100 times, with two frames per press, until StateIndex
        // leaves 0.
        for (int frame = 0; frame < 100 && animator.GetInteger("StateIndex") == 0; frame++)
        {
            PlayerLoop.PressKey(KeyCode.Space);
            PlayerLoop.Frame();
            PlayerLoop.Frame();
        }
        Assert.InRange(animator.GetInteger("StateIndex"), 1, 3);
        // Calling the Run clip's event by name should set StateIndex back to 0 after the next
        // frame.
        model.SendMessage(clips[2].events[0].functionName);
        PlayerLoop.Frame();
        Assert.Equal(0, animator.GetInteger("StateIndex"));
    }
}
