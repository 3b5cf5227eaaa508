/*
 * Exercises the shared helpers one at a time: encrypted and hashed prefs, binary, image and date
 * saves, elapsed time, big-number text, score and timer limits, canvas and device queries, and the
 * sample delegate, skill button, progress bar and loot components. Most tests start with load:
 * false, so no scene is loaded; components are built by hand, and one EngineHost step lets them
 * start before they are used. Prefs and files go under the fresh Play.DataPath of each Start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UtilTests
{
    [Fact]
    public void BF_PlayerPrefsRoundTripsEachKindAndRefusesATamperedValue()
    {
        Play.Start(load: false);
        BF_PlayerPrefs.SetInt("i", -7);
        BF_PlayerPrefs.SetFloat("f", 2.5f);
        BF_PlayerPrefs.SetString("s", "space");
        BF_PlayerPrefs.SetBool("b", true);
        BF_PlayerPrefs.SetIntArray("ia", new[] { 3, 1, 2 });
        BF_PlayerPrefs.SetStringArray("sa", new[] { "a", "b" });
        BF_PlayerPrefs.SetColour("c", new Color(0.5f, 0.25f, 1f, 1f));
        BF_PlayerPrefs.SetColour32("c32", new Color32(1, 2, 3, 4));
        BF_PlayerPrefs.SetVector3("v", new Vector3(1, 2, 3));
        BF_PlayerPrefs.SetQuaternion("q", Quaternion.Euler(0, 0, 90));
        BF_PlayerPrefs.SetRect("r", new Rect(1, 2, 3, 4));

        // Each kind reads back as written, so the colour keeps 0.25 green, the Color32 keeps alpha
        // 4 and the quaternion keeps its 90 degrees about z.
        Assert.Equal(-7, BF_PlayerPrefs.GetInt("i"));
        Assert.Equal(2.5f, BF_PlayerPrefs.GetFloat("f"));
        Assert.Equal("space", BF_PlayerPrefs.GetString("s"));
        Assert.True(BF_PlayerPrefs.GetBool("b"));
        Assert.Equal(new[] { 3, 1, 2 }, BF_PlayerPrefs.GetIntArray("ia"));
        Assert.Equal(new[] { "a", "b" }, BF_PlayerPrefs.GetStringArray("sa"));
        Assert.Equal(0.25f, BF_PlayerPrefs.GetColour("c").g);
        Assert.Equal(4, BF_PlayerPrefs.GetColour32("c32").a);
        Assert.Equal(new Vector3(1, 2, 3), BF_PlayerPrefs.GetVector3("v"));
        Assert.Equal(90f, BF_PlayerPrefs.GetQuaternion("q").eulerAngles.z);
        Assert.Equal(3f, BF_PlayerPrefs.GetRect("r").width);
        Assert.Equal(5, BF_PlayerPrefs.GetInt("missing", 5));
        // The prefs file holds the values only in encrypted form, so the plain word never appears
        // in it.
        Assert.DoesNotContain("space", File.ReadAllText(Path.Combine(Play.DataPath, "PlayerPrefs.json")));

        // A value written without its hash is refused.
        PlayerPrefs.SetString(HashedKey("i"), BF_PlayerPrefs.Encrypt("1000" + new string('0', 32)));
        Assert.Equal(9, BF_PlayerPrefs.GetInt("i", 9));
        BF_PlayerPrefs.DeleteKey("s");
        Assert.Equal("gone", BF_PlayerPrefs.GetString("s", "gone"));
    }

    static string HashedKey(string key)
    {
        string salt = (string)typeof(BF_PlayerPrefs).GetField("mSaltForKey", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        // Prefs keys are hashed from the user id, the key and the private salt joined in that
        // order.
        return BF_PlayerPrefs.MakeHash(BF_PlayerPrefs.mUserID + key + salt);
    }

    [Serializable]
    class Box { public int n; }

    [Fact]
    public void BF_SaveWritesBinaryAndPngFilesAndBF_TimeMeasuresTheGap()
    {
        Play.Start(load: false);
        Directory.CreateDirectory(Play.DataPath);
        string bin = Path.Combine(Play.DataPath, "box.bin");
        // Box is marked Serializable so the binary save can write it.
        BF_Save.SaveBinaryLocalData(bin, new Box { n = 42 });
        Assert.Equal(42, BF_Save.LoadBinaryLocalData<Box>(bin).n);
        Assert.Equal(42, ((Box)BF_Save.LoadBinaryLocalData(bin)).n);
        // Both a missing file and a file that is not a binary save read back as null rather than
        // throwing.
        Assert.Null(BF_Save.LoadBinaryLocalData<Box>(bin + ".missing"));
        File.WriteAllText(bin, "not binary");
        Assert.Null(BF_Save.LoadBinaryLocalData<Box>(bin));

        string png = Path.Combine(Play.DataPath, "shot.png");
        BF_Save.SaveLocalImg(png, new Texture2D(4, 3));
        byte[] bytes = File.ReadAllBytes(png);
        // A Texture2D saved as an image begins with the PNG signature bytes.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4).ToArray());

        DateTime then = DateTime.Now.AddSeconds(-30);
        BF_Save.SaveDateTime("t", then);
        Assert.Equal(then, BF_Save.LoadDateTime("t", DateTime.MinValue));
        // Before any "BF_SaveTime" is written here, the plain call gives 0 and a limit of 50 comes
        // back whole.
        Assert.Equal(0, BF_Time.DoElapsedTime());
        Assert.Equal(50, BF_Time.DoElapsedTime(50));
        BF_PlayerPrefs.SetString("BF_SaveTime", DateTime.Now.AddSeconds(-100).ToString());
        // With the save time 100 s back, the plain call gives about 100, a limit of 160 gives
        // about 160 − 100 = 60, and 50 − 100 stops at 0.
        Assert.InRange(BF_Time.DoElapsedTime(), 99, 102);
        Assert.InRange(BF_Time.DoElapsedTime(160), 58, 61);
        Assert.Equal(0, BF_Time.DoElapsedTime(50));
    }

    [Fact]
    public void MyUtilsWritesBigNumbersWithLettersAndReadsThemBack()
    {
        // Below 1000 the fraction is dropped; above it come three decimals and a letter for each
        // power of 1000, so 1234567 is 1.235B and 1.5e15 is 1.500E.
        Assert.Equal("999", MyUtils.DoubleToString(999.9));
        Assert.Equal("1.235B", MyUtils.DoubleToString(1234567));
        Assert.Equal("1.500E", MyUtils.DoubleToString(1.5e15));
        Assert.Equal("1.500A", MyUtils.IntToString(1500));
        Assert.Equal("42", MyUtils.IntToString(42));
        Assert.Equal(1.5e6, MyUtils.StringToDouble("1.5B"), 3);
        // Two-letter suffixes carry on past the single letters: "1AA" comes back within 0.1
        // percent of 10 to the 78th, and text that is not a number reads as 0.
        Assert.InRange(MyUtils.StringToDouble("1AA") / Math.Pow(10, 3 * 26), 0.999, 1.001);
        Assert.Equal(12, MyUtils.StringToDouble("12"));
        Assert.Equal(0, MyUtils.StringToDouble("x"));
    }

    [Fact]
    public void ScoreCapsAtItsMaxAndTimerHoldsAtItsLimit()
    {
        var score = new Score();
        // 999990 + 20 = 1000010, which stops at the cap of 999999; the private _score field is
        // read directly.
        score.Add(999990);
        score.Add(20);
        Assert.Equal(999999, (int)typeof(Score).GetField("_score", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(score));
        score.Clear();
        Assert.Equal(0, (int)typeof(Score).GetField("_score", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(score));

        var timer = new Timer(2);
        // With a limit of 2, 1.5 s is not yet out and 2.5 s is; Reset starts it over.
        timer.Update(1.5f);
        Assert.False(timer.IsTimeOut);
        timer.Update(1f);
        Assert.True(timer.IsTimeOut);
        timer.Reset();
        Assert.False(timer.IsTimeOut);
    }

    [Fact]
    public void TheMachineAnswersForTheDeviceQuestions()
    {
        Play.Start();
        Vector2 centre = QuaneTro.CanvasHelper.WorldToCanvas(Vector3.zero);
        Assert.Equal(Vector2.zero.x, centre.x, 3);
        // A point orthographicSize * 720 / 1280 units right of the centre maps to canvas x 360,
        // half of a 720-wide canvas.
        Assert.Equal(360f, QuaneTro.CanvasHelper.WorldToCanvas(new Vector3(Camera.main.orthographicSize * 720 / 1280f, 0, 0)).x, 2);

        Assert.False(string.IsNullOrEmpty(BF_SystemInfomation.UUID));
        Assert.False(string.IsNullOrEmpty(BF_SystemInfomation.OSName));
        // The test host is not a mobile device and reports a model name with no spaces.
        Assert.False(BF_SystemInfomation.IsMobileDevice());
        Assert.DoesNotContain(" ", BF_SystemInfomation.DeviceModel);
        Assert.True(BF_SystemInfomation.SystemMemorySize > 0);
        Assert.True(BF_SystemInfomation.IsCountry(Application.systemLanguage));
        // No SIM: the default, or the system's country when asked to look deeper.
        Assert.Equal("kr", BF_DeviceLocale.GetCountry());
        Assert.Equal(System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName, BF_DeviceLocale.GetCountryCode(true));

        var user = new IUserData();
        user.InitUserData();
        user.SetUserNickName();
        // A fresh user with no nickname set is named guest at level 1.
        Assert.Equal("guest", user.nickName);
        Assert.Equal(1, user.level);
    }

    [Fact]
    public void TheDelegateSamplesNotifyTheirListeners()
    {
        Play.Start(load: false);
        string got = null;
        DelegateTest01.onNotify += m => got = m;
        DelegateTest01.putNotify("hi");
        Assert.Equal("hi", got);
        DelegateTest01.ballHitPaddle("p", "b");

        int before = Monster.monsterNum;
        new GameObject("sample").AddComponent<CDelegate>();
        // A GamePlayer made with new, outside a scene, throws on Die.
        Assert.Throws<NullReferenceException>(() => new GamePlayer().Die());
        EngineHost.Step(EngineHost.FrameTime);
        // The sample component adds five monsters in its first frame, and nothing reached the
        // error output while it ran.
        Assert.Equal(before + 5, Monster.monsterNum);
        Assert.Equal("", Play.Errors.ToString());
    }

    [Fact]
    public void ASkillButtonRunsItsDurationThenItsCoolDown()
    {
        Play.Start(load: false);
        var go = new GameObject("skill");
        Dradetix_SkillButton skill = go.AddComponent<Dradetix_SkillButton>();
        skill._coolTimeIcon = new GameObject("cool").AddComponent<Image>();
        skill._durationIcon = new GameObject("dur").AddComponent<Image>();
        skill._skillIcon = go.AddComponent<Button>();
        skill._text = new GameObject("text").AddComponent<Text>();
        EngineHost.Step(EngineHost.FrameTime);

        // Two seconds of skill, then three of cooldown: at 0.5 s, the 1.5 s left rounds up to
        // 00:02; at 2.1 s the cooldown fill is running; by 5.2 s the button is back and the text
        // is hidden.
        skill.UseSkill(2, 3);
        Assert.False(skill._skillIcon.interactable);
        EngineHost.Run(0.5f);
        Assert.Equal("00:02", skill._text.text);
        EngineHost.Run(1.6f);
        Assert.True(skill._coolTimeIcon.fillAmount < 1f);
        Assert.False(skill._skillIcon.interactable);
        EngineHost.Run(3.1f);
        Assert.True(skill._skillIcon.interactable);
        Assert.False(skill._text.enabled);

        // The time left is rounded up before it is split: 59.97 s reads 01:00.
        skill.UseSkill(60, 3);
        EngineHost.Step(0.03f);
        Assert.Equal("01:00", skill._text.text);
    }

    [Fact]
    public void TheProgressBarShowsItsValueAndLootDropsItsItems()
    {
        Play.Start(load: false);
        var go = new GameObject("bar");
        go.AddComponent<Image>();
        Dradetix_ProgressBar bar = go.AddComponent<Dradetix_ProgressBar>();
        bar.progressText = new GameObject("t").AddComponent<Text>();
        EngineHost.Step(EngineHost.FrameTime);
        // The value and its text follow the tweened number, and OnFullProgress sets it back to 0.
        bar.TweenedSomeValue(1);
        Assert.Equal(1f, bar.Value);
        Assert.Equal("1", bar.progressText.text);
        bar.OnFullProgress();
        Assert.Equal(0f, bar.Value);

        GameObject coin = EngineHost.Prefab(() => new GameObject("Coin"));
        Dradetix_Loot loot = new GameObject("loot").AddComponent<Dradetix_Loot>();
        loot._items = new[] { coin };
        loot._minItemToSpawn = 2;
        loot._maxItemToSpawn = 2;
        // The monster-death event makes the loot spawn; with the minimum and maximum both 2,
        // exactly two coin clones appear, each with y between -3 and -2.
        EventManager.SetMonsterDie(new GameObject("monster"));
        var drops = EngineHost.Objects().Where(g => g.name == "Coin(Clone)").ToList();
        Assert.Equal(2, drops.Count);
        Assert.All(drops, d => Assert.InRange(d.transform.position.y, -3f, -2f));
    }
}
