/*
 * Checks the planet scene: taps that fire pooled bullets at the monster, critical hits, boss kills
 * that start the next planet, box drops by weight, and loot that is picked up by a tap or leaves
 * on its own. Tests tap screen points with Play.Tap or shoot with Play.Fire, advance time with
 * Play.Run, and find objects in EngineHost.Objects by their (Clone) and Loot_ names.
 */
using System.Linq;
using EVVONEX;
using UnityEngine;
using Xunit;

public class PlanetTests
{
    [Fact]
    public void TapsFirePooledBulletsThatHurtTheMonsterAndAKillMovesOn()
    {
        Play.Start();
        Play.Data._manualCriticalProb = 0;
        // With criticals off a tap does 10, so the monster's 20 HP falls to 10 once the bullet
        // lands and goes inactive within 0.3 s.
        Play.Tap(360, 1100);
        GameObject bullet = Play.Obj("Bullet_ScNormal_Right(Clone)");
        Assert.NotNull(bullet);
        Play.Run(0.3f);
        Assert.False(bullet.activeSelf);
        Assert.Equal(10, Play.Data._MonsterHP);
        Assert.Equal("10", Play.Text("MonsterHP"));
        Assert.Equal("10", Play.Get<TextMesh>("flyingText(Clone)").text);

        // The second tap must reuse the same bullet object. Its hit kills the monster, which moves
        // the game to monster 1 (shown as 2 / 10) with 21 HP, counts mission 2 and drops loot.
        Play.Tap(360, 1100);
        Assert.Same(bullet, Play.Obj("Bullet_ScNormal_Right(Clone)"));
        Play.Run(0.3f);
        Assert.Equal(1, Play.Data._monsterID);
        Assert.Equal("2 / 10", Play.Text("MonsterNum"));
        Assert.Equal("21", Play.Text("MonsterHP"));
        Assert.Equal(1, Play.Data._missionInfo[2].currentValue);
        Assert.Contains(EngineHost.Objects(), g => g.activeInHierarchy && g.name.StartsWith("Loot_"));
    }

    [Fact]
    public void ACriticalHitShowsItsLargerNumberInAnotherColour()
    {
        Play.Start();
        // A probability of 100 makes the shot critical: 15 instead of 10, drawn in the planet's
        // _criticalColor.
        Play.Data._manualCriticalProb = 100;
        Play.Data._MonsterHP = 100;
        Play.Fire(1);
        Assert.Equal(100 - 15, Play.Data._MonsterHP);
        TextMesh text = Play.Get<TextMesh>("flyingText(Clone)");
        Assert.Equal("15", text.text);
        Assert.Equal((Color)Play.Get<G2_Planet>("Planet")._criticalColor, text.color);
    }

    [Fact]
    public void KillingTheBossDropsItsBoxAndStartsTheNextPlanet()
    {
        Play.Start();
        int bosses = 0;
        EventManager.OnBossDie += go => bosses++;
        // Monster 9 is the tenth and last of the planet, so its kill counts as the boss: OnBossDie
        // fires once, mission 3 counts it, and planet 2 starts at 1 / 10.
        Play.Data._monsterID = 9;
        Play.Data._MonsterHP = 5;
        // With effect 10 at 0.5, the new monster's HP is half of its table value, compared to
        // three decimals.
        Play.Data._EffectInfo[10].value = 0.5f;
        Play.Fire(1);
        Assert.Equal(1, bosses);
        Assert.Equal(1, Play.Data._missionInfo[3].currentValue);
        Assert.Equal("2", Play.Text("Planet"));
        Assert.Equal("1 / 10", Play.Text("MonsterNum"));
        Assert.Equal(BF_Table.Instance.GetTblPlanet(2).Monster[0].HP * 0.5, Play.Data._MonsterHP, 3);
        Assert.True(EngineHost.Objects().Count(g => g.activeInHierarchy && g.name.StartsWith("Loot_")) >= 1);
        Assert.True(Play.Obj("FadeImage") != null);
    }

    [Fact]
    public void EachBoxEntryIsDroppedByItsOwnWeight()
    {
        Play.Start();
        // Two entries of weight 1: each owns one of the two rolls, so both drop.
        BF_Table.Instance.GetTblRandomBox(1).RandomItem = new[] { new RandomItem { prob = 1, itemID = 104 }, new RandomItem { prob = 1, itemID = 102 } };
        // Ten kills are raised through SetMonsterDie, and both a Loot_Gold and a Loot_Jewel must
        // be among the drops.
        for (int i = 0; i < 10; i++)
            EventManager.SetMonsterDie(Play.Obj("Planet"));
        Assert.Contains(EngineHost.Objects(), g => g.activeInHierarchy && g.name.StartsWith("Loot_Gold"));
        Assert.Contains(EngineHost.Objects(), g => g.activeInHierarchy && g.name.StartsWith("Loot_Jewel"));
    }

    [Fact]
    public void TheLastPlanetStaysAfterItsBoss()
    {
        Play.Start();
        // On planet 20 the boss kill keeps the planet id at 20 and starts again at monster 0.
        Play.Data._planetID = 20;
        Play.Data._monsterID = 9;
        Play.Data._MonsterHP = 1;
        Play.Fire(1);
        Assert.Equal(20, Play.Data._planetID);
        Assert.Equal(0, Play.Data._monsterID);
    }

    [Fact]
    public void TappingLootPicksItUpWithANoticeThatGoesAway()
    {
        Play.Start();
        Play.Data._MonsterHP = 1;
        Play.Fire(1);
        Play.Run(1f);
        GameObject loot = EngineHost.Objects().First(g => g.activeInHierarchy && g.name.StartsWith("Loot_"));
        int itemID = loot.GetComponent<G2_ItemLoot>().itemID;
        // The loot's item is set to 101 so that the tap must pay a known 100..200 gold, and the
        // notice must be gone after 5.1 s.
        loot.GetComponent<G2_ItemLoot>().itemID = 101;
        double gold = Play.Data.gold;
        // Play.Screen gives the screen point of the loot's world position, which Play.Tap then
        // takes.
        Vector3 at = Play.Screen(loot.transform.position);
        Play.Tap(at.x, at.y);
        Assert.False(loot.activeSelf);
        Assert.InRange(Play.Data.gold - gold, 100, 200);
        Assert.Equal("Gold gained", Play.Text("NotifyText"));
        Assert.NotNull(Play.Obj("Fly_Eft_Gold(Clone)"));
        Play.Run(5.1f);
        Assert.Null(Play.Obj("NotifyText"));

        // A buff has no fly effect, and its loot still goes back to the pool.
        Play.Data._MonsterHP = 1;
        Play.Fire(1);
        loot = EngineHost.Objects().First(g => g.activeInHierarchy && g.name.StartsWith("Loot_"));
        // Item 107 is a buff: tapping its loot adds 600 s to buff 0, and the loot still goes
        // inactive.
        loot.GetComponent<G2_ItemLoot>().itemID = 107;
        at = Play.Screen(loot.transform.position);
        Play.Tap(at.x, at.y);
        Assert.False(loot.activeSelf);
        Assert.Equal(600, Play.Data._buffInfo[0].time);
    }

    [Fact]
    public void UntouchedLootLeavesAfterItsTime()
    {
        Play.Start();
        Play.Data._MonsterHP = 1;
        Play.Fire(1);
        GameObject loot = EngineHost.Objects().First(g => g.activeInHierarchy && g.name.StartsWith("Loot_"));
        // Loot that is left alone must be inactive after 5.2 s and must have had its Blink trigger
        // set.
        Play.Run(5.2f);
        Assert.False(loot.activeSelf);
        Assert.Contains("Blink", loot.GetComponent<Animator>().triggers);
    }
}
