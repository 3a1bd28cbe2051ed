/*
 * Checks how a level run opens: the saved level picks the specifics object and start position,
 * level 0 first shows a 7-second video intro, level 2 opens the rate-us popup after ten seconds,
 * the start popup's OK shows interstitial 12, and the countdown text runs down until the level
 * fails.
 */
using UnityEngine;
using Utility;
using Xunit;

public class LevelStartTests
{
    [Theory]
    [InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)]
    [InlineData(5)] [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)]
    public void SavedLevelStartsThatLevelAndPausesIntoTheStartPopup(int saved)
    {
        // Level 0's 7-second intro shifts its steps, giving 8.9 seconds there and 1.9 elsewhere,
        // with the popup due 0.2 seconds later.
        double intro = saved == 0 ? 7 : 0;
        Play.Start(saved, intro + 1.9);
        // The running level is one above the saved value: saved 3 runs level 4, with
        // Level4Specifics.
        Assert.Equal(saved + 1, LevelState.CurrentLevel);
        Assert.True(Play.On("Level" + (saved + 1) + "Specifics"));
        Assert.Same(Play.Find("Level" + (saved + 1) + "Specifics"), Play.Level.getLevelSpecifics());
        Assert.Equal(Play.Find("Level" + (saved + 1) + "Position0").transform.position, Play.Level.m_Player.transform.position);
        Assert.NotEmpty(Play.Master.m_InstructionText.text);
        Assert.Equal(Play.Master.m_InstructionText.text, Play.Master.m_StartInfoText.text);
        Assert.False(Play.On("StartPanel"));
        Assert.Equal(1, Time.timeScale);

        Host.Step(0.2);
        Assert.True(Play.On("StartPanel"));
        Assert.Equal(0, Time.timeScale);
    }
}

public class LevelIntroTests
{
    [Fact]
    public void LevelZeroShowsTheVideoCameraForSevenSecondsFirst()
    {
        Play.Start(0, 6.9);
        Assert.True(Play.On("VideoCamera"));
        Assert.False(Play.On("PlayerCamera"));
        Host.Step(0.2);
        Assert.Null(Play.Find("VideoCamera"));
        Assert.True(Play.On("PlayerCamera"));
        Assert.False(Play.On("StartPanel"));
    }

    [Fact]
    public void LevelTwoOpensRateUsAfterTenSecondsOfPlay()
    {
        Play.Begin(2);
        // Begin has already stepped 2.1 seconds, so 7.9 more reaches 10.0 and 0.2 more passes it.
        Host.Step(7.9);
        Assert.False(Play.On("RateUsPanel"));
        Host.Step(0.2);
        Assert.True(Play.On("RateUsPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StartOkShowsInterstitialTwelveAndRunsTime()
    {
        Play.Start(3, 2.1);
        Play.Click("startok");
        Assert.True(Play.Saw("interstitial 12"));
        Assert.False(Play.On("StartPanel"));
        Assert.False(Play.On("UpButton"));
        Assert.Equal(1, Time.timeScale);
    }
}

public class CountdownTests
{
    [Fact]
    public void CountdownRunsFrom250SecondsAndFailsTheLevelAtZero()
    {
        Play.Begin(3);
        // Begin steps 2.1 of the 250 seconds, leaving 247.9, shown floored as 4:07; 247.9 more
        // gives 0:00 with play still on, and 0.2 more runs out.
        Assert.Equal("4:07", Play.Level.m_TimeText.text);
        Host.Step(247.9);
        Assert.Equal("0:00", Play.Level.m_TimeText.text);
        Assert.True(Play.On("Joystick"));
        Host.Step(0.2);
        Assert.False(Play.On("Joystick"));
        Assert.False(Play.On("TimerPanel"));
        Assert.Equal("0:00", Play.Level.m_TimeText.text);
    }

    [Fact]
    public void TimerShowsMinutesAndTwoDigitSeconds()
    {
        Play.Begin(3);
        // The 0.02-second step leaves 125.70 seconds, that is 2 minutes 5.7 seconds, shown as
        // 2:05.
        Play.Level.time = 125.72f;
        Host.Step(0.02);
        Assert.Equal("2:05", Play.Level.m_TimeText.text);
    }
}
