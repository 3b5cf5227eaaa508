/*
 * Follows a session from the loading scene into play, through a save and restart on the same data
 * path, and through pause and resume. Restarting with Play.DataPath keeps the saved prefs while
 * Play.Start clears the statics, so whatever comes back was read from the save.
 */
using System;
using System.Linq;
using EVVONEX;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingSceneShowsLoadingThenEndsInTheGameScene()
    {
        Play.Start(load: false);
        // Registering and loading by hand lets the test grab the loading text before the first
        // frame runs.
        GameScenes.Register();
        EngineHost.LoadScene(0);
        var text = Play.Get<UnityEngine.UI.Text>("LoadingText");
        EngineHost.Step(EngineHost.FrameTime);
        Assert.Equal("Loading...", text.text);
        Play.Run(0.5f);
        Assert.NotNull(Play.Obj("World"));
        Assert.Null(Play.Obj("LoadingScreen"));
        Assert.Equal("1", Play.Text("Planet"));
        Assert.Equal("1 / 10", Play.Text("MonsterNum"));
        Assert.Equal("20", Play.Text("MonsterHP"));
        Assert.Equal("0", Play.Text("Gold"));
    }

    [Fact]
    public void ARestartReadsTheSavedProgressBackAndResetDataClearsIt()
    {
        Play.Start();
        Play.Data._planetID = 3;
        Play.Data._monsterID = 4;
        Play.Data._MonsterHP = 77;
        Play.Data.gold = 500;
        EngineHost.Pause();
        string save = Play.DataPath;
        // The key is MakeHash of the plain key name plus the private salt; the stored text does
        // not hold the field name in the clear.
        string stored = PlayerPrefs.GetString(BF_PlayerPrefs.MakeHash("KEY_PLAYER_LOCAL_DATA" + SaltOf()));
        Assert.DoesNotContain("_planetID", stored);

        Play.Start(save);
        Assert.Equal("3", Play.Text("Planet"));
        // _monsterID counts from 0, so 4 reads as 5 / 10.
        Assert.Equal("5 / 10", Play.Text("MonsterNum"));
        Assert.Equal("77", Play.Text("MonsterHP"));
        Assert.Equal("500", Play.Text("Gold"));

        Play.Click("Btn_Cheat_pop");
        Play.Click("Btn_ResetData");
        // Reset empties the save but leaves the live data at planet 3; only the next start falls
        // back to planet 1.
        Assert.Equal(string.Empty, BF_Save.LoadStringLocalData("KEY_PLAYER_LOCAL_DATA"));
        Assert.Equal(3, Play.Data._planetID);
        Play.Start(save);
        Assert.Equal("1", Play.Text("Planet"));
    }

    static string SaltOf()
    {
        return (string)typeof(BF_PlayerPrefs).GetField("mSaltForKey", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
    }

    [Fact]
    public void PauseSavesAndResumeTakesTheTimeAwayFromExplorationsAndBuffs()
    {
        Play.Start();
        Play.Data._ExplorationInfo[0].time = 100;
        Play.Data._ExplorationInfo[1].time = 10000;
        Play.Data._buffInfo[0].time = 100;
        EngineHost.Pause();
        Assert.Contains("_ExplorationInfo", BF_Save.LoadStringLocalData("KEY_PLAYER_LOCAL_DATA"));
        // Two hours away.
        BF_App.Instance.WriteTimestamp("unbiasedTimer", DateTime.Now.AddHours(-2));
        EngineHost.Resume();
        Assert.Equal(0, Play.Data._ExplorationInfo[0].time);
        Assert.InRange(Play.Data._ExplorationInfo[1].time, 2790, 2805);
        Assert.Equal(0, Play.Data._buffInfo[0].time);

        // Every resume takes its time away off, not the first alone.
        EngineHost.Pause();
        // 2800 − 1000 leaves about 1800.
        BF_App.Instance.WriteTimestamp("unbiasedTimer", DateTime.Now.AddSeconds(-1000));
        EngineHost.Resume();
        Assert.InRange(Play.Data._ExplorationInfo[1].time, 1790, 1805);
    }
}
