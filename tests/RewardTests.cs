/*
 * Tests the reward wheel and the daily-bonus timers by forcing the wheel to stop at chosen angles
 * and by backdating stored timestamps, then checking PlayerPrefs keys, static flags and UI state.
 * StopAt drives one stop per call, and Ago writes past times that the bonus reads back as elapsed
 * spans. PlayerPrefs and the static DailyBonus.LetsSpin persist between calls, so tests clear or
 * set them before relying on them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : Host
{
    protected static SpinningWheel Wheel()
    {
        var wheel = Add<SpinningWheel>("Wheel");
        wheel.Spinbutton = Make("SpinButton");
        wheel.reward = Add<Text>("Reward");
        wheel.CashReward_Panel = Hidden("CashRewardPanel");
        wheel.CashReward = Add<Text>("CashReward");
        return wheel;
    }

    /// <summary>Lets the wheel stop at once at the given angle.</summary>
    static void StopAt(SpinningWheel wheel, float angle)
    {
        wheel.transform.localEulerAngles = new Vector3(0, 0, angle);
        // With so small a timer, the single 0.02 s frame below runs it out, so the wheel stops on
        // the angle set above.
        wheel.timer = 0.001f;
        wheel.SpinFunction();
        PlayerLoop.RunFrame(0.02f);
    }

    [Fact]
    public void ACashSectorPaysAndAReSpinSectorSpinsAgain()
    {
        var wheel = Wheel();
        Run(0.02f);
        DailyBonus.LetsSpin = true;
        StopAt(wheel, 50);
        Assert.Equal(10, PlayerPrefs.GetInt("cash"));
        Assert.Equal("You Have Been Rewarded 10$ Cash !!!", wheel.CashReward.text);
        Assert.True(wheel.CashReward_Panel.activeSelf);
        Assert.Equal(250, PlayerPrefs.GetFloat("spintimer"));
        Assert.True(PlayerPrefs.HasKey("timeHr"));
        Assert.False(DailyBonus.LetsSpin || wheel.spin || wheel.Spinbutton.activeSelf);
        // Angle 25 is a re-spin sector: spin turns back on with a fresh timer between 3.9 and 6,
        // and cash stays at 10.
        StopAt(wheel, 25);
        Assert.True(wheel.spin);
        Assert.InRange(wheel.timer, 3.9f, 6);
        Assert.Equal(10, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void EverySectorKeepsItsPrizeAndTheTwelveHourClock()
    {
        var wheel = Wheel();
        Run(0.02f);
        foreach (var (angle, cash) in new[] { (350, 5), (80, 0), (110, 15), (170, 20), (200, 0), (240, 25), (300, 30), (330, 0) })
        {
            // Cleared per sector so each stop's cash is read from zero; zero-cash sectors still
            // start the twelve-hour clock.
            PlayerPrefs.DeleteAll();
            StopAt(wheel, angle);
            Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
            Assert.True(PlayerPrefs.HasKey("timeHr"));
            Assert.False(PlayerPrefs.HasKey("PlayDate") || wheel.spin);
        }
        foreach (var angle in new[] { 140, 270 })
        {
            StopAt(wheel, angle);
            Assert.True(wheel.spin);
            // Reset so the next re-spin angle is checked from a stopped wheel.
            wheel.spin = false;
        }
    }

    static DailyBonus Bonus()
    {
        var bonus = Add<DailyBonus>("DailyBonus");
        bonus.time = Add<Text>("HourTimer");
        bonus.hrstime = Add<Text>("SpinTimer");
        PlayerLoop.RunFrame(0.02f);
        return bonus;
    }

    /// <summary>
    /// Stores that moment in the past as a culture-formatted string, which Convert.ToDateTime reads
    /// back.
    /// </summary>
    static void Ago(string key, TimeSpan span) => PlayerPrefs.SetString(key, (DateTime.Now - span).ToString());

    [Fact]
    public void AFreshInstallStartsWithBothTimersPassedAndTheSpinButtonShown()
    {
        var wheel = Wheel();
        wheel.Spinbutton.SetActive(false);
        var bonus = Bonus();
        Assert.False(bonus.time.gameObject.activeSelf);
        Assert.True(DailyBonus.LetsSpin);
        Assert.True(wheel.Spinbutton.activeSelf);
    }

    [Fact]
    public void TheCountdownsAndTheDayCheckReadWholeSpans()
    {
        PlayerPrefs.SetInt("first", 1);
        Ago("PlayDate", TimeSpan.Zero);
        Ago("time", TimeSpan.FromMinutes(10));
        Ago("timeHr", TimeSpan.FromHours(11.5));
        var bonus = Bonus();
        // Ten minutes into the hour leaves just under 50 minutes, so 49 whole minutes lead the
        // text.
        Assert.StartsWith("49 : ", bonus.time.text);
        // 11.5 of 12 hours leaves just under 30 minutes, shown as 0 hours and 29 whole minutes.
        Assert.StartsWith("0 : 29 : ", bonus.hrstime.text);
        Assert.False(DailyBonus.LetsSpin || bonus.dayPast);
        Ago("time", TimeSpan.FromMinutes(61));
        Ago("timeHr", TimeSpan.FromHours(25));
        PlayerLoop.RunFrame(0.02f);
        Assert.False(bonus.time.gameObject.activeSelf);
        Assert.True(DailyBonus.LetsSpin);
        Ago("PlayDate", TimeSpan.FromHours(25));
        bonus.dayCheck();
        Assert.True(bonus.dayPast);
        // A day-old PlayDate sets dayPast and rewrites PlayDate to the present.
        Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("PlayDate")) < TimeSpan.FromMinutes(1));
        // Three days back is more than one day, so dayPast stays false and d resets from 4 to 0.
        Ago("PlayDate", TimeSpan.FromDays(3));
        PlayerPrefs.SetInt("d", 4);
        bonus.dayCheck();
        Assert.False(bonus.dayPast);
        Assert.Equal(0, PlayerPrefs.GetInt("d"));
    }
}
