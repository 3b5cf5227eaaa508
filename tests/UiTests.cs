/*
 * Drives the option, laboratory, quit and cheat windows by clicks and key presses, then restarts
 * on the same data path to check what was saved. Language and sound choices go to BF_App and
 * PlayerPrefs, the back key closes windows innermost first, and the cheat panel clamps the stage
 * and writes money straight into PlayerData.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void LanguageAndSoundChoicesAreSavedAndFollowed()
    {
        Play.Start();
        Play.Click("Btn_Option_pop");
        Play.Run(0.1f);
        // Each language toggle is named by its c_langauge_type number, and English is the default
        // choice.
        Assert.True(Play.Get<Toggle>(((int)c_langauge_type.en).ToString()).isOn);
        // Turning Korean on saves it at once and turns English off.
        Play.Get<Toggle>(((int)c_langauge_type.ko).ToString()).isOn = true;
        Assert.Equal((int)c_langauge_type.ko, BF_App.Instance.LoadLanguage());
        Assert.False(Play.Get<Toggle>(((int)c_langauge_type.en).ToString()).isOn);
        Play.Click("Btn_Laboratory_pop");
        Assert.Equal("연구소", Play.Text("Laboratory_pop_Title"));
        Assert.Equal("주포", Play.Text("Lab1_Title"));

        // F1 moves from Korean to English, and from id to Korean.
        Play.Key(KeyCode.F1);
        Assert.Equal((int)c_langauge_type.en, BF_App.Instance.LoadLanguage());
        BF_App.Instance.SaveLanguage((int)c_langauge_type.id);
        Play.Key(KeyCode.F1);
        Assert.Equal((int)c_langauge_type.ko, BF_App.Instance.LoadLanguage());

        Play.Click("Btn_Option_pop");
        Play.Get<Toggle>("Sound_Toggle").isOn = false;
        // The music source stays enabled in the running session; the saved off setting only takes
        // hold after the restart below, while effects stay on.
        Assert.True(Play.Get<AudioSource>("Sound_BGM").enabled);
        Play.Start(Play.DataPath);
        Assert.False(Play.Get<AudioSource>("Sound_BGM").enabled);
        Assert.True(Play.Get<AudioSource>("Sound_SoundEffect").enabled);
        Assert.Equal("주포", BF_Table.Instance.GetTblStringCommon(30002).language[BF_App.Instance.LoadLanguage()].str);

        // The option window shows the saved choice, and turning it back on saves it.
        Play.Click("Btn_Option_pop");
        Assert.False(Play.Get<Toggle>("Sound_Toggle").isOn);
        Assert.True(Play.Get<Toggle>("SoundEffect_Toggle").isOn);
        Play.Get<Toggle>("Sound_Toggle").isOn = true;
        // The choice lands in PlayerPrefs as 1 under "Sound", read directly rather than through
        // BF_PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void TheBackKeyClosesTheSubWindowThenTheWindowThenOpensTheQuitWindow()
    {
        Play.Start();
        Play.Click("Btn_Laboratory_pop");
        Play.Click("Lab0_Icon");
        Assert.NotNull(Play.Obj("LabPreView"));
        Play.Key(KeyCode.Escape);
        Assert.Null(Play.Obj("LabPreView"));
        Assert.NotNull(Play.Obj("Laboratory_pop"));
        Play.Key(KeyCode.Escape);
        Assert.Null(Play.Obj("Laboratory_pop"));
        // With no window left open, Escape opens the quit window, and Escape again closes it.
        Play.Key(KeyCode.Escape);
        Assert.NotNull(Play.Obj("Quit_pop"));
        Play.Key(KeyCode.Escape);
        Assert.Null(Play.Obj("Quit_pop"));
        Assert.False(Dradetix_Popup.IsShow);

        Play.Key(KeyCode.Escape);
        Play.Data.gold = 42;
        // Quit saves before the host stops, so the 42 gold comes back after the restart.
        Play.Click("Quit");
        Assert.True(EngineHost.HasQuit);
        Play.Start(Play.DataPath);
        Assert.Equal("42", Play.Text("Gold"));
    }

    [Fact]
    public void TheCheatPanelSetsTheStageWithinBoundsAndAddsOrErasesMoney()
    {
        Play.Start();
        Play.Click("Btn_Cheat_pop");
        Play.Get<InputField>("Cheat_planetNum").text = "5000";
        Play.Get<InputField>("Cheat_monsterNum").text = "-3";
        Play.Click("Cheat_btn");
        // Planet 5000 is clamped to 1000 and monster -3 to 0; the second pass lifts planet 0 to 1
        // and lowers monster 12 to 9.
        Assert.Equal(1000, Play.Data._planetID);
        Assert.Equal(0, Play.Data._monsterID);
        Play.Get<InputField>("Cheat_planetNum").text = "0";
        Play.Get<InputField>("Cheat_monsterNum").text = "12";
        Play.Click("Cheat_btn");
        Assert.Equal(1, Play.Data._planetID);
        Assert.Equal(9, Play.Data._monsterID);

        Play.Get<InputField>("Cheat_goldAmount").text = "250";
        Play.Get<InputField>("Cheat_redJewelAmount").text = "7";
        Play.Get<InputField>("Cheat_greenJewelAmount").text = "3";
        Play.Click("Cheat_btnGetGold");
        Play.Click("Cheat_btnGetRedJewel");
        Play.Click("Cheat_btnGetGreenJewel");
        Assert.Equal(250, Play.Data.gold);
        Assert.Equal(7, Play.Data._jewel);
        Assert.Equal(3, Play.Data._coin);
        Assert.Equal("250", Play.Text("Gold"));
        Play.Click("Cheat_btnEraseAll");
        Assert.Equal(0, Play.Data.gold + Play.Data._jewel + Play.Data._coin);
        Assert.Equal("0", Play.Text("Coin"));

        Play.Get<InputField>("Cheat_planetNum").text = "7";
        Play.Get<InputField>("Cheat_monsterNum").text = "";
        // An empty monster field throws a FormatException that the engine writes to the error
        // output, yet planet 7 is already set by then and monster 9 stays.
        Play.Click("Cheat_btn");
        Assert.Equal(7, Play.Data._planetID);
        Assert.Equal(9, Play.Data._monsterID);
        Assert.Contains("FormatException", Play.Errors.ToString());
        Play.Get<InputField>("Cheat_goldAmount").text = "";
        // An empty gold field adds nothing.
        Play.Click("Cheat_btnGetGold");
        Assert.Equal(0, Play.Data.gold);
    }
}
