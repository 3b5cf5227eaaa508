/*
 * Drives the store, video-ad and CSV-to-class helpers through the game's own entry points after a
 * fresh Play.Start, and checks what reaches the player's data or the output text. Each test starts
 * its own session, so purchases, ad results and generated text do not carry from one test to the
 * next.
 */
using EVVONEX;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void AShopPackEndsUnpaidAndAPaidOneStillGrantsNothing()
    {
        Play.Start();
        Play.Click("Btn_Shop_pop");
        Play.Click("Shop_Pack1");
        Assert.Equal(0, Play.Data._jewel);
        Assert.Equal(0, Play.Data.gold);

        // Pay reports the purchase as Complete, yet the jewel and gold totals stay at zero and the
        // product has no local price string.
        Assert.Equal(PurchaseProcessingResult.Complete, StandInStore.Pay(IAP_manager.kProductIDConsumable_01));
        Assert.Equal(0, Play.Data._jewel);
        Assert.Equal(0, Play.Data.gold);
        Assert.Equal(string.Empty, IAP_manager.GeLocalPrice(IAP_manager.kProductIDConsumable_01));

        // A purchase that starts is not reported failed at once: its callback hears the store.
        int toldAtOnce = 0;
        // Play.Start sets delegate statics back to null, so this handler is dropped before the
        // next test.
        IAP_manager.onPurchased += v => toldAtOnce++;
        bool? bought = null;
        IAP_manager.BuyProductID2(IAP_manager.kProductIDConsumable_02, v => bought = v);
        Assert.Equal(0, toldAtOnce);
        Assert.False(bought);
        Assert.Equal(0, Play.Data._jewel);
    }

    [Fact]
    public void AVideoAdReportsTrueWhenFinishedAndFalseWhenNoneIsReady()
    {
        Play.Start();
        bool? played = null;
        UnityAdsHelper.instance.PlayUnityVideoAd(v => played = v);
        Assert.True(played);

        // Start reset the advertisement state, so the first ad finishes; setting nextResult makes
        // the next one end skipped.
        Advertisement.nextResult = ShowResult.Skipped;
        UnityAdsHelper.instance.PlayUnityVideoAd(v => played = v);
        Assert.False(played);

        Advertisement.Reset();
        played = null;
        UnityAdsHelper.instance.PlayUnityVideoAd(v => played = v);
        Assert.False(played);
    }

    [Fact]
    public void C2TDemoTurnsACsvIntoClassSourceAndLeavesEmptyInputAlone()
    {
        Play.Start(load: false);
        var go = new GameObject("C2T");
        C2TDemo demo = go.AddComponent<C2TDemo>();
        demo.input = new GameObject("in").AddComponent<InputField>();
        demo.output = new GameObject("out").AddComponent<Text>();
        // One frame lets the new components start up before Generate reads their fields.
        EngineHost.Step(EngineHost.FrameTime);

        demo.Generate();
        Assert.Equal(string.Empty, demo.output.text);

        // Quoted cells may hold commas, and "" stands for one quote.
        demo.input.text = "\"id\",speed,name,count\n1,2.5,\"scout, \"\"fast\"\"\",4\n";
        // The quoted comma and the doubled quotes keep the third column one string cell, so four
        // fields come out: id and count read as int, speed as float.
        demo.Generate();
        Assert.Contains("public class SampleTable", demo.output.text);
        Assert.Contains("public int id;", demo.output.text);
        Assert.Contains("public float speed;", demo.output.text);
        Assert.Contains("public string name;", demo.output.text);
        Assert.Contains("public int count;", demo.output.text);
    }
}
