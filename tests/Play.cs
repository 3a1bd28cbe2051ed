using Managers;
using UnityEngine;
using Utility;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's level scene through the engine stand-in, as a new run each time.
/// </summary>
static class Play
{
    public static LevelManager Level => LevelManager.instance;
    public static GameManagerMaster Master => GameManagerMaster.instance;

    /// <summary>
    /// Clears the statics a run leaves, saves the level and vehicle, loads the scene and plays.
    /// </summary>
    public static void Start(int level, double seconds = 0.1, int vehicle = 0)
    {
        Host.Verbose = false;
        Host.Reset();
        LevelState.levelUncleared();
        LevelState.resetfailCounter();
        LevelState.makeArrowNeeded();
        LevelScene.Load(level, vehicle);
        Host.Step(seconds);
    }

    /// <summary>
    /// Starts the level and confirms its start popup.
    /// </summary>
    public static void Begin(int level)
    {
        Start(level, level == 0 ? 9.1 : 2.1);
        Click("startok");
    }

    public static GameObject Find(string name) => Host.Find(name);
    public static bool On(string name) => Find(name).activeSelf;
    public static void Click(string method, string argument = null) => Host.Click(Master.gameObject, method, argument);
    public static void Enter(string trigger, string other) => Host.Trigger(Find(trigger), Find(other), true);
    public static bool Saw(string line) => Host.Log.Contains(line);
}
