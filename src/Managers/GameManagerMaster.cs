/*
 * Runs one level scene of the game. On start it reads a zero-based level id from PlayerPrefs,
 * tells the LevelManager which level to build, and queues the start popup. Each frame it checks
 * three things: pause input, a failure flag set from outside, and a cleared-level flag in
 * LevelState. Popups are coroutines that wait in scaled seconds, then freeze play by setting
 * Time.timeScale to 0; the public button handlers close them and set it back to 1. Because the
 * waits use scaled time, a coroutine started while time is frozen stalls until some button resumes
 * play. Completing or skipping a level stores score in PlayerPrefs and hands the id to CLProgress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utility;


namespace Managers
{

    /// <summary>
    /// Scene singleton that coordinates level setup, popups, ads, audio and progress. It fetches an
    /// AudioSource, PlayerSwitching and CLProgress with GetComponent, so it expects them on the
    /// same GameObject.
    /// </summary>
    public class GameManagerMaster : MonoBehaviour
    {
       
        /// <summary>
        /// Set by the first Awake; other code reaches this manager through it.
        /// </summary>
        [HideInInspector]
        public static GameManagerMaster instance;

        /// <summary>
        /// Popup panels toggled with SetActive. Most are shown together with Time.timeScale = 0 and
        /// closed by a button handler that sets it back to 1.
        /// </summary>
        [Space(10)]
        [Header("UI Panel")]
        public GameObject success;
        public GameObject failSkip;
        public GameObject failed;
        public GameObject pause;
        public GameObject start;
        public GameObject rateus;
             
        [Header("Other UI")]
        public GameObject report;
	public GameObject m_TalkPanel;

        [Space(10)]
        [Header("Audio")]
        public AudioClip ohno;
        public AudioClip Click;
        public AudioClip FailAudio;

        [Space(10)]
        [Header("Others")]
        public bool levelup;
        /// <summary>
        /// Builds the chosen level and exposes the player camera whose orbit script SuccessWindow
        /// turns off.
        /// </summary>
        public LevelManager m_LevelManager;
        public GameObject m_InsPanel;
        public GameObject m_UpButton;
        public Text m_StartInfoText;
        public Text m_InstructionText;
        /// <summary>
        /// PlayerPrefs key for the zero-based id of the level to play; id N loads level N + 1. A
        /// missing key reads as 0, which starts level one.
        /// </summary>
        const string levelKey = "Level";
        private int levelId;
        /// <summary>
        /// Set by other code to report a failure. Update starts one fail coroutine and clears the
        /// flag in the same frame, so each set yields one popup.
        /// </summary>
        public bool isfailed;
        /// <summary>
        /// Found in Start by a scene search; stays null if no watchvideo component exists.
        /// </summary>
        private watchvideo watchVideo;

        /// <summary>
        /// Camera used only for the level-one intro; NowPerform destroys it after seven seconds.
        /// </summary>
        [Space(10)]
        [Header("Video")]
		public GameObject VideoCamera;



        //Instance
        void Awake()
        {
            
            // Keeps the first manager as the instance; a later duplicate destroys only this
            // component, not its GameObject.
            if (instance == null)
                    instance = this;
            else if (instance != this)
                    Destroy(this);
           
        }

      

        void Start()
        {

            //Getting reference to Watchvideo Script
            watchVideo = FindObjectOfType(typeof(watchvideo)) as watchvideo;

            levelup = true;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            // Time.timeScale is global and survives scene loads, so a reload from a frozen popup
            // (Restart, Next, Home) would otherwise start paused.
            Time.timeScale = 1;

            //Getting the Level Id from playerprefs
            levelId = PlayerPrefs.GetInt(levelKey);

            // Ids 1 to 9 each load level id + 1 directly and queue the start popup; id 0 goes
            // through the intro video first. For example, a stored 3 sets CurrentLevel to 4 and
            // calls LevelFour. Any other id matches no case, so no level is built and no popup is
            // queued.
            switch (levelId)
            {
                case 0:
                StartCoroutine(NowPerform());
                	break;
                
                case 1:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 2;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelTwo();
                	break;
                
                case 2:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 3;
                // Both coroutines run at once. The start popup freezes time after 2 seconds, which
                // also pauses this 10-second wait, so the rate prompt appears about 8 seconds of
                // play after the start popup is dismissed.
                StartCoroutine(RateUsWindow());
                StartCoroutine(StartWindow());
                m_LevelManager.LevelThree();
                	break;
                
                case 3:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 4;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelFour();
                	break;
                
                case 4:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 5;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelFive();
                	break;
                
                case 5:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 6;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelSix();
                	break;
                
                case 6:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 7;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelSeven();
                	break;
                
                case 7:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 8;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelEight();
                	break;
                
                case 8:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 9;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelNine();
                	break;
                
                case 9:
                LevelState.makeArrowNeeded();
                LevelState.levelUncleared();
                LevelState.CurrentLevel = 10;
                StartCoroutine(StartWindow());
                m_LevelManager.LevelTen();
                	break;

            }
        }



        /// <summary>
        /// Level-one path: builds the level, then swaps the player camera for the intro camera for
        /// seven scaled seconds. It then restores the camera and queues the start popup, which
        /// therefore shows nine seconds after load.
        /// </summary>
        IEnumerator NowPerform()
        {
            LevelState.makeArrowNeeded();
            LevelState.levelUncleared();
            LevelState.CurrentLevel = 1;
            m_LevelManager.LevelOne();

			VideoCamera.SetActive(true);
			GetComponent<PlayerSwitching>().cam.SetActive(false);
			yield return new WaitForSeconds(7);
			Destroy(VideoCamera);
			GetComponent<PlayerSwitching>().cam.SetActive(true);

            StartCoroutine(StartWindow());
        }




        void Update()
        {
            // GetKey is true on every frame the key is held, so this keeps reopening the pause
            // panel; with time at 0 the panel stays until Resume.
            if (Input.GetKey(KeyCode.Escape))
            {
                pause.SetActive(true);
                Time.timeScale = 0;
            }

            if (isfailed == true)
            {
                StartCoroutine(failwindow());
                isfailed = false;
            }



            // levelup is set true only in Start, so success is handled once per scene load even if
            // the level is cleared again. Ad placements repeat every five levels: ids 0 and 5 use
            // Ad1, 1 and 6 use Ad2, and so on.
            switch (levelId)
            {
                case 0:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad1());
                    StartCoroutine(SuccessWindow());
                                        
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 1:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad2());
                    StartCoroutine(SuccessWindow());
                 
					
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 2:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad3());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 3:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad4());
                    StartCoroutine(SuccessWindow());
                    
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 4:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad5());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 5:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad1());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
                	break;

                case 6:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad2());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 7:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad3());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 8:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad4());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;

                case 9:

                if (LevelState.levelCleared() == true && levelup == true)
                {
                    StartCoroutine(Ad5());
                    StartCoroutine(SuccessWindow());
                    LevelState.levelUncleared();
                    levelup = false;
                }
            	break;


            }

        }



        /// <summary>
        /// Each AdN waits 1.5 scaled seconds, so the interstitial shows before the success popup
        /// pauses time at 2 seconds.
        /// </summary>
        IEnumerator Ad1()
        {
            yield return new WaitForSeconds(1.5f);
			ConsoliAds.Instance.ShowInterstitial(6);
        }

        IEnumerator Ad2()
        {
            yield return new WaitForSeconds(1.5f);
 			ConsoliAds.Instance.ShowInterstitial(7);
        }

        IEnumerator Ad3()
        {
            yield return new WaitForSeconds(1.5f);
			ConsoliAds.Instance.ShowInterstitial(8);
        }

        IEnumerator Ad4()
        {
            yield return new WaitForSeconds(1.5f);
			ConsoliAds.Instance.ShowInterstitial(9);
        }


        IEnumerator Ad5()
        {
            yield return new WaitForSeconds(1.5f);
			ConsoliAds.Instance.ShowInterstitial(10);
        }
        

        /// <summary>
        /// After a 2-second wait the fail popups alternate through the counter. At 0 the plain fail
        /// panel shows and the counter rises to 1; at 1 or more the skip offer shows and the
        /// counter resets. So failures one, three and five get the fail panel, and failures two and
        /// four get the skip offer.
        /// </summary>
        IEnumerator failwindow()
        {
            yield return new WaitForSeconds(2);
            GetComponent<AudioSource>().PlayOneShot(FailAudio, 0.7f);

            if (LevelState.getfailCounter() >= 1)
            {
                failSkip.SetActive(true);
                LevelState.resetfailCounter();
            }

            else if (LevelState.getfailCounter() == 0)
            {
                failed.SetActive(true);
                LevelState.increasefailCounter();
            }

            Time.timeScale = 0;
        }

        public void ShowSuccessPopUp()
        {
            StartCoroutine(SuccessWindow());
        }

        /// <summary>
        /// Hides the instructions at once. After 2 scaled seconds it stops the camera orbit, shows
        /// the success panel and freezes time, then clears the level flag again, dropping any clear
        /// set during the wait.
        /// </summary>
        IEnumerator SuccessWindow()
        {  
            m_InsPanel.SetActive(false);
            yield return new WaitForSeconds(2);
            m_LevelManager.m_PlayerCamera.GetComponent<RotateAroundObject>().enabled = false;
            success.SetActive(true);
            Time.timeScale = 0;
            LevelState.levelUncleared();
        }

        public void ShowStartPopUp()
        {
            StartCoroutine(StartWindow());
        }

        /// <summary>
        /// Started from Start, NowPerform and ShowStartPopUp. The 2-second wait runs on scaled
        /// time, so it only finishes while play is running.
        /// </summary>
        IEnumerator StartWindow()
        {
            yield return new WaitForSeconds(2);
            start.SetActive(true);
            Time.timeScale = 0;
        }

        IEnumerator RateUsWindow()
        {
            yield return new WaitForSeconds(10);
            rateus.SetActive(true);
            Time.timeScale = 0;
        }

        public void PlayClickSound()
        {
            GetComponent<AudioSource>().PlayOneShot(Click, 0.8f);
        }

        public void Rateus()
        {
            PlayClickSound();
            // Opens the store page for the package named in Adpack through the market scheme, then
            // closes the prompt and resumes play.
            Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
            rateus.SetActive(false);
            Time.timeScale = 1;
        }

        /// <summary>
        /// Declining the skip offer falls back to the plain fail panel with time still frozen;
        /// skipno does the same without touching timeScale.
        /// </summary>
        public void SkipNoButton()
        {
            PlayClickSound();
            failSkip.gameObject.SetActive(false);
            failed.SetActive(true);
            Time.timeScale = 0;
        }

        /// <summary>
        /// Accepting the skip counts the level as completed without loading another scene.
        /// </summary>
        public void SkipYesButton()
        {
            MarkLevelCompleted();
        }

        /// <summary>
        /// Plays the click, then freezes time 2 scaled seconds later.
        /// </summary>
        IEnumerator doneok()
        {
            PlayClickSound();
            yield return new WaitForSeconds(2);
           Time.timeScale = 0;
        }

        public void PauseMenu()
        {
            PlayClickSound();
            pause.SetActive(true);
            Time.timeScale = 0;
        }

        /// <summary>
        /// Records completion before starting the async load, so the writes in MarkLevelCompleted
        /// are done before the loaded scene's Start reads the level key.
        /// </summary>
        public void Next()
        {
            MarkLevelCompleted();
			SceneManager.LoadSceneAsync("CrazyLevelScene");
        }

        /// <summary>
        /// Resumes play and plays the ohno clip at 0.4 volume over the click.
        /// </summary>
        public void okdone()
        {
            PlayClickSound();
            Time.timeScale = 1;
            GetComponent<AudioSource>().PlayOneShot(ohno, 0.4f);
        }

        /// <summary>
        /// Hides the fail panel but leaves time frozen, so another control must resume play.
        /// </summary>
        public void skip()
        {
            PlayClickSound();
            failed.SetActive(false);
            Time.timeScale = 0;
        }

        /// <summary>
        /// Dismisses the start popup: shows interstitial 12, resumes time, and hides the up button.
        /// </summary>
        public void startok()
        {
			ConsoliAds.Instance.ShowInterstitial(12);
            PlayClickSound();
            start.SetActive(false);
            Time.timeScale = 1;
            m_UpButton.SetActive(false);
        }

        public void Resume()
        {
            PlayClickSound();
            Time.timeScale = 1;
            pause.SetActive(false);
        }

        /// <summary>
        /// Reloads the active scene by build index. Its Start reads the same level key, so the same
        /// level is rebuilt unless the key changed.
        /// </summary>
        public void Restart()
        {
			ConsoliAds.Instance.ShowInterstitial(4);
            PlayClickSound();
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }

        /// <summary>
        /// Clears the two static launch flags before loading scene 0, so the first scene sees them
        /// false when it opens.
        /// </summary>
        public void Home()
        {
            ConsoliAds.Instance.ShowInterstitial(5);
            PlayClickSound();
            VideoLogo.showlogo = false;
            LogoPresetation.firstLaunch = false;
            SceneManager.LoadScene(0);
        }

        /// <summary>
        /// cargame and later behave the same: close the rate prompt and resume play.
        /// </summary>
        public void cargame()
        {
            PlayClickSound();
            Time.timeScale = 1;
            rateus.SetActive(false);
        }

        public void later()
        {
            PlayClickSound();
            Time.timeScale = 1;
            rateus.SetActive(false);
        }

        public void skipno()
        {
            PlayClickSound();
            failSkip.SetActive(false);
            failed.SetActive(true);
        }

        /// <summary>
        /// Passes the current id to CLProgress only for ids 0 to 9. Unlike MarkLevelCompleted, it
        /// adds no score and writes nothing to PlayerPrefs itself.
        /// </summary>
        public void SkipLevel()
        {   
                if (levelId <= 9)
                {
                    GetComponent<CLProgress>().updateLevel(levelKey, levelId);
                    
                }
            
        }

        /// <summary>
        /// Shared by SkipYesButton and Next. It writes the id read in Start back to the level key
        /// unchanged, then adds 500 to TotalScore: a stored 1200 becomes 1700, and a missing key
        /// reads as 0 and becomes 500. Ids 0 to 9 are then passed to CLProgress.updateLevel, after
        /// the key write.
        /// </summary>
        void MarkLevelCompleted()
        {
            PlayClickSound();
            PlayerPrefs.SetInt(levelKey, levelId);
            int totscore = PlayerPrefs.GetInt("TotalScore");
            totscore += 500;
            PlayerPrefs.SetInt("TotalScore", totscore);

            if (levelId <= 9)
            {
                GetComponent<CLProgress>().updateLevel(levelKey, levelId);
            }
        }

       
        public void aftersSuccess()
        {
            success.SetActive(false);
        }



        /// <summary>
        /// Showing and hiding the instructions both hide the up button.
        /// </summary>
        public void ShowInstructnions()
        {
            m_InsPanel.SetActive(true);
            m_UpButton.SetActive(false);
        }

        public void HideInstructions()
        {
            m_InsPanel.SetActive(false);
            m_UpButton.SetActive(false);
        }

        public void setInstructions(string instructions)
        {
            m_InstructionText.text = instructions;
        }

        public void setStartInfo(string instructions)
        {
            m_StartInfoText.text = instructions;
        }

        public void OpenReport()
        {
            report.SetActive(true);
        }

        /// <summary>
        /// Hides the report, then triggers the current level's behaviour through the static
        /// LevelManager.instance rather than the m_LevelManager field.
        /// </summary>
        public void CloseReport()
        {
            report.SetActive(false);
            LevelManager.instance.lbehaviours.GenericTrigger();
        }

        /// <summary>
        /// Forwards to the level behaviour on the static LevelManager instance.
        /// </summary>
        public void Talk()
        {
            LevelManager.instance.lbehaviours.TalkWrapper2();
        }

        public void PauseCamMovement()
        {
            StartCoroutine(PauseCam());
        }

        /// <summary>
        /// Turns off the vehicle camera script for half a scaled second. If time is frozen during
        /// that wait, the camera stays off until play resumes.
        /// </summary>
        IEnumerator PauseCam()
        {
                this.gameObject.GetComponent<PlayerSwitching>().cam.GetComponent<CameraRelated.VehicleCamera>().enabled = false;
                yield return new WaitForSeconds(0.5f);
                this.gameObject.GetComponent<PlayerSwitching>().cam.GetComponent<CameraRelated.VehicleCamera>().enabled = true;

        }
    }
}
