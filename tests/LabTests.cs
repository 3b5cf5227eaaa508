/*
 * Checks the laboratory window that Btn_Laboratory_pop opens: buying lab levels with gold, the lab
 * buttons' interactable state, skills that open at a planet and whose lab sets a jewel cost, the
 * drone lab and the lab preview. A level step shows as the next id in _LabInfo, as 2001 to 2002.
 * ChangeMoney and ChangeJewel are raised after Play.Data is edited so that the buttons are checked
 * again.
 */
using EVVONEX;
using Xunit;

public class LabTests
{
    [Fact]
    public void GoldBuysTheDamageLabsNextLevelAndTapsHurtMore()
    {
        Play.Start();
        Play.Data._manualCriticalProb = 0;
        Play.Data.gold = 100;
        Play.Click("Btn_Laboratory_pop");
        // The price is read before the click, because buying replaces reqGold with the next
        // level's price.
        double price = Play.Data._LabInfo[1].reqGold;
        Assert.Equal("Lv.1", Play.Text("Lab1_Level"));
        Play.Click("Lab1_btn");
        Assert.Equal(100 - price, Play.Data.gold);
        Assert.Equal(2002, Play.Data._LabInfo[1].labID);
        Assert.Equal("Lv.2", Play.Text("Lab1_Level"));
        Assert.Equal(BF_Table.Instance.GetTblLab(2002).price, Play.Data._LabInfo[1].reqGold);
        // After this one purchase, mission 0's progress is expected at 2, and _manualDamageNext at
        // level 2003's value, the level after the one just bought.
        Assert.Equal(2, Play.Data._missionInfo[0].currentValue);
        Assert.Equal(BF_Table.Instance.GetTblLab(2003).itemValue1, Play.Data._manualDamageNext);
        Play.Fire(1);
        // The shot takes 11 from 20, one more than the 10 that PlanetTests sees before any
        // purchase.
        Assert.Equal(20 - 11, Play.Data._MonsterHP);
    }

    [Fact]
    public void TooLittleGoldOrNoNextLevelLeavesTheButtonOff()
    {
        Play.Start();
        Play.Data.gold = 10;
        Play.Click("Btn_Laboratory_pop");
        // At 10 gold the first level is too dear, so the button is off and a click changes neither
        // the id nor the gold.
        Assert.False(Play.Interactable("Lab1_btn"));
        Play.Click("Lab1_btn");
        Assert.Equal(2001, Play.Data._LabInfo[1].labID);
        Assert.Equal(10, Play.Data.gold);

        Play.Data.gold = 1e9;
        EventManager.ChangeMoney(Play.Data.gold);
        Assert.True(Play.Interactable("Lab1_btn"));
        Assert.False(Play.Interactable("Lab2_btn"));
        // Id 8010 counts as past lab 7's last level: its button goes off and its price reads MAX.
        Play.Data._LabInfo[7].labID = 8010;
        EventManager.ChangeMoney(Play.Data.gold);
        Assert.False(Play.Interactable("Lab7_btn"));
        Assert.Equal("MAX", Play.Text("Lab7_Price"));
    }

    [Fact]
    public void ASkillOpensAtItsPlanetAndItsLabSetsTheJewelCost()
    {
        Play.Start();
        Play.Click("Btn_Laboratory_pop");
        Assert.False(Play.Interactable("Lab2_LockbtnObj"));
        // The lock overlay shows planet 2, where skill 2 opens, and lab 0 has no lock title.
        Assert.Equal("2", Play.Text("Lab2_LockbtnText"));
        Assert.Null(Play.Obj("Lab0_LockbtnTitle"));

        // At its planet the overlay still waits for the skill's price.
        Play.Data._planetID = 2;
        EventManager.ChangeMoney(Play.Data.gold);
        Assert.False(Play.Interactable("Lab2_LockbtnObj"));
        // 1000 gold covers the skill's price. Clicking the overlay unlocks skill 0, takes the
        // price and removes the overlay, its text and the second skill button's lock, while the
        // first button keeps its lock.
        Play.Data.gold = 1000;
        EventManager.ChangeMoney(Play.Data.gold);
        Assert.True(Play.Interactable("Lab2_LockbtnObj"));
        Play.Click("Lab2_LockbtnObj");
        Assert.True(Play.Data._SkillInfo[0].isUnlock);
        Assert.Equal(1000 - BF_Table.Instance.GetTblSkill(1).price, Play.Data.gold);
        Assert.Null(Play.Obj("Lab2_LockbtnObj"));
        Assert.Null(Play.Obj("Lab2_LockbtnText"));
        Assert.Null(Play.Obj("SkillBtnMoney02_lockImage"));
        Assert.NotNull(Play.Obj("SkillBtnMoney01_lockImage"));

        // With 50 jewels the second skill button is usable, and buying lab 2 must show level
        // 3002's itemValue2 as its cost.
        Play.Data._jewel = 50;
        EventManager.ChangeJewel(50);
        Assert.True(Play.Interactable("SkillBtnMoney02"));
        Play.Click("Lab2_btn");
        Assert.Equal(BF_Table.Instance.GetTblLab(3002).itemValue2.ToString(), Play.Text("SkillBtnMoney02_text"));
    }

    [Fact]
    public void TheDroneLabSwapsTheModelAndThePreviewLevelsUpItsLab()
    {
        Play.Start();
        Play.Data.gold = 1e9;
        Play.Data._SkillInfo[1].isUnlock = true;
        // Gold, the unlocked skill 1 and id 4004 let the Lab3 click go through, and the second
        // drone model must appear within 0.1 s.
        Play.Data._LabInfo[3].labID = 4004;
        Play.Click("Btn_Laboratory_pop");
        Play.Click("Lab3_btn");
        Play.Run(0.1f);
        Assert.NotNull(Play.Obj("Dron_02(Clone)"));

        // Lab 0's icon opens the preview for lab 0; its level-up moves the lab from 1001 to 1002
        // and closes the preview within 1.1 s.
        Play.Click("Lab0_Icon");
        Assert.Equal(0, Play.Get<G2_LabPreView>("LabPreView")._labID);
        Assert.True(Play.Interactable("LabPreView_btnLevelUp"));
        Play.Click("LabPreView_btnLevelUp");
        Play.Run(1.1f);
        Assert.Equal(1002, Play.Data._LabInfo[0].labID);
        Assert.Null(Play.Obj("LabPreView"));

        // At the max level the preview's button stays off.
        Play.Data._LabInfo[0].level = 10;
        Play.Click("Lab0_Icon");
        Assert.False(Play.Interactable("LabPreView_btnLevelUp"));
    }
}
