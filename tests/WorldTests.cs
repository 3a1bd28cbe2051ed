/*
 * Tests for a simulated game world, written with xUnit. Every test first calls Play.Start or
 * Play.Begin to set up a level. It then acts on the world through Play.Enter, Host.Trigger, direct
 * component calls and Host.Step time advances. Results are checked through object activity
 * (Play.On), log lines (Host.Log, Play.Saw) and component fields. Shared static state such as
 * LevelState.pointer is read across tests without being reset here.
 */
using DoorSystem;
using Managers.InApp;
using UnityEngine;
using Utility;
using Virtual;
using Xunit;

public class VehicleTests
{
    /// <summary>
    /// Looks up the "Vehicles" object and its controller again on every access, so it always
    /// reflects the level started most recently.
    /// </summary>
    static inAppPurchaseController Choice => Play.Find("Vehicles").GetComponent<inAppPurchaseController>();

    [Fact]
    public void ChosenVehicleComesOnWithItsButtonsCameraAndPaint()
    {
        Play.Start(3, 0, 2);
        Assert.Same(Play.Find("Car3"), Choice.getCurrentChoice());
        Assert.True(Play.On("Car3") && Play.On("Car3Buttons"));
        Assert.False(Play.On("Car1") || Play.On("Car2") || Play.On("Car1Buttons"));
        Assert.Same(Play.Find("Car3").transform, Play.Level.m_PlayerCamera.GetComponent<CameraRelated.VehicleCamera>().target);
        // Paint is checked only after a 0.1 s step, while activation and the camera target are
        // checked at once, so the material is only expected after time passes.
        Host.Step(0.1);
        Assert.Equal("Paint3", Play.Find("CarBody").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void VehicleChoiceOutsideZeroToTwoShowsTheFirstWithoutAChoice()
    {
        Play.Start(3, 0.1, 3);
        Assert.Null(Choice.getCurrentChoice());
        Assert.True(Play.On("Car1") && Play.On("Car1Buttons"));
        Assert.False(Play.On("Car2") || Play.On("Car3"));
        // With no valid choice, Car1 is shown as the fallback but no paint material is assigned.
        Assert.Null(Play.Find("CarBody").GetComponent<Renderer>().material);
    }
}

public class DoorTests
{
    /// <summary>
    /// The same three entries run for both tags. Entering inside twice closes the door for "Player"
    /// but opens it outward again for "Son". The outside entry plays OpenInward either way.
    /// </summary>
    [Theory]
    [InlineData("Player", "Close")]
    [InlineData("Son", "OpenOutward")]
    public void TaggedEntryAtADoorSwitchesItWithStateAndOnlyOpensItWithout(string tag, string secondEntry)
    {
        Play.Start(4);
        Play.Enter("DoorInSide", tag);
        Play.Enter("DoorInSide", tag);
        Play.Enter("DoorOutSide", tag);
        // Keeps only door animation lines, so any other log output does not affect the comparison.
        string[] lines = Host.Log.FindAll(line => line.StartsWith("Door plays")).ToArray();
        Assert.Equal(new[] { "Door plays OpenOutward", "Door plays " + secondEntry, "Door plays OpenInward" }, lines);
    }
}

public class RoomTests
{
    [Fact]
    public void RoomItemsHideSixSecondsAfterSwitchOffAndShowWhenThePlayerEnters()
    {
        Play.Begin(4);
        Play.Find("Room").GetComponent<OutterDoubleCheck>().SwitchOffRoom();
        // The 5.9 s and 0.2 s steps bracket the six-second delay: items are still on at 5.9 s and
        // off at 6.1 s.
        Host.Step(5.9);
        Assert.True(Play.On("RoomItems"));
        Host.Step(0.2);
        Assert.False(Play.On("RoomItems"));
        Play.Enter("Room", "Player");
        Assert.True(Play.On("RoomItems"));
    }

    [Fact]
    public void PlayerEnteringCancelsAPendingSwitchOff()
    {
        Play.Begin(4);
        Play.Find("Room").GetComponent<OutterDoubleCheck>().SwitchOffRoom();
        // Entering at 3 s and then stepping 4 s reaches 7 s, past the six-second mark. Items
        // staying on shows the entry cancelled the pending switch-off.
        Host.Step(3);
        Play.Enter("Room", "Player");
        Host.Step(4);
        Assert.True(Play.On("RoomItems"));
    }
}

public class TailgateTests
{
    /// <summary>
    /// Builds names such as "Level1Specific4" from the level and child numbers.
    /// </summary>
    static BoxCollider Pickup(int level, int child) => Play.Find("Level" + level + "Specific" + child).GetComponent<BoxCollider>();

    static TailOptions Open(string name)
    {
        TailOptions tail = Play.Find(name).GetComponent<TailOptions>();
        tail.OpenTail();
        // The 0.04 s step lets the open state take effect, and the checks that follow Open rely on
        // it.
        Host.Step(0.04);
        return tail;
    }

    [Fact]
    public void TailgateShowsItsButtonsAndEnablesThePickupOnlyWhileOpen()
    {
        Play.Begin(0);
        Play.Enter("Tailgate", "Car1");
        Assert.True(Play.On("TailgateOpenButton"));
        TailOptions tail = Open("Tailgate");
        Assert.False(Play.On("TailgateOpenButton"));
        Assert.True(Play.On("TailgateCloseButton"));
        Assert.True(Pickup(1, 4).enabled);
        // The pickup button is turned on by hand so that CloseTail hiding it can be observed.
        Play.Find("TailgatePickUpButton").SetActive(true);
        tail.CloseTail();
        Assert.False(Pickup(1, 4).enabled);
        Assert.True(Play.On("TailgateOpenButton"));
        Assert.False(Play.On("TailgateCloseButton") || Play.On("TailgatePickUpButton"));

        Open("Tailgate");
        // A Car1 trigger call with false, made while the tailgate is open, must disable the pickup
        // and hide both buttons.
        Host.Trigger(Play.Find("Tailgate"), Play.Find("Car1"), false);
        Assert.False(Pickup(1, 4).enabled);
        Assert.False(Play.On("TailgateCloseButton") || Play.On("TailgateOpenButton"));
    }

    [Fact]
    public void ShutWhileCheckingDisablesThePickupAndOnlyTailOptionsHidesItsButton()
    {
        Play.Begin(0);
        foreach (string name in new[] { "Tailgate", "LevelTailgate" })
        {
            TailOptions tail = Open(name);
            Assert.True(Pickup(1, 4).enabled);
            Play.Find(name + "PickUpButton").SetActive(true);
            // Clearing the animator's "open" flag directly, without CloseTail, shuts the tail
            // while it is still checking. After 0.04 s the pickup must be disabled.
            tail.m_Animator.SetBool("open", false);
            Host.Step(0.04);
            Assert.False(Pickup(1, 4).enabled);
            // Only "Tailgate" hides its pickup button here; "LevelTailgate" leaves its button on.
            Assert.Equal(name == "LevelTailgate", Play.On(name + "PickUpButton"));
            // Closes the tail properly so the next name in the loop starts from a closed state.
            tail.CloseTail();
        }
    }

    /// <summary>
    /// Saved 0 maps to level 1, children 4 and 7; saved 3 maps to level 4, children 3 and 6. For
    /// example, with saved 3, Level4Specific3 is enabled first. Once it is deactivated and 0.04 s
    /// pass, Level4Specific6 takes over.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 4, 7)]
    [InlineData(3, 4, 3, 6)]
    public void TailgateEnablesTheFirstActivePickupOfItsLevel(int saved, int level, int first, int second)
    {
        Play.Begin(saved);
        Open("Tailgate");
        Assert.True(Pickup(level, first).enabled);
        Assert.False(Pickup(level, second).enabled);
        Pickup(level, first).gameObject.SetActive(false);
        Host.Step(0.04);
        Assert.True(Pickup(level, second).enabled);
    }

    [Fact]
    public void TailgateChangesNoPickupOnOtherLevels()
    {
        // Level 1 and level 4 specifics are activated by hand under saved 1. Neither tailgate
        // enables any of their pickups.
        Play.Begin(1);
        Play.Find("Level1Specifics").SetActive(true);
        Play.Find("Level4Specifics").SetActive(true);
        Open("Tailgate");
        Open("LevelTailgate");
        Assert.False(Pickup(1, 4).enabled || Pickup(1, 7).enabled || Pickup(4, 3).enabled || Pickup(4, 6).enabled);
    }
}

public class PassengerTests
{
    [Fact]
    public void PlayerCarTakesThePassengerAndPointsAtTheDropOff()
    {
        Play.Begin(0);
        Play.Enter("Passenger", "Car1");
        Assert.True(Play.On("BlackPanel"));
        Assert.True(Play.Saw("BlackPanel fades to 0 in 2 s"));
        Assert.False(Play.On("HelpingMale") || Play.On("PassengerParticles") || Play.On("Passenger"));
        Assert.True(Play.On("Male") && Play.On("DropOff"));
        Assert.False(Play.Find("Passenger").GetComponent<BoxCollider>().enabled);
        // The guidance pointer is moved to the drop-off position.
        Assert.Equal(Play.Find("DropOff").transform.position, LevelState.pointer);
        Host.Step(2.1);
        Assert.False(Play.On("BlackPanel"));
    }

    [Fact]
    public void AnythingOnLayerTenIsToldToComeWithAVehicle()
    {
        Play.Begin(0);
        Play.Enter("Passenger", "Player");
        // An entry tagged "Player" gets a message instead of a pickup, and the passenger stays
        // active.
        Assert.Equal("Come with a bike or Car", Play.Find("StartText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Play.On("StartCanvas"));
        Assert.True(Play.On("Passenger"));
    }
}

public class PoseTests
{
    static GameObject Player => Play.Level.m_Player;

    /// <summary>
    /// A person counts as free only when the collider, controller and joystick component are all
    /// enabled.
    /// </summary>
    static bool Free() => Player.GetComponent<CapsuleCollider>().enabled && Player.GetComponent<CharacterController>().enabled && Player.GetComponent<JoystickEvent>().enabled;

    [Fact]
    public void PosesFreezeThePersonAndGettingUpFreesThem()
    {
        Play.Start(4);
        HumanActions action = new HumanActions();
        Animator animator = Player.GetComponent<Animator>();
        // Index 1 plays Sitting2, the second sitting clip. Index 1 for Sleep plays BenchLieDown.
        action.SitDown(Player, 1);
        Assert.False(Player.GetComponent<CapsuleCollider>().enabled || Player.GetComponent<CharacterController>().enabled || Player.GetComponent<JoystickEvent>().enabled);
        Assert.True(Play.Saw("Player plays Sitting2") && animator.GetBool("sitting"));
        action.GetUp(Player);
        Assert.True(Free());
        Assert.False(animator.GetBool("sitting"));
        action.Sleep(Player, 1);
        Assert.True(Play.Saw("Player plays BenchLieDown") && animator.GetBool("Sleeping"));
        action.WakeUp(Player);
        Assert.True(Free());
        Assert.False(animator.GetBool("Sleeping"));
    }

    [Fact]
    public void UnknownPoseLogsAnErrorAndStillFreezes()
    {
        Play.Start(4);
        // Index 3 is outside 0 to 2. An error is logged, yet the person is still frozen.
        new HumanActions().SitDown(Player, 3);
        Assert.True(Play.Saw("error: Animation Ranage for Sitting is [0-2]"));
        Assert.False(Free());
        // Index 2 is outside 0 to 1. An error is logged and the Sleeping flag stays false.
        new HumanActions().Sleep(Player, 2);
        Assert.True(Play.Saw("error: Animation Ranage for Sleeping is [0-1]"));
        Assert.False(Player.GetComponent<Animator>().GetBool("Sleeping"));
    }
}

public class PeopleTests
{
    [Fact]
    public void BabyPatrolsItsPointsInTurn()
    {
        Play.Begin(2);
        Transform baby = Play.Level.lbehaviours.m_Baby.transform;
        Vector3 a = Play.Find("PatrolPointA").transform.position, b = Play.Find("PatrolPointB").transform.position;
        // Starting 0.05 away from point A, the baby must be within 0.5 of B after 2.95 s and back
        // near A after 2.75 s more.
        baby.position = a + new Vector3(0.05f, 0, 0);
        Host.Step(2.95);
        Assert.True(Vector3.Distance(baby.position, b) < 0.5f);
        Host.Step(2.75);
        Assert.True(Vector3.Distance(baby.position, a) < 0.5f);
    }

    [Fact]
    public void MotherWalksToLevelTensTarget()
    {
        Play.Begin(9);
        // After 3.8 s the mother must stand exactly on Level10Specific1, not merely near it.
        Host.Step(3.8);
        Assert.Equal(Play.Find("Level10Specific1").transform.position, Play.Level.lbehaviours.m_Mother.transform.position);
    }

    [Fact]
    public void PlayerPicksUpTheBabyAndTheNextStateComesOn()
    {
        Play.Begin(5);
        Assert.True(Play.On("BabyPickup"));
        // The pickup is both active and marked on the map before the player enters.
        Assert.True(Play.Find("BabyPickup").GetComponent<MapMarker>().isActive);
        Assert.False(Play.On("Level6Specific1"));
        Play.Enter("BabyPickup", "Player");
        Assert.False(Play.On("BabyPickup"));
        Assert.True(Play.On("Level6Specific1"));
    }

    [Fact]
    public void ArrowStandsAtThePlayerAndPointsAtTheTarget()
    {
        Play.Start(1);
        Transform arrow = Play.Find("GuideArrow").transform, mother = Play.Level.lbehaviours.m_Mother.transform;
        Assert.True(arrow.gameObject.activeSelf);
        Assert.Equal(Play.Level.m_Player.transform.position, arrow.position);
        Assert.Equal(mother.position, LevelState.pointer);
        // Projects from the arrow along its forward direction by the distance to the mother.
        // Landing within 0.01 of her shows the arrow faces her.
        Vector3 ahead = arrow.position + arrow.rotation * Vector3.forward * Vector3.Distance(arrow.position, mother.position);
        Assert.True(Vector3.Distance(ahead, mother.position) < 0.01f);
    }

    [Fact]
    public void ArrowHidesWhenNotShownOrNotNeeded()
    {
        Play.Start(1);
        GameObject player = Play.Level.m_Player;
        Transform son = Play.Level.lbehaviours.m_Son.transform;
        // With show set to false the arrow is hidden, but the pointer still moves to the son.
        CharacterUtil.ArrowToLook(player, son, false);
        Assert.False(Play.On("GuideArrow"));
        Assert.Equal(son.position, LevelState.pointer);
        CharacterUtil.ArrowToLook(player, son, true);
        Assert.True(Play.On("GuideArrow"));
        // Once ArrowNotNeeded is called, the arrow stays hidden even when show is true.
        LevelState.ArrowNotNeeded();
        CharacterUtil.ArrowToLook(player, son, true);
        Assert.False(Play.On("GuideArrow"));
    }
}
