/*
 * Drives the whole game through Host, which builds the scene and runs frames from a scripted input
 * string, then reads back the queued directions. Covers startup, tap input by side of the screen,
 * one swipe per touch, and the SInputInfo queue itself. Setting EventSystem.current._pointerOver
 * to an object makes the pointer count as over UI, and input given there is not queued.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StartAndInputTests : GameTest
{
    [Fact]
    public void Start_InitialisesEverySystem_ThenUpdatesThemEachFrame()
    {
        StartGame();
        Assert.Equal(EGameState.Playing, Mono_Singleton<GL_Game>._instance.GameState);
        // After the first frame, the systems are set up: the state is Playing, the gold box has
        // its open time, and touch mode shows TouchTip but not SlideTip.
        Assert.Equal(120f, Boxes.GetBoxData(EItemQuality.Gold)._openTime);
        Assert.NotNull(GameObject.Find(UI_Path.Win_Start));
        Assert.NotNull(GameObject.Find("TouchTip"));
        Assert.Null(GameObject.Find("SlideTip"));

        Host.Frame("tap 100");
        // Two frames have run, and the offset reads 2/60, which is 1/60 per frame.
        Assert.Equal(2 / 60f, Mono_Singleton<Dz_Scene_Ocean>._instance._waveOffset, 5);
        Assert.Equal(new[] { EDirection.Left }, Host.Queued());
    }

    [Fact]
    public void TouchMode_TapQueuesTheSideOfTheScreen_AndNothingOverUI()
    {
        StartGame();
        Host.Frame("tap 100");
        Host.Frame("tap 1000");
        Host.Frame("tap 540");
        // A tap at x 100 queues Left, and taps at 1000 and at 540 both queue Right, so the middle
        // counts as the right side. A click queues like a tap.
        Host.Frame("click 100");
        EventSystem.current._pointerOver = new GameObject("Button");
        Host.Frame("tap 100");
        Assert.Equal(new[] { EDirection.Left, EDirection.Right, EDirection.Right, EDirection.Left }, Host.Queued());
    }

    [Fact]
    public void SwipeMode_OneDirectionATouch_OverTheThresholdAndNotOverUI()
    {
        Singleton<GL_CoreData>._instance._inputType = CONTROLMODE.Slide;
        StartGame();
        Assert.NotNull(GameObject.Find("SlideTip"));
        // A swipe of −0.5 queues Left, and the 0.9 later in the same touch adds nothing. An empty
        // frame ends the touch. Then 0.15 is below the threshold, the later 0.9 in that touch
        // queues Right, and the final swipe over UI is ignored.
        Host.Frame("swipe -0.5");
        Host.Frame("swipe 0.9");
        Host.Frame("");
        Host.Frame("swipe 0.15");
        Host.Frame("swipe 0.9");
        Host.Frame("");
        EventSystem.current._pointerOver = new GameObject("Button");
        Host.Frame("swipe -0.9");
        Assert.Equal(new[] { EDirection.Left, EDirection.Right }, Host.Queued());
    }

    [Fact]
    public void InputQueue_PeeksRemovesAndClears()
    {
        SInputInfo info = new SInputInfo();
        info.AddInput(EDirection.Right);
        info.AddInput(EDirection.Left);
        // GetInput only looks at the front item, so asking twice returns Right both times.
        // RemoveInput drops the front item. After Clear the queue reports None, and RemoveInput on
        // the empty queue still returns normally.
        Assert.Equal(EDirection.Right, info.GetInput());
        Assert.Equal(EDirection.Right, info.GetInput());
        info.RemoveInput();
        Assert.Equal(EDirection.Left, info.GetInput());
        info.Clear();
        Assert.Equal(EDirection.None, info.GetInput());
        info.RemoveInput();
    }
}
