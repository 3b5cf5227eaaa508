/*
 * Uses items through ItemManager.ItemUse and checks what each one leaves in Play.Data: currencies,
 * collection progress, auto clicks and buffs. Each test first calls Play.Start and then sets
 * effect values or ids in Play.Data, so the asserted ranges rest on those settings. Play.Run
 * advances time for the timed items.
 */
using EVVONEX;
using UnityEngine;
using Xunit;

public class ItemTests
{
    [Fact]
    public void CouponsPayWithTheirOwnCollectionBonus()
    {
        Play.Start();
        // With effect 7 at 1, the asserts expect the coins to be doubled: an even total in 2..6.
        Play.Data._EffectInfo[7].value = 1f;
        Play.Data._EffectInfo[6].value = 0f;
        ItemManager.ItemUse(103);
        Assert.InRange(Play.Data._coin, 2, 6);
        Assert.Equal(0, Play.Data._coin % 2);

        // The two bonuses are swapped so that item 102's jewels rest on effect 6 alone: an even
        // total in 10..20, also shown on the Jewel label.
        Play.Data._EffectInfo[6].value = 1f;
        Play.Data._EffectInfo[7].value = 0f;
        ItemManager.ItemUse(102);
        Assert.InRange(Play.Data._jewel, 10, 20);
        Assert.Equal(0, Play.Data._jewel % 2);
        Assert.Equal(Play.Data._jewel.ToString(), Play.Text("Jewel"));

        Play.Data._EffectInfo[5].value = 1f;
        ItemManager.ItemUse(101);
        Assert.InRange(Play.Data.gold, 200, 400);
    }

    [Fact]
    public void MonsterGoldGrowsWithTheMonsterOrder()
    {
        Play.Start();
        Play.Data._planetID = 3;
        Play.Data._monsterID = 4;
        // The upper bound 52 is below 35 × 1.5 = 52.5, so the rolled amount is expected to be
        // rounded down.
        ItemManager.ItemUse(104);
        // (10 / 10) * 25 + 10 = 35 gold, times a roll of 100..150 percent.
        Assert.InRange(Play.Data.gold, 35, 52);
    }

    [Fact]
    public void BoxesAndPackagesGrantTheirItems()
    {
        Play.Start();
        ItemManager.ItemUse(105);
        Assert.True(Play.Data.gold > 0 || Play.Data._jewel > 0 || Play.Data._coin > 0);

        // Play.Start is called again so that package 801 is measured on its own; the cheat
        // purchase test must then grant it once more, which doubles the jewel range.
        Play.Start();
        ItemManager.ItemUse(801);
        Assert.InRange(Play.Data._jewel, 10, 20);
        Assert.InRange(Play.Data.gold, 100, 200);
        Play.Click("Btn_Cheat_pop");
        Play.Click("Btn_PurchaseTest");
        Assert.InRange(Play.Data._jewel, 20, 40);
    }

    [Fact]
    public void ACollectionPieceRaisesItsProgress()
    {
        Play.Start();
        ItemManager.ItemUse(203);
        Assert.Equal(1, Play.Data._CollectionInfo[2].currentValue);
        Assert.Equal(BF_Table.Instance.GetTblStringCommon(BF_Table.Instance.GetTblItem(203).notify).language[BF_App.Instance.LoadLanguage()].str, Play.Text("NotifyText"));
    }

    [Fact]
    public void AutoClickItemFiresOnItsOwn()
    {
        Play.Start();
        // 1e6 HP keeps the monster alive while the auto click item takes at least 30 HP in 3.1 s.
        Play.Data._MonsterHP = 1e6;
        ItemManager.ItemUse(106);
        Play.Run(3.1f);
        Assert.True(Play.Data._MonsterHP <= 1e6 - 30);
    }

    [Fact]
    public void BuffsStackTimeRaiseDamageAndTheirIconsCountDown()
    {
        Play.Start();
        Play.Data._manualCriticalProb = 0;
        ItemManager.ItemUse(107);
        ItemManager.ItemUse(107);
        ItemManager.ItemUse(108);
        Assert.Equal(1200, Play.Data._buffInfo[0].time);
        Assert.Equal(0.5f, Play.Data._buffInfo[0].BuffValue);
        Assert.NotNull(Play.Obj("Buff1"));
        Play.Run(2f);
        Assert.Equal("19:59", Play.Text("Buff1_Time"));
        Assert.Equal("09:59", Play.Text("Buff2_Time"));
        Play.Fire(1);
        // A plain shot does 10 (PlanetTests sees 20 fall to 10); the 0.5 buff makes it 10 × 1.5 =
        // 15.
        Assert.Equal(20 - 15, Play.Data._MonsterHP);

        Play.Data._buffInfo[1].time = 1;
        Play.Run(2f);
        Assert.Null(Play.Obj("Buff2"));
        Assert.Equal(0, Play.Data._buffInfo[1].BuffValue);
    }
}
