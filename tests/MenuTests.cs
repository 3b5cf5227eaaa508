/*
 * Checks the menu windows: mission rewards and their chains, explorations with their cooldowns,
 * locks and badges, collection level-ups with the effects they recompute, and the ship enchant
 * that spends coins or gold. Each test calls Play.Start, edits Play.Data or a BF_Table row, and
 * then opens a window through its Btn_..._pop button. The rows show only what the data held when
 * the window opened, so tests close and reopen a window to see it redrawn. Play.Run advances time
 * for badges, timers and cut scenes.
 */
using System.Linq;
using EVVONEX;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void AMissionAtItsTargetLightsTheBadgeAndPaysItsReward()
    {
        Play.Start();
        Play.Click("Btn_Mission_pop");
        // On a new game mission 2 is short of its target, so its claim button is off and its badge
        // is hidden.
        Assert.False(Play.Interactable("MissionFormula2_btn"));
        GameObject badge = Play.Get<G2_MisiionNotify>("Btn_Mission_pop").Notify;
        Assert.False(badge.activeSelf);
        // Progress of 10 meets the target; the badge is only asserted on after 1.1 s of play.
        Play.Data._missionInfo[2].currentValue = 10;
        Play.Run(1.1f);
        Assert.True(badge.activeSelf);
        Assert.NotNull(Play.Obj("MissionSub_missionSubNotify"));

        Play.Click("Btn_Mission_pop");
        Assert.True(Play.Interactable("MissionFormula2_btn"));
        Assert.Equal("10/10", Play.Text("MissionFormula2_ProgreeText"));
        // The claim pays 5..10 jewels and raises the target from 10 to 20, so the progress of 10
        // no longer qualifies.
        Play.Click("MissionFormula2_btn");
        Assert.InRange(Play.Data._jewel, 5, 10);
        Assert.Equal(20, Play.Data._missionInfo[2].targetValue);
        Assert.False(Play.Interactable("MissionFormula2_btn"));

        // At the formula's max the chain moves on, adding the next step's repeat to the target.
        Play.Data._missionInfo[2].currentValue = 50;
        Play.Data._missionInfo[2].targetValue = 50;
        Play.Click("Btn_Mission_pop");
        // One progress pays once: the formula row is the only row in the window that offers it.
        Assert.Single(EngineHost.Objects(), g => g.activeInHierarchy && g.name.EndsWith("_btn") && g.GetComponent<UnityEngine.UI.Button>().interactable);
        Play.Click("MissionFormula2_btn");
        // The chain moves to id 3002, and the target becomes 75: the old 50 plus 25 as the next
        // step's repeat.
        Assert.Equal(3002, Play.Data._missionInfo[2].missionID);
        Assert.Equal(75, Play.Data._missionInfo[2].targetValue);
    }

    [Fact]
    public void AChainsLastEntryRepeatsWithAHigherTarget()
    {
        Play.Start();
        // 4003 is the last entry of mission 3's chain, so a claim at 13/13 keeps the id and raises
        // the target by 3 to 16.
        Play.Data._missionInfo[3].missionID = 4003;
        Play.Data._missionInfo[3].currentValue = 13;
        Play.Data._missionInfo[3].targetValue = 13;
        Play.Click("Btn_Mission_pop");
        Play.Click("MissionFormula3_btn");
        Assert.Equal(4003, Play.Data._missionInfo[3].missionID);
        Assert.Equal(16, Play.Data._missionInfo[3].targetValue);
        // Closing and reopening the window redraws the row as 13/16 with its button off.
        Play.Click("Mission_pop_Close");
        Play.Click("Btn_Mission_pop");
        Assert.Equal("13/16", Play.Text("MissionFormula3_ProgreeText"));
        Assert.False(Play.Interactable("MissionFormula3_btn"));

        // An entry that ends its chain keeps its id, so the row still draws after the claim.
        BF_Table.Instance.GetTblMissionFormula(4003).maxValue = 16;
        Play.Data._missionInfo[3].currentValue = 16;
        Play.Click("Mission_pop_Close");
        Play.Click("Btn_Mission_pop");
        Play.Click("MissionFormula3_btn");
        Assert.Equal(4003, Play.Data._missionInfo[3].missionID);
        Assert.False(Play.Interactable("MissionFormula3_btn"));
        Play.Click("Mission_pop_Close");
        Play.Click("Btn_Mission_pop");
        Assert.Equal("16/16", Play.Text("MissionFormula3_ProgreeText"));
        Assert.Equal("", Play.Errors.ToString());
    }

    [Fact]
    public void AnExplorationGrantsItsRewardCoolsDownAndMovesOn()
    {
        Play.Start();
        Play.Click("Btn_Exploration_pop");
        Assert.Equal("Explore", Play.Text("Exp0_btnText"));
        Assert.Null(Play.Obj("Exp0_LockbtnObj"));
        // A 5% DecExpTimeRate collection shortens the 300 s cooldown.
        Play.Data._EffectInfo[11].value = 0.05f;
        Play.Click("Exp0_btn");
        Assert.InRange(Play.Data.gold, 100, 200);
        Assert.Equal(1002, Play.Data._ExplorationInfo[0].ExpID);
        // 285 is 300 × (1 − 0.05), compared to three decimals. Mission 5's progress goes to 1 with
        // this exploration.
        Assert.Equal(285, Play.Data._ExplorationInfo[0].time, 3);
        Assert.Equal(1, Play.Data._missionInfo[5].currentValue);
        Play.Run(0.3f);
        Assert.Equal(Play.Data.gold.ToString(), Play.Text("Result_Amount_text"));
        Play.Click("ExplorationResultpop_Close");
        Assert.Null(Play.Obj("ExplorationResult(Clone)"));
        Play.Run(2f);
        // 2.3 s after the claim, the 285 s timer is at 282.7 s, that is 04:42, and a click on the
        // disabled button pays nothing.
        Assert.StartsWith("04:4", Play.Text("Exp0_btnText"));
        Assert.False(Play.Interactable("Exp0_btn"));
        double gold = Play.Data.gold;
        Play.Click("Exp0_btn");
        Assert.Equal(gold, Play.Data.gold);

        // The second slot's lock opens at its planet.
        Assert.False(Play.Interactable("Exp1_LockbtnObj"));
        Play.Data._planetID = 2;
        // SetExpLvUp is raised after the planet change so that the locks are checked again; slot 1
        // opens at planet 2.
        EventManager.SetExpLvUp();
        Assert.True(Play.Interactable("Exp1_LockbtnObj"));
        Play.Click("Exp1_LockbtnObj");
        Assert.Null(Play.Obj("Exp1_LockbtnObj"));
    }

    [Fact]
    public void TheExplorationBadgeFollowsTheTimers()
    {
        Play.Start();
        // After 1.1 s the badge counts the one ready slot, slot 0.
        Play.Run(1.1f);
        G2_ExplorationNotify badge = Play.Get<G2_ExplorationNotify>("Btn_Exploration_pop");
        Assert.Equal(1, badge._numExploration);
        Assert.True(badge.Notify.activeSelf);
        // The other six rows are locked on a new game: their -1 timers do not count.
        Play.Data._ExplorationInfo[0].time = 3;
        Play.Run(1.1f);
        Assert.False(badge.Notify.activeSelf);
        Play.Run(3f);
        Assert.True(badge.Notify.activeSelf);
    }

    [Fact]
    public void ACollectionLevelsUpAndItsEffectsAreRecomputed()
    {
        Play.Start();
        // Progress of 3 meets the first level's target of 3, so the preview offers the step from
        // 0% to 5% coin gain.
        Play.Data._CollectionInfo[7].currentValue = 3;
        Play.Click("Btn_Collection_pop");
        Assert.Equal("3/3", Play.Text("Col7_ProgreeText"));
        Play.Click("Col7_Icon");
        string current = Play.Text("ColPreview_currentText");
        string next = Play.Text("ColPreview_nextString");
        Assert.Contains("Coin gain : <color=#ffa500ff>0%</color>", current);
        Assert.Contains("Coin gain : <color=#ffa500ff>5%</color>", next);
        // After 1.6 s the level-up is applied: the id is 8002, effect 7 is 0.05 and effect 8 is
        // 0.02 (both to four decimals), and the new target is 6.
        Play.Click("ColPreview_btnLevelUp");
        Play.Run(1.6f);
        Assert.Equal(8002, Play.Data._CollectionInfo[7].collectionID);
        Assert.Equal(0.05f, Play.Data._EffectInfo[7].value, 4);
        Assert.Equal(0.02f, Play.Data._EffectInfo[8].value, 4);
        Assert.Equal("3/6", Play.Text("Col7_ProgreeText"));
        Assert.False(Play.Interactable("Col7_btn"));
        Play.Click("Btn_Collection_pop");
        Assert.Equal("5", Play.Text("Info_value08"));

        // 13005 is collection 12's last level: the preview shows 8Sec now, MAX for the next level
        // and no usable level-up.
        Play.Data._CollectionInfo[12].collectionID = 13005;
        Play.Click("Col12_Icon");
        Assert.Contains("8Sec", Play.Text("ColPreview_currentText"));
        Assert.Contains("MAX", Play.Text("ColPreview_nextString"));
        Assert.False(Play.Interactable("ColPreview_btnLevelUp"));
    }

    [Fact]
    public void CoinsEnchantTheShipToItsNextTierUntilTheTop()
    {
        Play.Start();
        // 15 coins cover the first tier's price of 10, which leaves 5.
        Play.Data._coin = 15;
        Play.Click("Btn_Enchant_pop");
        Assert.Equal("Level 1", Play.Text("Enchant_CurentLevelText"));
        Assert.Equal("10", Play.Text("Enchant_ReqMoney"));
        Play.Click("Enchant_btn");
        Assert.Equal(2, Play.Data._btShipID);
        Assert.Equal(5, Play.Data._coin);
        // The cut scene shows bs_01 and switches to bs_02 within 3.1 s, when the ship model is
        // swapped too; 5 coins are short of tier 2, which the gold case below prices at 50 − 20 =
        // 30.
        Assert.NotNull(Play.Obj("EnchantCutScene"));
        Assert.Equal("bs_01", Play.Get<UnityEngine.UI.Image>("CutScene_CurrentBTShip").sprite.name);
        Play.Run(3.1f);
        Assert.Equal("bs_02", Play.Get<UnityEngine.UI.Image>("CutScene_CurrentBTShip").sprite.name);
        Assert.NotNull(Play.Obj("bs_02(Clone)"));
        Assert.Null(Play.Obj("bs_01(Clone)"));
        Assert.False(Play.Interactable("Enchant_btn"));

        // A tier priced in gold is bought and shown with gold.
        BF_Table.Instance.GetTblEnchant(2).priceType = (int)Currency.ByGlod;
        // Tier 2 is now priced in gold, so the window shows and spends gold: 50 − 30 = 20, the
        // coins stay untouched and the Gold label follows.
        Play.Data.gold = 50;
        Play.Click("Btn_Enchant_pop");
        Assert.Equal("50", Play.Text("Enchant_CurrentMoney"));
        Assert.True(Play.Interactable("Enchant_btn"));
        Play.Click("Enchant_btn");
        Assert.Equal(20, Play.Data.gold);
        Assert.Equal(5, Play.Data._coin);
        Assert.Equal("20", Play.Text("Gold"));

        // Ship 5 is the top tier: the next level reads Max and the button stays off even with 1000
        // coins.
        Play.Data._btShipID = 5;
        Play.Data._coin = 1000;
        Play.Click("Btn_Enchant_pop");
        Assert.Equal("Max", Play.Text("Enchant_NextLevelText"));
        Assert.False(Play.Interactable("Enchant_btn"));
    }
}
