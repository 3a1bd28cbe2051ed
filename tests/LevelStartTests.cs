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
        double intro = saved == 0 ? 7 : 0;
        Play.Start(saved, intro + 1.9);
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
