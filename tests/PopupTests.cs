/*
 * Checks the fail, skip, success and menu popups by clicking GameManagerMaster's button methods
 * through Play.Click and stepping simulated time. Failure tests run the countdown out, success
 * tests follow the camera orbit into the interstitial and popup, and menu tests cover pause,
 * restart, home, rate-us, instructions and the report. Each test starts a new run, and later
 * assertions read state left by earlier clicks in the same test.
 */
using Managers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utility;
using Xunit;

public class FailTests
{
    /// <summary>
    /// Leaves a hundredth of a second on the countdown so the next 0.1-second step runs it out.
    /// </summary>
    static void Fail()
    {
        Play.Level.time = 0.01f;
        Host.Step(0.1);
    }

    [Fact]
    public void FailWindowAlternatesFailAndSkipPanelsOverARestart()
    {
        Play.Begin(3);
        Fail();
        // 0.1 + 1.8 = 1.9 seconds after the time runs out the window is still closed; at 2.1 the
        // failed panel has opened.
        Host.Step(1.8);
        Assert.False(Play.On("FailedPanel"));
        Host.Step(0.2);
        Assert.True(Play.Saw("sound Fail"));
        Assert.True(Play.On("FailedPanel"));
        Assert.False(Play.On("FailSkipPanel"));
        Assert.Equal(0, Time.timeScale);

        Play.Click("Restart");
        Host.Step(2.1);
        Play.Click("startok");
        // After a restart the second failure shows the skip panel instead of the failed panel, and
        // the fail counter reads 0 again.
        Fail();
        Host.Step(2);
        Assert.True(Play.On("FailSkipPanel"));
        Assert.False(Play.On("FailedPanel"));
        Assert.Equal(0, LevelState.getfailCounter());
    }

    [Fact]
    public void FailButtonsMoveBetweenPanelsAndOneFailureOpensOneWindow()
    {
        Play.Begin(3);
        Fail();
        Host.Step(2);
        Play.Click("okdone");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Saw("sound OhNo"));
        // Three more seconds without a new failure open no further window.
        Host.Step(3);
        Assert.False(Play.On("FailSkipPanel"));

        Play.Click("skip");
        Assert.False(Play.On("FailedPanel"));
        Assert.Equal(0, Time.timeScale);

        // The panel is forced on directly so each button starts from the same state.
        Play.Master.failSkip.SetActive(true);
        Play.Click("skipno");
        Assert.False(Play.On("FailSkipPanel"));
        Assert.True(Play.On("FailedPanel"));

        Play.Master.failSkip.SetActive(true);
        // Time is set running first so that SkipNoButton's stopping of it shows.
        Time.timeScale = 1;
        Play.Click("SkipNoButton");
        Assert.False(Play.On("FailSkipPanel"));
        Assert.True(Play.On("FailedPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SkipYesCompletesTheLevelAndSkipLevelOnlyStoresProgress()
    {
        Play.Start(3, 2.1);
        PlayerPrefs.SetInt("TotalScore", 1000);
        // 1000 + 500 = 1500, and the saved level moves from 3 to 4.
        Play.Click("SkipYesButton");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));

        Play.Start(5, 2.1);
        // From saved 5 only the level is written, as 6; no score key is created.
        Play.Click("SkipLevel");
        Assert.Equal(6, PlayerPrefs.GetInt("Level"));
        Assert.False(PlayerPrefs.HasKey("TotalScore"));
    }
}

public class SuccessTests
{
    [Fact]
    public void SuccessOrbitsTheCameraThenShowsTheInterstitialAndSuccessPopup()
    {
        Play.Begin(1);
        Play.Level.Success();
        // The 1.9- and 0.2-second steps bracket the 2-second point where the orbit starts.
        Host.Step(1.9);
        Assert.True(Play.Level.m_Player.GetComponent<JoystickEvent>().enabled);
        Host.Step(0.2);
        GameObject camera = Play.Level.m_PlayerCamera;
        Assert.False(Play.Level.m_Player.GetComponent<JoystickEvent>().enabled);
        Assert.True(camera.GetComponent<RotateAroundObject>().enabled);
        Assert.False(camera.GetComponent<CameraRelated.VehicleCamera>().enabled);
        Assert.Same(Play.Level.m_Player.transform, camera.GetComponent<RotateAroundObject>().player);
        Assert.False(Play.On("SecondaryHud"));
        Assert.False(Play.On("Joystick"));
        Assert.True(Play.Saw("sound Success"));
        Assert.Equal(0.2f, Play.Master.GetComponent<AudioSource>().volume);

        // 2.1 + 4.5 = 6.6 seconds after Success the interstitial has shown; at 7.2 the success
        // popup is open.
        Host.Step(4.5);
        Assert.True(Play.Saw("interstitial 7"));
        Assert.False(Play.On("SuccessPanel"));
        Host.Step(0.6);
        Assert.True(Play.On("SuccessPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(camera.GetComponent<RotateAroundObject>().enabled);
    }

    /// <summary>
    /// The placement is saved + 6 for saves 0 to 4 and saved + 1 for saves 5 to 9: saved 7 gives 8.
    /// </summary>
    [Theory]
    [InlineData(0, 6)] [InlineData(1, 7)] [InlineData(2, 8)] [InlineData(3, 9)] [InlineData(4, 10)]
    [InlineData(5, 6)] [InlineData(6, 7)] [InlineData(7, 8)] [InlineData(8, 9)] [InlineData(9, 10)]
    public void ClearedLevelShowsTheInterstitialOfItsLevelOnce(int saved, int placement)
    {
        Play.Begin(saved);
        // Clearing the log counts only interstitials shown after the level is cleared; the
        // one-element match means exactly once.
        Host.Log.Clear();
        LevelState.MakelevelCleared();
        Host.Step(3);
        Assert.Equal(new[] { "interstitial " + placement }, Host.Log.FindAll(line => line.StartsWith("interstitial")));
    }

    [Fact]
    public void ShowSuccessPopUpOpensItAndAftersSuccessClosesIt()
    {
        Play.Begin(3);
        Play.Click("ShowSuccessPopUp");
        Assert.False(Play.On("InstructionPanel"));
        Host.Step(2.1);
        Assert.True(Play.On("SuccessPanel"));
        Assert.Equal(0, Time.timeScale);
        Play.Click("aftersSuccess");
        Assert.False(Play.On("SuccessPanel"));
    }

    [Fact]
    public void NextAddsScoreAndLoadsTheNextLevel()
    {
        Play.Begin(3);
        GameManagerMaster before = Play.Master;
        Play.Click("Next");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        // A different master shows the scene was built again.
        Assert.NotSame(before, Play.Master);
        Host.Step(0.1);
        Assert.Equal(5, LevelState.CurrentLevel);
        Assert.Equal("School Bus has arrived, give him bag \n he's waiting outside!", Play.Master.m_InstructionText.text);
    }
}

public class MenuTests
{
    [Fact]
    public void EscapeOrPauseMenuStopsTimeAndResumeRunsIt()
    {
        Play.Begin(3);
        Host.Key(KeyCode.Escape);
        Assert.True(Play.On("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Play.Click("Resume");
        Assert.False(Play.On("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Play.Click("PauseMenu");
        Assert.True(Play.On("PausePanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelAndHomeLoadsTheMenu()
    {
        Play.Begin(3);
        GameManagerMaster before = Play.Master;
        Play.Click("Restart");
        Assert.True(Play.Saw("interstitial 4"));
        Assert.NotSame(before, Play.Master);
        Host.Step(0.1);
        Assert.Equal(4, LevelState.CurrentLevel);

        // Both flags are set first so that Home clearing them can be seen.
        VideoLogo.showlogo = LogoPresetation.firstLaunch = true;
        Play.Click("Home");
        Assert.True(Play.Saw("interstitial 5"));
        Assert.False(VideoLogo.showlogo);
        Assert.False(LogoPresetation.firstLaunch);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Play.Find("GameManager"));
    }

    [Fact]
    public void RateUsOpensTheStorePageAndLaterOrCargameClosesIt()
    {
        Play.Begin(3);
        foreach (string button in new[] { "Rateus", "later", "cargame" })
        {
            // The panel is reopened and time stopped on each pass so every button starts from the
            // same state.
            Play.Master.rateus.SetActive(true);
            Time.timeScale = 0;
            Play.Click(button);
            Assert.False(Play.On("RateUsPanel"));
            Assert.Equal(1, Time.timeScale);
        }
        Assert.True(Play.Saw("open URL market://details?id=" + Adpack.PACKAGE_NAME));
    }

    [Fact]
    public void InstructionsShowHideAndTakeTheirTexts()
    {
        Play.Start(3);
        // The method name is used as it is spelled.
        Play.Click("ShowInstructnions");
        Assert.True(Play.On("InstructionPanel"));
        Assert.False(Play.On("UpButton"));
        Play.Click("HideInstructions");
        Assert.False(Play.On("InstructionPanel"));
        Play.Click("setInstructions", "Find the keys");
        Play.Click("setStartInfo", "Go");
        Assert.Equal("Find the keys", Play.Master.m_InstructionText.text);
        Assert.Equal("Go", Play.Master.m_StartInfoText.text);
    }

    [Fact]
    public void ClosingTheReportRunsTheLevelsTrigger()
    {
        Play.Begin(3);
        Play.Click("OpenReport");
        Assert.True(Play.On("ReportPanel"));
        Play.Click("CloseReport");
        Assert.False(Play.On("ReportPanel"));
        // 7.2 seconds after closing the report the success popup is open.
        Host.Step(7.2);
        Assert.True(Play.On("SuccessPanel"));
    }
}
