/*
 * Checks the five jewel and ad skills through their buttons: each test unlocks them, sets the
 * jewels, presses a button, runs game time and reads damage, jewels, tap scalers and mission
 * counters from PlayerData. Critical hits are turned off, so every shot deals its exact base
 * damage and the expected HP losses can be worked out by hand.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SkillTests
{
    static void Unlocked(int jewels)
    {
        Play.Start();
        for (int i = 0; i < 5; i++)
            Play.Data._SkillInfo[i].isUnlock = true;
        Play.Data._jewel = jewels;
        // With no critical chance, a tap deals the plain manual damage of 10 used in the sums
        // below.
        Play.Data._manualCriticalProb = 0;
        // The events fire after the data is set so the skill buttons refresh their lock and
        // affordability from the new values.
        EventManager.SetOnUnLockSkill();
        EventManager.ChangeJewel(jewels);
    }

    [Fact]
    public void PowerShotRaisesTapDamageForItsDurationAndCostsJewels()
    {
        Unlocked(20);
        Play.Click("SkillBtnMoney02");
        // The press costs 5 jewels, 20 to 15; pressing again while the skill runs takes nothing.
        Assert.Equal(15, Play.Data._jewel);
        Assert.Equal(1.5f, Play.Data._manualTapScaler);
        Play.Click("SkillBtnMoney02");
        Assert.Equal(15, Play.Data._jewel);
        Play.Fire(1);
        // One tap at 1.5 times 10 damage takes the first monster's 20 HP down to 5 and counts once
        // toward mission 4.
        Assert.Equal(20 - 15, Play.Data._MonsterHP);
        Assert.Equal(1, Play.Data._missionInfo[4].currentValue);
        // 11 seconds outlast the skill, so the scaler returns to 1 and the next press costs 5
        // again.
        Play.Run(11f);
        Assert.Equal(1f, Play.Data._manualTapScaler);
        Play.Click("SkillBtnMoney02");
        Assert.Equal(10, Play.Data._jewel);
    }

    [Fact]
    public void TheDroneFiresTimedShots()
    {
        Unlocked(20);
        // A huge HP keeps the monster alive, so every shot is counted.
        Play.Data._MonsterHP = 1e6;
        Play.Click("SkillBtnMoney01");
        Assert.Contains("Enter", Play.Get<Animator>("Dron_01(Clone)").triggers);
        Play.Run(12.5f);
        // (12 - 2) / 0.5 = 20 shots of 10 * 50% = 5 damage.
        Assert.Equal(1e6 - 100, Play.Data._MonsterHP);
        Assert.Equal(1, Play.Data._missionInfo[1].currentValue);
        Assert.Contains("Disappear", Play.Get<Animator>("Dron_01(Clone)").triggers);
    }

    [Fact]
    public void TheBurstFiresOneBigShot()
    {
        Unlocked(20);
        Play.Data._MonsterHP = 1e6;
        Play.Click("SkillBtnMoney03");
        Assert.Equal(10, Play.Data._jewel);
        Play.Run(2.5f);
        // itemValue3 7: manual damage times itemValue1 5.
        Assert.Equal(1e6 - 50, Play.Data._MonsterHP);
        Assert.Contains("Shot", Play.Get<Animator>("Plasma").triggers);

        // A second press during the countdown does nothing.
        Assert.False(Play.Interactable("SkillBtnMoney03"));
        Play.Click("SkillBtnMoney03");
        Play.Run(2.5f);
        Assert.Equal(1e6 - 50, Play.Data._MonsterHP);

        // Source 9 adds the manual and the drone damage: 10 * 5 + 50 * 5.
        Unlocked(20);
        // Play.Start inside Unlocked rebuilt the tables, so this edit has to come after it and
        // lasts only for this session.
        BF_Table.Instance.GetTblLab(5001).itemValue3 = 9;
        Play.Data._MonsterHP = 1e6;
        Play.Click("SkillBtnMoney03");
        Play.Run(2.5f);
        Assert.Equal(1e6 - 300, Play.Data._MonsterHP);
    }

    [Fact]
    public void OverdriveDrainsJewelsEachSecondUntilTurnedOffOrEmpty()
    {
        // Locked, it stays off whatever the jewels.
        Play.Start();
        Play.Data._jewel = 3;
        EventManager.ChangeJewel(3);
        Assert.False(Play.Interactable("Skill04_skilIOffBtn"));

        Unlocked(3);
        Play.Click("Skill04_skilIOffBtn");
        Assert.NotNull(Play.Obj("Skill04_skilIOnBtn"));
        Assert.Equal(1.5f, Play.Data._ActiveManualTapScaler);
        // Just over two seconds drains one jewel a second, 3 to 1; once it is turned off, two more
        // seconds drain nothing.
        Play.Run(2.1f);
        Assert.Equal(1, Play.Data._jewel);
        Play.Click("Skill04_skilIOnBtn");
        Assert.Equal(1f, Play.Data._ActiveManualTapScaler);
        Play.Run(2f);
        Assert.Equal(1, Play.Data._jewel);

        Play.Click("Skill04_skilIOffBtn");
        // The last jewel goes and, with none left, the skill turns itself off and its button
        // locks.
        Play.Run(2.1f);
        Assert.Equal(0, Play.Data._jewel);
        Assert.Equal(1f, Play.Data._ActiveManualTapScaler);
        Assert.False(Play.Interactable("Skill04_skilIOffBtn"));
    }

    [Fact]
    public void AFinishedAdAutoClicksAndNoNetworkShowsTheMessage()
    {
        Unlocked(0);
        Play.Data._MonsterHP = 1e6;
        Play.Click("Skill05");
        Assert.False(Play.Interactable("Skill05"));
        // A finished ad starts the skill at no jewel cost; within a second it has hit the monster,
        // and its countdown reads 00:14.
        Play.Run(1f);
        Assert.True(Play.Data._MonsterHP < 1e6);
        Assert.Equal("00:14", Play.Text("Skill05_text"));

        // After the 15-second wait the button is free again, but with no network the press only
        // shows string 3041 in the saved language.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Run(15f);
        Play.Click("Skill05");
        Assert.Equal(BF_Table.Instance.GetTblStringCommon(3041).language[BF_App.Instance.LoadLanguage()].str, Play.Text("MessageText"));
    }

    [Fact]
    public void ASkippedAdGivesNothing()
    {
        Unlocked(0);
        Play.Data._MonsterHP = 1e6;
        Advertisement.nextResult = ShowResult.Skipped;
        Play.Click("Skill05");
        Play.Run(1f);
        Assert.Equal(1e6, Play.Data._MonsterHP);
        Assert.True(Play.Interactable("Skill05"));
    }
}
