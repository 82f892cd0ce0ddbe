/*
 * Checks small game components on their own: the props table's lookups by level, how the rank and
 * row-number markers set their text and fade, and the slide animation's sprite flip. Each test
 * builds bare GameObjects and attaches only the components the code under test reads, with
 * GameTest's constructor supplying fresh singletons and an empty scene.
 */
using UnityEngine;
using Xunit;

public class MarkerAndDataTests : GameTest
{
    [Fact]
    public void PropData_ValueAndCostByLevel_MinusOneWhenMissing()
    {
        Dz_Data_Props data = Mono_Singleton<Dz_Data_Props>._instance;
        // With no Gem entry in the list yet, the value lookup returns -1.
        Assert.Equal(-1, data.GetPropValueByLv(EPropsType.Gem, 0));
        Prop_Data gem = new Prop_Data { type = EPropsType.Gem };
        gem.lvUp_datas.Add(new LvUp_Data { value = 5, cost = 100 });
        gem.lvUp_datas.Add(new LvUp_Data { value = 8, cost = 250 });
        data.list.Add(gem);
        // Levels index lvUp_datas from zero, so level 1 is the second entry (value 8, cost 250).
        // Level 2 is past the end of a two-entry list, so both lookups give -1.
        Assert.Equal(8, data.GetPropValueByLv(EPropsType.Gem, 1));
        Assert.Equal(250, data.GetPropCostByLv(EPropsType.Gem, 1));
        Assert.Equal(-1, data.GetPropValueByLv(EPropsType.Gem, 2));
        Assert.Equal(-1, data.GetPropCostByLv(EPropsType.Gem, 2));
    }

    [Fact]
    public void RankTip_ShowsNameOrText603_FaintUntilSetActive()
    {
        Dz_RankTip tip = new GameObject("RankTip").AddComponent<Dz_RankTip>();
        tip._text = tip.gameObject.AddComponent<TextMesh>();
        tip._line = new GameObject("Line").AddComponent<TextMesh>();
        // With no name given, the marker shows "Player". It starts faint at alpha 0.1, SetActive
        // raises both text and line to 0.4, and a later SetFBRanking puts the alpha back to 0.1.
        tip.SetFBRanking(20);
        Assert.Equal("Player", tip._text.text);
        Assert.Equal(0.1f, tip._line.color.a);
        tip.SetActive();
        Assert.Equal(0.4f, tip._text.color.a);
        Assert.Equal(0.4f, tip._line.color.a);
        // IsThisRow matches only the row number last passed to SetFBRanking.
        Assert.True(tip.IsThisRow(20));
        Assert.False(tip.IsThisRow(21));
        tip.SetFBRanking(5, "Ann");
        Assert.Equal("Ann", tip._text.text);
        Assert.Equal(0.1f, tip._text.color.a);
    }

    [Fact]
    public void RowNumTip_ShowsNumberOrName_FaintUntilSetActive()
    {
        Dz_RowNumTip tip = new GameObject("RowNumTip").AddComponent<Dz_RowNumTip>();
        TextMesh mesh = tip.gameObject.AddComponent<TextMesh>();
        // The TextMesh sits on the tip's own GameObject, because SetNum and SetFBRanking write to
        // that mesh.
        tip.SetNum(12);
        Assert.Equal("12", mesh.text);
        Assert.Equal(0.1f, mesh.color.a);
        tip.SetActive();
        Assert.Equal(0.4f, mesh.color.a);
        tip.SetFBRanking("Bob");
        Assert.Equal("Bob", mesh.text);
        Assert.Equal(0.1f, mesh.color.a);
    }

    [Fact]
    public void SlideAnim_EachCallTogglesTheFlip()
    {
        Dz_SlideAnim anim = new GameObject("SlideAnim").AddComponent<Dz_SlideAnim>();
        SpriteRenderer sprite = anim.gameObject.AddComponent<SpriteRenderer>();
        // The argument does not decide the result. Each call inverts flipX, so calls with 0 and
        // then 1 give true and then false.
        anim.FlipX(0);
        Assert.True(sprite.flipX);
        anim.FlipX(1);
        Assert.False(sprite.flipX);
    }
}
