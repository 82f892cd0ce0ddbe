/*
 * Checks the box system end to end through the test base's StartGame and Restart. It covers the
 * box tables read from the shipped data files, boxes handed out at settlement with their
 * countdowns, saving and reloading, opening with reward rolls and coin compensation, ad unlocks,
 * and refusals of bad indexes. Host.Frame("") runs one frame with no touch so that timers update.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BoxTests : GameTest
{
    [Fact]
    public void Tables_LoadFromTheShippedFiles()
    {
        StartGame();
        STableBoxSimpleData gold = Boxes.GetBoxData(EItemQuality.Gold);
        // Gold's three rewards are types 0, 1 and 2, each with value 3, weighted 30, 30 and 40 out
        // of 100.
        Assert.Equal(new[] { 0, 1, 2 }, gold._randomResultTypeList);
        Assert.Equal(new[] { 3, 3, 3 }, gold._randomResultValueList);
        Assert.Equal(new[] { 30, 30, 40 }, gold._randomWeightList);
        Assert.Equal(new List<float> { 40, 40, 20, 0 }, Boxes.GetBoxRefreshData(3));
        // Key 6 has no refresh row, so the lookup gives null.
        Assert.Null(Boxes.GetBoxRefreshData(6));
    }

    [Fact]
    public void Settlement_FirstBoxReady_OthersCountDown_SavedAndRestoredWithTimerRunningOn()
    {
        StartGame();
        Boxes.GameSettlement(1, 0, 1);
        Host.Frame("");
        Assert.Equal(EItemQuality.Gold, Boxes._boxList[0].BoxType);
        Assert.Equal(EBoxState.CanOpen, Boxes._boxList[0].BoxState);
        Assert.Equal(EBoxState.Opening, Boxes._boxList[1].BoxState);
        // The display time is in seconds; the range allows for the time that passed since
        // settlement.
        Assert.InRange(Boxes._boxList[1]._uiShowTime, 1790, 1800);
        double openTime = Boxes._boxList[1]._boxSimpleData._openTime;

        Restart();
        StartGame();
        Assert.False(Character._isFirstBox);
        Assert.Equal(2, Boxes._boxList.Count);
        Assert.Equal(EBoxState.CanOpen, Boxes._boxList[0].BoxState);
        Assert.Equal(EItemQuality.Wooden, Boxes._boxList[1].BoxType);
        Assert.Equal(openTime, Boxes._boxList[1]._boxSimpleData._openTime);
        // Moving the saved time back by 30 × 60 = 1800 seconds, the full countdown seen above,
        // makes the box ready on the next frame, as wall-clock time would after the game had been
        // closed that long.
        Boxes._boxList[1]._boxSimpleData._openTime -= 30 * 60;
        Host.Frame("");
        Assert.Equal(EBoxState.CanOpen, Boxes._boxList[1].BoxState);
    }

    [Fact]
    public void Opening_GrantsTheRolledSkin_OrCoinsWhenOwned_AndCountsTheTask()
    {
        StartGame();
        Boxes.GameSettlement(0, 0, 2);
        // With the weights for types 0 and 2 zeroed, only type 1 (decorate) can be rolled, so the
        // reward is decorate 3.
        Boxes.GetBoxData(EItemQuality.Gold)._randomWeightList[0] = 0;
        Boxes.GetBoxData(EItemQuality.Gold)._randomWeightList[2] = 0;

        SBoxRewardData reward = Boxes.UI_OpenBox(0);
        Assert.Equal(ERewardType.SkinDecorate, reward._rewardType);
        Assert.Equal(3, reward._value);
        Assert.Equal(0, reward._rewardCompensation);
        Assert.NotNull(reward._sprite);
        Boxes.UI_BoxRewardSettlement(Boxes._boxList[0]);
        Assert.Equal(new[] { 3 }, Character._unlockDecorates);
        Assert.Single(Boxes._boxList);

        Boxes._boxList[0].BoxState = EBoxState.CanOpen;
        // Decorate 3 is now owned, so the same roll pays 1000 coins instead.
        Assert.Equal(1000, Boxes.UI_OpenBox(0)._rewardCompensation);
        Boxes.UI_BoxRewardSettlement(Boxes._boxList[0]);
        // Each settlement adds one to the OpenBox task.
        Assert.Equal(2, Singleton<GL_TaskSystem>._instance._taskProgress[ETaskType.OpenBox]);

        Restart();
        StartGame();
        Assert.Equal(1000, Character._money);
        Assert.Equal(new[] { 3 }, Character._unlockDecorates);
        Assert.Empty(Boxes._boxList);
    }

    [Fact]
    public void AdUnlock_FinishesTheOpeningBox_AndAnOpenRoleScreenOpensIt()
    {
        StartGame();
        Boxes.GameSettlement(1, 0, 1);
        Boxes.UI_OpenBox(0);
        Boxes.UI_BoxRewardSettlement(Boxes._boxList[0]);
        GL_Box wooden = Boxes._boxList[0];
        GameObject window = new GameObject("EditRole");
        window.AddComponent<UI_Interface_EditRole>();
        // While the role window is inactive, the ad unlock only makes the box ready. Once the
        // window is active, its OpenADBox opens and settles the box, emptying the list.
        window.SetActive(false);

        Boxes.UI_AD_UnlockBox(0);
        Assert.Equal(EBoxState.CanOpen, wooden.BoxState);
        Assert.Single(Boxes._boxList);

        // Set back to Opening so the second ad has a box to finish.
        wooden.BoxState = EBoxState.Opening;
        window.SetActive(true);
        Boxes.UI_AD_UnlockBox(0);
        Assert.Empty(Boxes._boxList);
        Assert.Equal(2, Singleton<GL_TaskSystem>._instance._taskProgress[ETaskType.OpenBox]);
    }

    [Fact]
    public void OpenBox_RefusesBadIndexOrBoxNotReady_AndFloatingIconKeepsItsOrder()
    {
        StartGame();
        Assert.Equal(EBoxState.None, Boxes.UI_BoxFloatingIcon()._boxState);
        Boxes.GameSettlement(3, 0, 0);
        // -1 and 3 fall outside the three boxes, and box 1 is not ready, so each of these opens
        // gives null.
        Assert.Null(Boxes.UI_OpenBox(-1));
        Assert.Null(Boxes.UI_OpenBox(3));
        Assert.Null(Boxes.UI_OpenBox(1));
        Assert.Equal(EBoxState.CanOpen, Boxes.UI_BoxFloatingIcon()._boxState);

        Boxes._boxList[0].BoxState = EBoxState.NotOpen;
        Boxes._boxList[2]._boxSimpleData._openTime -= 100;
        Host.Frame("");
        SBoxFloatingIcon icon = Boxes.UI_BoxFloatingIcon();
        Assert.Equal(EBoxState.Opening, icon._boxState);
        Assert.Same(Boxes._boxList[2], icon._box);

        Boxes._boxList[1].BoxState = EBoxState.NotOpen;
        Boxes._boxList[2].BoxState = EBoxState.NotOpen;
        Assert.Equal(EBoxState.NotOpen, Boxes.UI_BoxFloatingIcon()._boxState);
        // UI_UnlockBox starts the countdown of a NotOpen box, turning it to Opening.
        Boxes.UI_UnlockBox(0);
        Assert.Equal(EBoxState.Opening, Boxes._boxList[0].BoxState);

        Assert.Equal(2, Boxes.GetBoxMaxNumber());
        Boxes._boxMaxNumber = 2;
        // With three boxes held and _boxMaxNumber set to 2, the result is 0.
        Assert.Equal(0, Boxes.GetBoxMaxNumber());
    }
}
