using System.Linq;
using EVVONEX;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingSceneEndsInGameSceneWithTheSavedData()
    {
        Play.Start(load: false);
        GameScenes.Register();
        EngineHost.LoadScene(0);
        Assert.Equal("Loading...", GetLoadingTextAfterOneFrame());
        Play.Run(0.5f);
        Assert.NotNull(Play.Obj("World"));
        Assert.Null(Play.Obj("LoadingScreen"));
        Assert.Equal("1", Play.Text("Planet"));
        Assert.Equal("1 / 10", Play.Text("MonsterNum"));
        Assert.Equal("20", Play.Text("MonsterHP"));
        Assert.Equal("0", Play.Text("Gold"));
    }

    static string GetLoadingTextAfterOneFrame()
    {
        var text = Play.Get<UnityEngine.UI.Text>("LoadingText");
        EngineHost.Step(EngineHost.FrameTime);
        return text.text;
    }

    [Fact]
    public void TapsHurtTheMonsterAndAKillMovesOn()
    {
        Play.Start();
        Play.Data._manualCriticalProb = 0;
        Play.Fire(1);
        Assert.Equal(10, Play.Data._MonsterHP);
        Assert.Equal("10", Play.Text("MonsterHP"));
        Play.Fire(1);
        Assert.Equal(1, Play.Data._monsterID);
        Assert.Equal("2 / 10", Play.Text("MonsterNum"));
        Assert.Contains(EngineHost.Objects(), g => g.activeInHierarchy && g.name.StartsWith("Loot_"));
    }
}
