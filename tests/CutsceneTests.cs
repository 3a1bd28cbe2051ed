/*
 * Checks cutscene, camera and tutorial behaviour against simulated time: timeline playback, the
 * camera handover between the vehicle camera and the Cinemachine brain, the half-second camera
 * pause, the break-in intro, and how the tutorial wait resumes or stops time. Each test starts a
 * new run with Play.Begin or Play.Start, advances seconds with Host.Step and asserts on panel
 * states and Host's log.
 */
using CameraRelated;
using Cinemachine;
using Managers;
using UnityEngine;
using Xunit;

public class CutsceneTests
{
    /// <summary>
    /// Looked up through the current level on each access, so it follows whichever level the latest
    /// run loaded.
    /// </summary>
    static GameObject Camera => Play.Level.m_PlayerCamera;

    [Fact]
    public void TalkOpensThePanelAndPlaysTheDialogsTimeline()
    {
        Play.Begin(1);
        Assert.True(Play.On("TalkPanel"));
        Play.Click("Talk");
        Assert.True(Play.Saw("Director plays Timeline3"));
        Host.Click(Play.Level.gameObject, "DialogFinished");
        Assert.False(Play.On("TalkPanel"));
    }

    [Fact]
    public void CutsceneHandsTheCameraBackOneSecondBeforeItsEnd()
    {
        Play.Begin(3);
        Play.Master.m_TalkPanel.SetActive(true);
        Play.Level.GetComponent<CutSceneManager>().PlayFromTimelines(0, 1);
        Assert.True(Play.Saw("Director plays Timeline1"));
        Assert.False(Camera.GetComponent<VehicleCamera>().enabled);
        Assert.True(Camera.GetComponent<CinemachineBrain>().enabled);
        // The 2.9- and 0.2-second steps bracket the 3-second mark, where the brain hands the
        // camera back and the talk panel closes.
        Host.Step(2.9);
        Assert.True(Camera.GetComponent<CinemachineBrain>().enabled);
        Host.Step(0.2);
        Assert.True(Camera.GetComponent<VehicleCamera>().enabled);
        Assert.False(Camera.GetComponent<CinemachineBrain>().enabled);
        Assert.False(Play.On("TalkPanel"));
        Play.Level.GetComponent<CutSceneManager>().PlayFromTimelines(0, 1);
        Host.Step(3.1);
        Assert.False(Camera.GetComponent<CinemachineBrain>().enabled);
        Host.Step(4.1);
        Assert.True(Play.On("SuccessPanel"));
    }

    [Fact]
    public void TimelineIndexPastTheListPlaysTheLast()
    {
        Play.Begin(3);
        // Index 9 lies past the end of the list, so the last timeline is expected.
        Play.Level.GetComponent<CutSceneManager>().PlayFromTimelines(0, 9);
        Assert.True(Play.Saw("Director plays Timeline3"));
    }

    [Fact]
    public void PauseCamMovementStopsTheVehicleCameraForHalfASecond()
    {
        Play.Begin(3);
        Play.Click("PauseCamMovement");
        Assert.False(Camera.GetComponent<VehicleCamera>().enabled);
        // The 0.4- and 0.2-second steps bracket the half-second pause.
        Host.Step(0.4);
        Assert.False(Camera.GetComponent<VehicleCamera>().enabled);
        Host.Step(0.2);
        Assert.True(Camera.GetComponent<VehicleCamera>().enabled);
    }

    [Fact]
    public void BreakInTurnsJoystickAndCameraOffForFiveSeconds()
    {
        Play.Start(6);
        Assert.False(Play.On("Joystick"));
        Assert.False(Play.On("PlayerCamera"));
        Assert.True(Play.On("Level7Specific1"));
        Host.Step(2);
        Play.Click("startok");
        // With the 0.1 seconds Play.Start steps, 0.1 + 2 + 2.8 = 4.9 seconds leaves the camera
        // off; 5.1 turns both back on.
        Host.Step(2.8);
        Assert.False(Play.On("PlayerCamera"));
        Host.Step(0.2);
        Assert.True(Play.On("Joystick"));
        Assert.True(Play.On("PlayerCamera"));
    }
}

public class TutorialTests
{
    /// <summary>
    /// A null value leaves the Tutorial key untouched, which in a new run covers the missing-key
    /// case.
    /// </summary>
    static void TutorialWait(int? tutorial)
    {
        if (tutorial.HasValue)
        {
            PlayerPrefs.SetInt("Tutorial", tutorial.Value);
        }
        Host.Click(Play.Level.gameObject, "TutorialWait");
    }

    [Fact]
    public void TutorialDoneResumesTimeAndStartsTheSpawnAndStartPopup()
    {
        Play.Begin(1);
        // Set to 5 so that the wait's reset of the count to 0 can be seen.
        LevelObjectsController.mPeople = 5;
        Play.Level.Tutorial();
        TutorialWait(1);
        Host.Step(0.1);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.On("Joystick"));
        Assert.True(Play.Level.isSpawning);
        Assert.Equal(0, LevelObjectsController.mPeople);
        Assert.Equal(Play.Level.m_l1PlayerPosition.transform.position, Play.Level.m_Player.transform.position);
        Host.Step(2);
        Assert.True(Play.On("StartPanel"));
    }

    [Fact]
    public void TutorialMissingOrZeroPausesAndLevelOneSkipsTheSpawn()
    {
        foreach (int? tutorial in new int?[] { null, 0 })
        {
            Play.Begin(3);
            TutorialWait(tutorial);
            // The 1.9- and 0.2-second steps bracket the 2-second point where time stops.
            Host.Step(1.9);
            Assert.Equal(1, Time.timeScale);
            Host.Step(0.2);
            Assert.Equal(0, Time.timeScale);
            Assert.False(Play.On("Joystick"));
        }

        Play.Begin(0);
        Play.Level.Tutorial();
        TutorialWait(1);
        Host.Step(2.2);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Level.isSpawning);
        Assert.False(Play.On("StartPanel"));
    }
}
