using System;
using System.Collections;
using UnityEngine;

namespace Managers
{
    /// <summary>
    /// The people of the level and the steps of its talks and cutscenes.
    /// </summary>
    [Serializable]
    public class LevelBehaviours
    {
        public GameObject m_Mother;
        public GameObject m_Son;
        public GameObject m_Baby;
        public GameObject m_City;
        public GameObject[] m_BabyParticles;
        // Timeline index of the next talk.
        public int dialog;
        [HideInInspector]
        public CutSceneManager cutSceneManager;

        public void StartDialog(GameObject speaker, GameObject listener)
        {
            speaker.transform.LookAt(listener.transform);
            GameManagerMaster.instance.m_TalkPanel.SetActive(true);
        }

        public void TalkWrapper2()
        {
            cutSceneManager.PlayFromTimelines(0, dialog);
        }

        public void AfterCutSceneLogic()
        {
            LevelManager.instance.Success();
        }

        public void DialogClosed()
        {
            GameManagerMaster.instance.m_TalkPanel.SetActive(false);
        }

        public void GenericTrigger()
        {
            LevelManager.instance.Success();
        }

        /// <summary>
        /// Gives back the joystick and the player camera after the break-in.
        /// </summary>
        public IEnumerator AddDelay(int seconds)
        {
            yield return new WaitForSeconds(seconds);
            LevelManager.instance.m_Joystick.SetActive(true);
            LevelManager.instance.m_PlayerCamera.SetActive(true);
        }
    }
}
