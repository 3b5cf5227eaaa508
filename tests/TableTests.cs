/*
 * Loads every data table into BF_Table and checks that they agree with each other, that a new
 * PlayerData takes its starting values from them, and that parsing does not depend on the device's
 * decimal mark. A lookup by an unknown id gives a row whose hasValue is false rather than an
 * exception.
 */
using System.Globalization;
using EVVONEX;
using Xunit;

public class TableTests
{
    [Fact]
    public void AllTablesLoadAndANewPlayerReadsItsStartFromThem()
    {
        Play.Start(load: false);
        BF_Table.Instance.Init();
        Assert.True(BF_Table.Instance.IsTableComplete());

        // The fifth skill's cost comes from row (4 + 3) * 1000 + 1 = 7001, so this change shows
        // the constructor reads the loaded table rather than a fixed number.
        BF_Table.Instance.GetTblLab(7001).itemValue2 = 2;
        var data = new PlayerData();
        Assert.Equal(BF_Table.Instance.GetTblLab(2001).itemValue1, data._manualDamage);
        Assert.Equal(BF_Table.Instance.GetTblLab(2002).itemValue1, data._manualDamageNext);
        Assert.Equal(BF_Table.Instance.GetTblLab(4001).itemValue1, data._autoDamage);
        for (int i = 0; i < 7; i++)
            Assert.Equal(BF_Table.Instance.GetTblMissionFormula((i + 1) * 1000 + 1).repeatValue, data._missionInfo[i].targetValue);
        for (int i = 0; i < 5; i++)
            Assert.Equal(BF_Table.Instance.GetTblLab((i + 3) * 1000 + 1).itemValue2, data._SkillInfo[i].reqMoney);
        Assert.Equal(BF_Table.Instance.GetTblLab(1001).price, data._LabInfo[0].reqGold);
    }

    [Fact]
    public void ADeviceWithACommaDecimalMarkReadsTheTablesAndWritesBigNumbersAlike()
    {
        CultureInfo was = CultureInfo.CurrentCulture;
        // Under a comma decimal mark, "0.45" would turn into a different number if parsing
        // followed the current culture; finally restores the culture for later tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Play.Start(load: false);
            BF_Table.Instance.Init();
            Assert.Equal(0.45f, BF_Table.Instance.GetTblEnchant(2).upGradEft1);
            Assert.Equal(5.0, BF_Table.Instance.GetTblLab(1001).price);
            // 123456.5 lies in the thousands, which are written with the letter A, as in 1.500A.
            Assert.EndsWith("A", MyUtils.DoubleToString(123456.5));
        }
        finally
        {
            CultureInfo.CurrentCulture = was;
        }
    }

    [Fact]
    public void EveryIdTheRowsNameIsThereAndAMissingOneHasNoValue()
    {
        Play.Start(load: false);
        BF_Table t = BF_Table.Instance;
        t.Init();
        Assert.False(t.GetTblLab(999).hasValue);
        Assert.False(t.GetTblItem(0).hasValue);
        Assert.Null(t.GetTblStringCommon(1).language);

        // Walks the planet chain by nextID from planet 1 until an id with no row.
        for (int p = 1; t.GetTblPlanet(p).hasValue; p = t.GetTblPlanet(p).nextID)
        {
            tbl_Planet planet = t.GetTblPlanet(p);
            Assert.True(t.GetTblRandomBox(planet.randomBoxID).hasValue);
            Assert.True(t.GetTblRandomBox(planet.bossRandomBoxID).hasValue);
            foreach (var m in planet.Monster)
                Assert.True(t.GetTblResource(m.ResourceID).hasValue);
            foreach (int box in new[] { planet.randomBoxID, planet.bossRandomBoxID })
                foreach (RandomItem r in t.GetTblRandomBox(box).RandomItem)
                    Assert.True(t.GetTblItem(r.itemID).hasValue);
        }
        for (int id = 801; id <= 804; id++)
            Assert.Equal((int)ItemType.Pakage, t.GetTblItem(id).itemType);
        for (int s = 1; s <= 4; s++)
            Assert.True(t.GetTblItem(t.GetTblShop(s).itemID).hasValue);
        foreach (int id in new[] { 2885, 3011, 3012, 3013, 3014, 3025, 3041 })
            Assert.False(string.IsNullOrEmpty(t.GetTblStringCommon(id).language[(int)c_langauge_type.en].str));
        // Each effect name has its own Korean and English text, the ids running from 3026 up to
        // 3026 plus the last Effect value.
        for (int e = 0; e <= (int)Effect.IncAllAttackTime; e++)
            Assert.NotEqual(t.GetTblStringCommon(3026 + e).language[(int)c_langauge_type.ko].str, t.GetTblStringCommon(3026 + e).language[(int)c_langauge_type.en].str);
    }
}
