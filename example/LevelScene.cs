using System.Collections.Generic;
using Cinemachine;
using CameraRelated;
using DoorSystem;
using DoorSystem.Serialized;
using Managers;
using Managers.InApp;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using UnityEngine.UI;
using Virtual.AI;

/// <summary>
/// Builds the level scene "CrazyLevelScene" in code, as the engine would load it: every object,
/// component and field the scripts read. Art, sounds and timelines are blank placeholders.
/// </summary>
public static class LevelScene
{
    public const string Name = "CrazyLevelScene";

    /// <summary>
    /// Loads the scene as the menu does: with the saved level and the chosen vehicle.
    /// </summary>
    public static void Load(int level, int vehicle)
    {
        Host.Register(Name, 1, Build);
        PlayerPrefs.SetInt("Level", level);
        gameplay.count = vehicle;
        Host.Load(Name);
    }

    static GameObject Make(string name, bool active = true, GameObject parent = null, Vector3 position = default(Vector3))
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent == null ? null : parent.transform);
        gameObject.transform.position = position;
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, true, parent).AddComponent<Text>();
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Person(string name, Vector3 position)
    {
        GameObject person = Make(name, true, null, position);
        person.tag = name;
        person.AddComponent<CapsuleCollider>();
        person.AddComponent<CharacterController>();
        person.AddComponent<Animator>();
        return person;
    }

    static HumanAIMovement Walker(GameObject person, Transform[] points)
    {
        person.AddComponent<NavMeshAgent>();
        HumanAIMovement movement = person.AddComponent<HumanAIMovement>();
        movement.points = points;
        return movement;
    }

    static T Tailgate<T>(string name) where T : TailOptions, new()
    {
        GameObject tail = Make(name, true, null, new Vector3(20, 0, 0));
        tail.AddComponent<BoxCollider>();
        T options = tail.AddComponent<T>();
        options.m_Animator = tail.AddComponent<Animator>();
        options.Tags = new[] { "PlayerCar" };
        options.OpenTailButton = Make(name + "OpenButton", false);
        options.CloseTailButton = Make(name + "CloseButton", false);
        options.PickUpButton = Make(name + "PickUpButton", false);
        return options;
    }

    public static void Build()
    {
        // LevelManager is created first so that its Start runs before GameManagerMaster's.
        GameObject levelManagerObject = Make("LevelManager");
        LevelManager levelManager = levelManagerObject.AddComponent<LevelManager>();
        levelManagerObject.AddComponent<AudioSource>();
        CutSceneManager cutScenes = levelManagerObject.AddComponent<CutSceneManager>();

        GameObject gameManager = Make("GameManager");
        GameManagerMaster master = gameManager.AddComponent<GameManagerMaster>();
        gameManager.AddComponent<AudioSource>();
        PlayerSwitching switching = gameManager.AddComponent<PlayerSwitching>();
        gameManager.AddComponent<MovieMakerWithPlayerSwtiching>();
        gameManager.AddComponent<CLProgress>();
        Make("WatchVideo").AddComponent<watchvideo>();

        GameObject canvas = Make("Canvas");
        master.success = Make("SuccessPanel", false, canvas);
        master.failSkip = Make("FailSkipPanel", false, canvas);
        master.failed = Make("FailedPanel", false, canvas);
        master.pause = Make("PausePanel", false, canvas);
        master.start = Make("StartPanel", false, canvas);
        master.rateus = Make("RateUsPanel", false, canvas);
        master.report = Make("ReportPanel", false, canvas);
        master.m_TalkPanel = Make("TalkPanel", false, canvas);
        master.m_InsPanel = Make("InstructionPanel", true, canvas);
        master.m_UpButton = Make("UpButton", true, canvas);
        master.m_StartInfoText = MakeText("StartInfoText", master.start);
        master.m_InstructionText = MakeText("InstructionText", master.m_InsPanel);
        master.ohno = Clip("OhNo");
        master.Click = Clip("Click");
        master.FailAudio = Clip("Fail");
        master.m_LevelManager = levelManager;
        master.VideoCamera = Make("VideoCamera", false);

        levelManager.m_GameManager = gameManager;
        levelManager.m_Joystick = Make("Joystick", true, canvas);
        levelManager.m_SecondaryHud = Make("SecondaryHud", true, canvas);
        levelManager.m_TimerPanel = Make("TimerPanel", false, canvas);
        levelManager.m_TimeText = MakeText("TimeText", levelManager.m_TimerPanel);
        levelManager.m_FillingPanel = Make("FillingPanel", false, canvas);
        levelManager.m_RunButton = Make("RunButton", false, canvas);
        levelManager.m_TrollyParticles = Make("TrollyParticles", false);
        levelManager.SuccessAudio = Clip("Success");
        levelManager.SuccessParticles = Make("SuccessParticles", false);
        levelManager.ManagerArrow = Make("GuideArrow", false).transform;

        // Ten position holders (children: player, mother, son, baby) and ten specifics holders,
        // each with eight children carrying a pickup collider that the tailgate enables.
        for (int level = 1; level <= 10; level++)
        {
            GameObject positions = Make("Level" + level + "Positions", true, null, new Vector3(100 * level, 0, 0));
            GameObject specifics = Make("Level" + level + "Specifics", false, null, new Vector3(100 * level, 0, 20));
            for (int i = 0; i < 8; i++)
            {
                if (i < 4)
                {
                    Make("Level" + level + "Position" + i, true, positions, new Vector3(100 * level + 2 * i, 0, 0));
                }
                // Child 1 is the level's next state, turned on by the level when it is due.
                GameObject specific = Make("Level" + level + "Specific" + i, i != 1, specifics, new Vector3(100 * level + 2 * i, 0, 20));
                specific.AddComponent<BoxCollider>().enabled = false;
            }
            typeof(LevelManager).GetField("m_l" + level + "PlayerPosition").SetValue(levelManager, positions);
            typeof(LevelManager).GetField("m_l" + level + "Specifics").SetValue(levelManager, specifics);
        }

        GameObject player = Person("Player", Vector3.zero);
        player.layer = LevelManager.PLAYER;
        player.AddComponent<JoystickEvent>();
        levelManager.m_Player = player;

        Transform[] patrol = { Make("PatrolPointA", true, null, new Vector3(0, 0, 30)).transform, Make("PatrolPointB", true, null, new Vector3(10, 0, 30)).transform };
        LevelBehaviours behaviours = levelManager.lbehaviours;
        behaviours.m_Mother = Person("Mother", new Vector3(5, 0, 0));
        Walker(behaviours.m_Mother, patrol);
        behaviours.m_Son = Person("Son", new Vector3(6, 0, 0));
        behaviours.m_Baby = Person("Baby", new Vector3(7, 0, 0));
        behaviours.m_Baby.AddComponent<AudioSource>().enabled = false;
        Walker(behaviours.m_Baby, patrol);
        for (int i = 0; i < 6; i++)
        {
            Make("BabyPart" + i, true, behaviours.m_Baby);
        }
        GameObject babyPickup = Make("BabyPickup", false, behaviours.m_Baby);
        babyPickup.AddComponent<BoxCollider>();
        babyPickup.AddComponent<MapMarker>();
        babyPickup.AddComponent<PickItem>();
        behaviours.m_BabyParticles = new[] { Make("BabyParticlesA", false), Make("BabyParticlesB", false) };
        behaviours.m_City = Make("City");

        GameObject playerCamera = Make("PlayerCamera");
        playerCamera.AddComponent<VehicleCamera>();
        playerCamera.AddComponent<RotateAroundObject>().enabled = false;
        playerCamera.AddComponent<CinemachineBrain>().enabled = false;
        levelManager.m_PlayerCamera = playerCamera;
        switching.cam = playerCamera;
        switching.players = new[] { player };

        cutScenes.cam = playerCamera;
        cutScenes.m_TalkPanel = master.m_TalkPanel;
        cutScenes.playableDirectors = new List<PlayableDirector> { Make("Director").AddComponent<PlayableDirector>() };
        cutScenes.timelines = new List<TimelineAsset>();
        for (int i = 0; i < 4; i++)
        {
            cutScenes.timelines.Add(new TimelineAsset { name = "Timeline" + i, duration = 4 });
        }

        Tailgate<TailOptions>("Tailgate");
        Tailgate<TailOptionsLevelSpecific>("LevelTailgate");

        GameObject passenger = Make("Passenger", true, null, new Vector3(30, 0, 0));
        passenger.AddComponent<BoxCollider>();
        TakePassenger take = passenger.AddComponent<TakePassenger>();
        take.particles = Make("PassengerParticles");
        take.helpingMale = Make("HelpingMale");
        take.male = Make("Male", false);
        take.endPosition = Make("DropOff", false, null, new Vector3(60, 0, 0));
        take.startCanvas = Make("StartCanvas", false, canvas);
        take.startText = MakeText("StartText", take.startCanvas);
        take.BlackPanel = Make("BlackPanel", false, canvas);
        take.blackScreen = take.BlackPanel.AddComponent<Image>();

        GameObject door = Make("Door", true, null, new Vector3(40, 0, 0));
        DoorManager doorManager = door.AddComponent<DoorManager>();
        doorManager.m_Animator = door.AddComponent<Animator>();
        doorManager.Tags = new List<TagWithState> { new TagWithState { Tag = "Player", hasState = true }, new TagWithState { Tag = "Son", hasState = false } };
        GameObject inSide = Make("DoorInSide", true, door);
        inSide.AddComponent<BoxCollider>();
        inSide.AddComponent<InSide>();
        GameObject outSide = Make("DoorOutSide", true, door);
        outSide.AddComponent<BoxCollider>();
        outSide.AddComponent<OutSide>();

        GameObject room = Make("Room", true, null, new Vector3(50, 0, 0));
        room.AddComponent<BoxCollider>();
        OutterDoubleCheck check = room.AddComponent<OutterDoubleCheck>();
        check.RoomItems = Make("RoomItems", true, room);
        check.Tags = new[] { "Player" };

        GameObject vehicles = Make("Vehicles");
        GameObject[] cars = new GameObject[3];
        GameObject[] buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cars[i] = Make("Car" + (i + 1), false, vehicles, new Vector3(20, 0, 5 * i));
            cars[i].tag = "PlayerCar";
            cars[i].AddComponent<BoxCollider>();
            buttons[i] = Make("Car" + (i + 1) + "Buttons", false, canvas);
        }
        GameObject body = Make("CarBody");
        body.AddComponent<Renderer>();
        InAppSinglePlayerController paint = body.AddComponent<InAppSinglePlayerController>();
        paint.firstChoice = new Material { name = "Paint1" };
        paint.SecondChoice = new Material { name = "Paint2" };
        paint.ThirdChoice = new Material { name = "Paint3" };
        inAppPurchaseController choice = vehicles.AddComponent<inAppPurchaseController>();
        choice.FirstChoice = cars[0];
        choice.SecondChoice = cars[1];
        choice.ThirdChoice = cars[2];
        choice.PlayerCam = playerCamera;
        choice.buttonsForFC = buttons[0];
        choice.buttonsForSC = buttons[1];
        choice.buttonsForTC = buttons[2];
    }
}
