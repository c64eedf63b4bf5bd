/*
 * Drives the ad manager through frames and scene loads, then checks what is counted in the log,
 * which callbacks fire and which tip shows. The tests cover a manager outliving a reload, banner
 * and interstitial pacing, the three video outcomes, the no-ad path, setTimeOut, and the
 * interstitial a canvas asks for when switched on.
 */
using UnityEngine;
using Xunit;
using Activity = com.game.common.UnityMainActivity;

public class AdTests : Host
{
    class Caller : ADCallback
    {
        public string heard = "";
        public void onVideoComplete(int index) => heard += "complete" + index;
        public void onVideoFailed(int index) => heard += "failed" + index;
        public void onVideoClose(int index) => heard += "close" + index;
        public void onVideoShow(int index) => heard += "show" + index;
    }

    [Fact]
    public void OneManagerSurvivesLoadsAndPacesBannersAndInterstitials()
    {
        var manager = AdManager();
        Run(0.1f);
        Assert.Equal(3, manager.ggtype);
        Load(4);
        var copy = AdManager();
        Run(0.1f);
        // The copy added after loading level 4 is gone a frame later, and the static instance
        // still holds the first manager.
        Assert.True(copy == null);
        Assert.Same(manager, ADManager._instance);
        Run(15);
        Assert.Equal(1, Count("==showBanner=="));
        manager.showInsert();
        // A request straight after the first is held back; after 1.1 s more a third goes through,
        // so the pause needed is no longer than that.
        manager.showInsert();
        Assert.Equal(1, Count("==showInsert=="));
        Run(1.1f);
        manager.showInsert();
        Assert.Equal(2, Count("==showInsert=="));
    }

    [Fact]
    public void AfterTheMenuLoadsAgainTipsAndInterstitialsStillShow()
    {
        var manager = AdManager();
        Run(0.1f);
        Load(0);
        // A fresh manager is added as the menu would, yet the tip checked is the first manager's,
        // which outlived the load and the copy.
        AdManager();
        Run(0.1f);
        manager.showVideo(() => { });
        Assert.Equal("Reward for success", manager.GetComponent<Tips>().tipsText.text);
        // Asked for with a 0.1 s delay, the interstitial is only counted after the frames that
        // follow.
        DXAdTool.Instance.ShowInsertAD(0.1f);
        Run(0.2f);
        Assert.Equal(1, Count("==showInsert=="));
    }

    [Fact]
    public void VideoOutcomesReachTheCallerAndShowTheirTips()
    {
        var manager = AdManager();
        Run(0.1f);
        var caller = new Caller();
        manager.showVideo(caller, 7);
        Assert.Equal("show7complete7", caller.heard);
        Assert.Equal("Reward for success", Tips.Instance.tipsText.text);
        Run(2.1f);
        Assert.False(Tips.Instance.tipsText.gameObject.activeSelf);

        int rewards = 0, refusals = 0;
        // videoOutcome picks the callback the next video raises; onVideoFailed calls only the
        // second delegate.
        Activity.videoOutcome = "onVideoFailed";
        manager.showVideo(() => rewards++, () => refusals++);
        Assert.Equal((0, 1), (rewards, refusals));
        Assert.Equal("No advertising for the time being", Tips.Instance.tipsText.text);
        Activity.videoOutcome = "onVideoClose";
        manager.showVideo(caller, 8);
        Assert.Equal("show7complete7show8close8", caller.heard);
        Assert.Equal("No reward for not watching full video", Tips.Instance.tipsText.text);
        Activity.videoOutcome = "onVideoComplete";
        manager.showVideo(() => rewards++);
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void WithoutAdsTheRewardComesAtOnceAndTimeOutsRunOnce()
    {
        // With ggtype 0 from the activity and the CN region, showVideo rewards at once; with
        // pay_noad set it still does after ggtype becomes 1, and no showVideo entry is counted.
        Activity.ggtype = 0;
        var manager = AdManager(ADManager.gnhw.CN);
        Run(0.1f);
        Assert.Equal(0, manager.ggtype);
        int rewards = 0, timeOuts = 0;
        manager.showVideo(() => rewards++);
        Assert.Equal("观看视频完成，获得奖励", Tips.Instance.tipsText.text);
        manager.ggtype = 1;
        PlayerPrefs.SetInt("pay_noad", 1);
        manager.showVideo(() => rewards++);
        Assert.Equal(2, rewards);
        Assert.Equal(0, Count("showVideo\n"));
        manager.setTimeOut(() => timeOuts++, 1);
        Run(0.9f);
        Assert.Equal(0, timeOuts);
        Run(2);
        Assert.Equal(1, timeOuts);
        int rounds = 0;
        System.Action again = null;
        // In the one 1.1 s frame both pending timeouts fire once (1 + 10 = 11, rounds 1); the
        // timeout again schedules then waits for later frames, and Run(3) brings rounds to 3.
        again = () => { if (++rounds < 3) manager.setTimeOut(again, 1); };
        manager.setTimeOut(() => timeOuts += 10, 1);
        manager.setTimeOut(again, 1);
        PlayerLoop.RunFrame(1.1f);
        Assert.Equal((11, 1), (timeOuts, rounds));
        Run(3);
        Assert.Equal(3, rounds);
    }

    [Fact]
    public void EnablingAskesForAnInterstitialUnlessTheIntroCameraSkipsIt()
    {
        AdManager();
        // The static isFirstNoShow is reset through reflection, since a static field keeps its
        // value from earlier tests.
        typeof(AutoShowInsertOnEnable).GetField("isFirstNoShow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);
        var hud = Make("Canvas");
        hud.AddComponent<DxCanvasManager>();
        hud.AddComponent<AutoShowInsertOnEnable>();
        var mover = IntroCamera();
        Run(2);
        Assert.True(hud.activeSelf);
        Assert.False(mover.cameraa.activeSelf);
        Assert.Equal(0, Count("==showInsert=="));
        hud.SetActive(false);
        hud.SetActive(true);
        // Switching the canvas off and on asks for an interstitial that is counted after 0.4 s but
        // not after 0.2 s.
        Run(0.2f);
        Assert.Equal(0, Count("==showInsert=="));
        Run(0.2f);
        Assert.Equal(1, Count("==showInsert=="));
    }
}
