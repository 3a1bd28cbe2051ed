/*
 * Sets up and runs the ten levels of the scene from a single shared instance. Each LevelOne to
 * LevelTen method activates the player, copies poses from child transforms of that level's
 * position holder onto the player and the characters held by lbehaviours, points the guide arrow,
 * shows instructions, activates the level's objects, starts the countdown and calls
 * SetUpNewPlayer. Update counts the time down while readytoGo is set and raises isfailed on
 * GameManagerMaster at zero. Success runs a timed end sequence that stops the player, orbits the
 * camera, plays feedback and marks the level cleared, while TutorialWait decides start-up from the
 * Tutorial preference.
 */
using Managers;
using Serialized;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Utility;
using Virtual;
using Virtual.AI;

using CameraRelated;

namespace Managers
{
    /// <summary>
    /// Start must run before any level method, because the movie maker component is only fetched
    /// there and every level method ends with a call on it.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        /// <summary>
        /// Shared handle to the LevelManager that woke up first; Awake fills it and later instances
        /// do not replace it.
        /// </summary>
        [HideInInspector]
        public static LevelManager instance;
        // holders [ Level One ]
        [Header("Level One Items")]
        public GameObject m_l1PlayerPosition;
        /// <summary>
        /// Children 0 to 3 of each level's player position holder give the poses of the player,
        /// mother, son and baby, in that order, so reordering them in the scene swaps who stands
        /// where. Each specifics object is handed to LevelUtility.setCurrentLevelSpecifitcs when
        /// its level starts, and in level one child 6 of the specifics is also the arrow target.
        /// </summary>
        public GameObject m_l1Specifics;

        // holders [ Level Two ]
        [Header("Level Two Items")]
        public GameObject m_l2PlayerPosition;
        public GameObject m_l2Specifics;

        // holders [ Level Three ]
        [Header("Level Three Items")]
        public GameObject m_l3PlayerPosition;
        public GameObject m_l3Specifics;


        // holders [ Level Four ]
        [Header("Level Four Items")]
        public GameObject m_l4PlayerPosition;
        public GameObject m_l4Specifics;

        // holders [ Level Five ]
        [Header("Level Five Items")]
        public GameObject m_l5PlayerPosition;
        public GameObject m_l5Specifics;

        // holders [ Level Six ]
        [Header("Level Six Items")]
        public GameObject m_l6PlayerPosition;
        public GameObject m_l6Specifics;

        // holders [ Level Seven ]
        [Header("Level Seven Items")]
        public GameObject m_l7PlayerPosition;
        public GameObject m_l7Specifics;

        // holders [ Level Eight ]
        [Header("Level Eight Items")]
        public GameObject m_l8PlayerPosition;
        public GameObject m_l8Specifics;

        // holders [ Level Nine ]
        [Header("Level Nine Items")]
        public GameObject m_l9PlayerPosition;
        public GameObject m_l9Specifics;

        // holders [ Level Ten ]
        [Header("Level Ten Items")]
        public GameObject m_l10PlayerPosition;
        public GameObject m_l10Specifics;

        /// <summary>
        /// The player character; every level method activates it and then places it from child 0 of
        /// that level's position holder.
        /// </summary>
        public GameObject m_Player;

        /// <summary>
        /// The game manager object must carry GameManagerMaster, PlayerSwitching, the movie maker
        /// component and an AudioSource, whose volume the success sequence lowers.
        /// </summary>
        [Header("Others")]
        public GameObject m_GameManager;
        /// <summary>
        /// Turned off on failure, on success, by Tutorial and at the start of level seven; within
        /// this class only TutorialWait and showPlayerUI turn it back on.
        /// </summary>
        public GameObject m_Joystick;
        public GameObject m_TrollyParticles;
        /// <summary>
        /// Must carry VehicleCamera and RotateAroundObject for the success sequence; level seven
        /// deactivates the whole object.
        /// </summary>
        public GameObject m_PlayerCamera;
        /// <summary>
        /// Played as a one-shot on this GameObject's own AudioSource, so one must be attached.
        /// </summary>
        public AudioClip SuccessAudio;
        /// <summary>
        /// Optional; when left null the success sequence simply spawns no particles.
        /// </summary>
        public GameObject SuccessParticles;
        public GameObject m_SecondaryHud;
        /// <summary>
        /// Shown by StartTime and hidden by Update once the countdown reaches zero.
        /// </summary>
        public GameObject m_TimerPanel;
        public GameObject m_FillingPanel;
        public GameObject m_RunButton;
        /// <summary>
        /// Receives the remaining time as minutes:seconds every frame the countdown runs.
        /// </summary>
        public Text m_TimeText;
        /// <summary>
        /// Created with new in the field initializer; Start fills its cutSceneManager from this
        /// GameObject, and the level methods read its m_Mother, m_Son, m_Baby, m_BabyParticles and
        /// m_City.
        /// </summary>
        public LevelBehaviours lbehaviours = new LevelBehaviours();

        /// <summary>
        /// Applies the SitDown and Sleep poses that the level methods give the son and the baby.
        /// </summary>
        private HumanActions action = new HumanActions();
        [HideInInspector]
        public string m_CarName = string.Empty;
        [HideInInspector]
        public GameObject m_Fire;
        [HideInInspector]
        public GameObject CLevelSpecifics;
        [HideInInspector]
        public const int PLAYER = 10;
        [HideInInspector]
        public int m_CurrentCarCounter;
        /// <summary>
        /// Set to 1 by TutorialWait when it resets the start state.
        /// </summary>
        [HideInInspector]
        public int m_totalKill;
        /// <summary>
        /// Gates the countdown in Update; StartTime and TutorialWait set it, and Update clears it
        /// once time runs out so that failure is raised only once.
        /// </summary>
        [HideInInspector]
        public bool readytoGo = false;
        /// <summary>
        /// Set to true by successWait after its first two-second wait.
        /// </summary>
        [HideInInspector]
        public bool islevelEnded = false;
        /// <summary>
        /// Set to true by TutorialWait together with the other start-state values.
        /// </summary>
        [HideInInspector]
        public bool isSpawning = false;
        [HideInInspector]
        public bool CarDestroyCounter = false;
        [HideInInspector]
        public bool arrowcall = false;
        [HideInInspector]
        public bool countSpecificCar = false;
        [HideInInspector]
        public bool called = false;
        [HideInInspector]
        public int tempLevel = 0;
        [HideInInspector]
        public Vector3 m_PPosition;
        [HideInInspector]
        public Quaternion m_PRotation;
        [HideInInspector]
        public Transform ManagerArrow;
        [HideInInspector]
        public GameManagerMaster gameManagerMaster;

        /// <summary>
        /// Fetched from m_GameManager in Start; every level method calls SetUpNewPlayer on it last,
        /// after the player has been placed.
        /// </summary>
        private MovieMakerWithPlayerSwtiching moviemaker;


        /// <summary>
        /// Seconds left on the countdown; the default 250 displays as 4:10 (250/60 floors to 4,
        /// 250-240 leaves 10). Update clamps it at 0, and StartTime does not reset it, so a level
        /// started later continues from whatever value it holds.
        /// </summary>
        [HideInInspector]
        public float time = 250;
        // Use this for initialization
        void Awake()
        {
            // The first instance to wake claims the static slot; a later one removes only its own
            // component, since Destroy is given the component rather than its GameObject.
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(this);
            }
        }

        void Start()
        {
            // Both the cached GameManagerMaster and the movie maker come from m_GameManager, so
            // that reference must be assigned before play starts.
            gameManagerMaster = m_GameManager.GetComponent<GameManagerMaster>();
            // The CutSceneManager has to sit on this same GameObject for lbehaviours to receive
            // it.
            lbehaviours.cutSceneManager = this.gameObject.GetComponent<CutSceneManager>();
            moviemaker = m_GameManager.GetComponent<MovieMakerWithPlayerSwtiching>();
        }

        void Update()
        {
            // Counts down only while a level is running; Time.deltaTime is scaled, so the clock
            // stands still while Tutorial holds timeScale at 0.
            if (readytoGo && time > 0)
            {
                // Mathf.Max keeps the value from going negative, so the final frame of the
                // countdown shows 0:00.
                time = Mathf.Max(time - Time.deltaTime, 0);
                // Convert the Time to minutes
                // & seconds
                int minutes = Mathf.FloorToInt(time / 60);
                // With time at 125.7, minutes floors 2.095 to 2 and seconds floors 125.7-120 to 5;
                // the {1:00} format pads seconds to two digits, giving "2:05".
                int seconds = Mathf.FloorToInt(time - minutes * 60);

                // Format the Int time
                string TimeFormatted = string.Format("{0:0}:{1:00}",
                                        minutes, seconds);

                m_TimeText.text = TimeFormatted;
            }
            else if (time <= 0 && readytoGo)
            {
                // Runs on the frame after time reaches zero; clearing readytoGo first stops this
                // branch from running again on later frames.
                readytoGo = false;
                failwindow();
                m_TimerPanel.SetActive(false);
            }
        }

        public void LevelOne()
        {
            // Every level method starts by marking the arrow as needed, and successWait later
            // reverses this with ArrowNotNeeded.
            LevelState.makeArrowNeeded();
            // Every level passes index 0 to PlayerSwitching.getPlayer before the player object is
            // shown.
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l1PlayerPosition.transform.position;
            // Child 0 gives the pose the player ends up with, replacing the holder position
            // assigned on the line above.
            m_Player.transform.SetPositionAndRotation(m_l1PlayerPosition.transform.GetChild(0).transform.position, m_l1PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l1PlayerPosition.transform.GetChild(1).transform.position, m_l1PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l1PlayerPosition.transform.GetChild(2).transform.position, m_l1PlayerPosition.transform.GetChild(2).transform.rotation);
            // The son is seated with argument 0 here, while levels two, three, nine and ten pass
            // 2.
            action.SitDown(lbehaviours.m_Son, 0);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l1PlayerPosition.transform.GetChild(3).transform.position, m_l1PlayerPosition.transform.GetChild(3).transform.rotation);
            // Levels one, two, six, eight, nine and ten switch the baby's AudioSource on; no level
            // method here switches it off.
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            // In level one the arrow points at child 6 of the level one specifics rather than at a
            // character.
            CharacterUtil.ArrowToLook(m_Player, m_l1Specifics.transform.GetChild(6).transform, true);
            LevelUtility.setInstructions("Take Taxi to your home. \n your husband is waiting for you.", true);
            // Level one is the only level method that leaves lbehaviours.m_City untouched; levels
            // two to ten deactivate it.
            LevelUtility.setCurrentLevelSpecifitcs(m_l1Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelTwo()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l2PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l2PlayerPosition.transform.GetChild(0).transform.position, m_l2PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l2PlayerPosition.transform.GetChild(1).transform.position, m_l2PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l2PlayerPosition.transform.GetChild(2).transform.position, m_l2PlayerPosition.transform.GetChild(2).transform.rotation);
            action.SitDown(lbehaviours.m_Son, 2);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l2PlayerPosition.transform.GetChild(3).transform.position, m_l2PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            // m_BabyParticles must hold at least two entries; levels two and ten both switch on
            // the first two.
            lbehaviours.m_BabyParticles[0].SetActive(true);
            lbehaviours.m_BabyParticles[1].SetActive(true);
            CharacterUtil.ArrowToLook(m_Player, lbehaviours.m_Mother.transform, true);
            lbehaviours.dialog = 3;
            // Level two is the only level that opens a dialog here, between the mother and the
            // player, with dialog set to 3 just before; DialogFinished later forwards the close to
            // lbehaviours.DialogClosed.
            lbehaviours.StartDialog(lbehaviours.m_Mother, m_Player);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Your husband is leaving for office see him off \n take care of babies!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l2Specifics, true);
            StartTime();
            moviemaker.SetUpNewPlayer();
        }

        public void LevelThree()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l3PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l3PlayerPosition.transform.GetChild(0).transform.position, m_l3PlayerPosition.transform.GetChild(0).transform.rotation);
            // The mother is deactivated before being moved; Unity still applies transform changes
            // to inactive objects, so her pose is already set if she is shown again.
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l3PlayerPosition.transform.GetChild(1).transform.position, m_l3PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l3PlayerPosition.transform.GetChild(2).transform.position, m_l3PlayerPosition.transform.GetChild(2).transform.rotation);
            action.SitDown(lbehaviours.m_Son, 2);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l3PlayerPosition.transform.GetChild(3).transform.position, m_l3PlayerPosition.transform.GetChild(3).transform.rotation);
            // Child 6 of the baby carries MapMarker and PickItem components; this level enables it
            // and sets the marker's isActive flag, as level six does as well.
            lbehaviours.m_Baby.transform.GetChild(6).gameObject.SetActive(true);
            lbehaviours.m_Baby.transform.GetChild(6).GetComponent<MapMarker>().isActive = true;
            // Levels three, seven, eight, nine and ten call PetrollingSetUp on the baby's
            // HumanAIMovement, level eight twice.
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            CharacterUtil.ArrowToLook(m_Player, lbehaviours.m_Baby.transform, true);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Time to sleep, \n Place Harry and Thomas into bed, \n let other play a bit more!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l3Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelFour()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l4PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l4PlayerPosition.transform.GetChild(0).transform.position, m_l4PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l4PlayerPosition.transform.GetChild(1).transform.position, m_l4PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l4PlayerPosition.transform.GetChild(2).transform.position, m_l4PlayerPosition.transform.GetChild(2).transform.rotation);
            // In level four both the son and the baby get Sleep with argument 0.
            action.Sleep(lbehaviours.m_Son, 0);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l4PlayerPosition.transform.GetChild(3).transform.position, m_l4PlayerPosition.transform.GetChild(3).transform.rotation);
            action.Sleep(lbehaviours.m_Baby, 0);
            // From level four on, arrow targets come from levelSpecificChild, always given the
            // current level number.
            CharacterUtil.ArrowToLook(m_Player, LevelUtility.levelSpecificChild(4, 1).transform, true);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Time for School, Wake thomas Up and prepare breakfast for him.", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l4Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelFive()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l5PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l5PlayerPosition.transform.GetChild(0).transform.position, m_l5PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l5PlayerPosition.transform.GetChild(1).transform.position, m_l5PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l5PlayerPosition.transform.GetChild(2).transform.position, m_l5PlayerPosition.transform.GetChild(2).transform.rotation);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l5PlayerPosition.transform.GetChild(3).transform.position, m_l5PlayerPosition.transform.GetChild(3).transform.rotation);
            // Only the baby is given a pose call here; the son is moved but not seated or put to
            // sleep.
            action.Sleep(lbehaviours.m_Baby, 0);
            CharacterUtil.ArrowToLook(m_Player, LevelUtility.levelSpecificChild(5, 1).transform, true);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("School Bus has arrived, give him bag \n he's waiting outside!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l5Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelSix()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l6PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l6PlayerPosition.transform.GetChild(0).transform.position, m_l6PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l6PlayerPosition.transform.GetChild(1).transform.position, m_l6PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l6PlayerPosition.transform.GetChild(2).transform.position, m_l6PlayerPosition.transform.GetChild(2).transform.rotation);
            // Levels six and seven deactivate the son after moving him.
            lbehaviours.m_Son.SetActive(false);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l6PlayerPosition.transform.GetChild(3).transform.position, m_l6PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            CharacterUtil.ArrowToLook(m_Player, lbehaviours.m_Baby.transform, true);
            lbehaviours.m_Baby.transform.GetChild(6).gameObject.SetActive(true);
            // The baby's PickItem receives levelSpecificChild(6, 1) as its nextState, tying the
            // pick-up to an object of this level.
            lbehaviours.m_Baby.transform.GetChild(6).gameObject.GetComponent<PickItem>().nextState = LevelUtility.levelSpecificChild(6, 1).gameObject;
            lbehaviours.m_Baby.transform.GetChild(6).gameObject.GetComponent<MapMarker>().isActive = true;
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Harry is awoke. Bring him to lounge and feed him.", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l6Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelSeven()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l7PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l7PlayerPosition.transform.GetChild(0).transform.position, m_l7PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l7PlayerPosition.transform.GetChild(1).transform.position, m_l7PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l7PlayerPosition.transform.GetChild(2).transform.position, m_l7PlayerPosition.transform.GetChild(2).transform.rotation);
            lbehaviours.m_Son.SetActive(false);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l7PlayerPosition.transform.GetChild(3).transform.position, m_l7PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            CharacterUtil.ArrowToLook(m_Player, LevelUtility.levelSpecificChild(7, 3).transform, true);
            // Level seven turns off the joystick and the player camera and switches on
            // levelSpecificChild(7, 1) before the timer starts.
            m_Joystick.SetActive(false);
            LevelUtility.levelSpecificChild(7, 1).SetActive(true);
            m_PlayerCamera.SetActive(false);
            // The coroutine runs on this component, not on lbehaviours, so deactivating this
            // GameObject or destroying this component stops it.
            StartCoroutine(lbehaviours.AddDelay(5));
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Someone is trying to break in house, \n find mobile and Call the Police!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l7Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelEight()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l8PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l8PlayerPosition.transform.GetChild(0).transform.position, m_l8PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l8PlayerPosition.transform.GetChild(1).transform.position, m_l8PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l8PlayerPosition.transform.GetChild(2).transform.position, m_l8PlayerPosition.transform.GetChild(2).transform.rotation);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l8PlayerPosition.transform.GetChild(3).transform.position, m_l8PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            CharacterUtil.ArrowToLook(m_Player, LevelUtility.levelSpecificChild(8, 1).transform, true);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Thomas has arrived from school\n Take his bag and place it in his room", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l8Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelNine()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l9PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l9PlayerPosition.transform.GetChild(0).transform.position, m_l9PlayerPosition.transform.GetChild(0).transform.rotation);
            // As in level three, the mother is hidden first and then moved.
            lbehaviours.m_Mother.SetActive(false);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l9PlayerPosition.transform.GetChild(1).transform.position, m_l9PlayerPosition.transform.GetChild(1).transform.rotation);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l9PlayerPosition.transform.GetChild(2).transform.position, m_l9PlayerPosition.transform.GetChild(2).transform.rotation);
            action.SitDown(lbehaviours.m_Son, 2);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l9PlayerPosition.transform.GetChild(3).transform.position, m_l9PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            CharacterUtil.ArrowToLook(m_Player, LevelUtility.levelSpecificChild(9, 1).transform, true);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Help thomas to find his Tablet, \n look around and find it!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l9Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        public void LevelTen()
        {
            LevelState.makeArrowNeeded();
            m_GameManager.GetComponent<PlayerSwitching>().getPlayer(0);
            m_Player.SetActive(true);
            m_Player.transform.position = m_l10PlayerPosition.transform.position;
            m_Player.transform.SetPositionAndRotation(m_l10PlayerPosition.transform.GetChild(0).transform.position, m_l10PlayerPosition.transform.GetChild(0).transform.rotation);
            lbehaviours.m_Mother.transform.SetPositionAndRotation(m_l10PlayerPosition.transform.GetChild(1).transform.position, m_l10PlayerPosition.transform.GetChild(1).transform.rotation);
            // Child 1 of the level ten specifics is the target the mother walks toward.
            lbehaviours.m_Mother.GetComponent<HumanAIMovement>().setDestination(LevelUtility.levelSpecificChild(10, 1).transform);
            lbehaviours.m_Son.transform.SetPositionAndRotation(m_l10PlayerPosition.transform.GetChild(2).transform.position, m_l10PlayerPosition.transform.GetChild(2).transform.rotation);
            action.SitDown(lbehaviours.m_Son, 2);
            lbehaviours.m_Baby.transform.SetPositionAndRotation(m_l10PlayerPosition.transform.GetChild(3).transform.position, m_l10PlayerPosition.transform.GetChild(3).transform.rotation);
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            lbehaviours.m_BabyParticles[0].SetActive(true);
            lbehaviours.m_BabyParticles[1].SetActive(true);
            CharacterUtil.ArrowToLook(m_Player, lbehaviours.m_Mother.transform, true);
            lbehaviours.m_Baby.GetComponent<AudioSource>().enabled = true;
            lbehaviours.m_Baby.GetComponent<HumanAIMovement>().PetrollingSetUp();
            // After placement the player is turned to face the mother, overriding the rotation
            // taken from child 0.
            m_Player.transform.LookAt(lbehaviours.m_Mother.transform);
            lbehaviours.m_City.SetActive(false);
            LevelUtility.setInstructions("Your Husband has arrived, its time to go for your job now!", true);
            LevelUtility.setCurrentLevelSpecifitcs(m_l10Specifics, true);
            StartTime();

            moviemaker.SetUpNewPlayer();
        }

        /// <summary>
        /// Hides the secondary HUD and the joystick together; successWait uses it when a level
        /// ends.
        /// </summary>
        private void hidePlayerUI()
        {
            m_SecondaryHud.SetActive(false);
            m_Joystick.SetActive(false);
        }
        private void showPlayerUI()
        {
            m_SecondaryHud.SetActive(true);
            m_Joystick.SetActive(true);
        }

        private void failwindow()
        {
            // Only removes input and raises isfailed on GameManagerMaster; no window is opened
            // from this method.
            m_Joystick.SetActive(false);
            m_GameManager.GetComponent<GameManagerMaster>().isfailed = true;
        }

        public void Success()
        {
            // Returns at once; the end sequence runs over the next five seconds of scaled time,
            // and each call starts its own copy of it.
            StartCoroutine(successWait());
        }



        public void PlayerPosNRot(Vector3 Pos, Quaternion Rot)
        {
            // Only records the pose; nothing in this class moves the player with these values.
            m_PPosition = Pos;
            m_PRotation = Rot;
        }

        /// <summary>
        /// Gets the level specifics.
        /// </summary>
        /// <returns>The level specifics.</returns>
        public GameObject getLevelSpecifics()
        {
            // Returns the field as it stands; the level methods pass their specifics to
            // LevelUtility and do not assign this field.
            return CLevelSpecifics;
        }

        public void Tutorial()
        {
            // Setting timeScale to 0 freezes the countdown in Update and any WaitForSeconds
            // running on scaled time until something sets it back to 1.
            Time.timeScale = 0.0f;
            m_Joystick.SetActive(false);
        }

        public void StartTime()
        {
            // Shows the timer and enables the countdown without changing time.
            m_TimerPanel.SetActive(true);
            readytoGo = true;
        }

        public void DialogFinished()
        {
            // Forwards the dialog close to lbehaviours, which owns the dialog state.
            lbehaviours.DialogClosed();
        }

        public IEnumerator TutorialWait()
        {
            float waitTime = 0.0f;
            // A missing key or a value of 0 gives a two-second delay before the tutorial pause; a
            // value of 1 gives no delay.
            if (!PlayerPrefs.HasKey("Tutorial") || PlayerPrefs.GetInt("Tutorial") == 0)
            {
                waitTime = 2.0f;
            }
            yield return new WaitForSeconds(waitTime);
            // Value 1 undoes any pause and brings back the joystick, value 0 or a missing key
            // pauses through Tutorial, and any other value does nothing after the wait.
            if (PlayerPrefs.HasKey("Tutorial"))
            {
                if (PlayerPrefs.GetInt("Tutorial") == 1)
                {
                    if (Time.timeScale == 0.0f)
                    {
                        Time.timeScale = 1.0f;
                    }
                    if (!m_Joystick.activeInHierarchy)
                    {
                        m_Joystick.SetActive(true);
                    }
                    // The start state is reset only when the level one specifics are not active:
                    // countdown on, player at the level one holder, kill total 1, mPeople 0,
                    // spawning on, then the start pop-up.
                    if (!m_l1Specifics.activeInHierarchy)
                    {
                        readytoGo = true;
                        // This uses the holder's own position, not child 0 as LevelOne does.
                        m_Player.transform.position = m_l1PlayerPosition.transform.position;
                        m_totalKill = 1;
                        LevelObjectsController.mPeople = 0;
                        isSpawning = true;
                        m_GameManager.GetComponent<GameManagerMaster>().ShowStartPopUp();
                    }
                }
                else if (PlayerPrefs.GetInt("Tutorial") == 0)
                {
                    Tutorial();
                }
            }
            else
            {
                Tutorial();
            }
        }
        public IEnumerator CloseFridgeDoor()
        {
            yield return new WaitForSeconds(2.0f);
        }

        public IEnumerator successWait()
        {
            // Two seconds of scaled time pass before input stops, so a timeScale of 0 holds the
            // sequence here.
            yield return new WaitForSeconds(2.0f);
            // The player must carry a JoystickEvent component, whose Stop ends movement before the
            // camera switch.
            m_Player.GetComponent<JoystickEvent>().Stop();
            islevelEnded = true;
            LevelState.ArrowNotNeeded();
            // VehicleCamera's target is copied into RotateAroundObject before the switch, so the
            // orbit centres on the object the camera was following.
            m_PlayerCamera.GetComponent<RotateAroundObject>().player = m_PlayerCamera.GetComponent<VehicleCamera>().target;
            m_PlayerCamera.GetComponent<VehicleCamera>().enabled = false;
            m_PlayerCamera.GetComponent<RotateAroundObject>().enabled = true;
            hidePlayerUI();
            m_Joystick.SetActive(false);
            if (SuccessParticles != null)
            {
                // Spawned 0.3 units behind the player along world z, with no rotation and no
                // parent.
                Instantiate(SuccessParticles, m_Player.transform.position - new Vector3(0, 0, 0.3f), Quaternion.identity);
            }
            // The game manager's audio is lowered to 0.2 for the success clip and is not restored
            // within this coroutine.
            m_GameManager.GetComponent<AudioSource>().volume = 0.2f;
            this.GetComponent<AudioSource>().PlayOneShot(SuccessAudio, 1.0f);
            yield return new WaitForSeconds(3.0f);
            // The level is reported cleared three seconds after the clip starts, five seconds
            // after Success was called.
            LevelState.MakelevelCleared();
        }

    }//Class
}//Namepace
