using Managers;
using UnityEngine;

namespace Utility
{
    /// <summary>
    /// Helpers the level methods of LevelManager share.
    /// </summary>
    public static class LevelUtility
    {
        /// <summary>
        /// Sets the instruction text and, when onStart, the start popup's text too.
        /// </summary>
        public static void setInstructions(string text, bool onStart)
        {
            GameManagerMaster.instance.setInstructions(text);
            if (onStart)
            {
                GameManagerMaster.instance.setStartInfo(text);
            }
        }

        /// <summary>
        /// Stores the holder as the current level specifics (what getLevelSpecifics returns).
        /// </summary>
        public static void setCurrentLevelSpecifitcs(GameObject specifics, bool active)
        {
            LevelManager.instance.CLevelSpecifics = specifics;
            specifics.SetActive(active);
        }

        /// <summary>
        /// Child of the specifics holder of a level from 1 to 10.
        /// </summary>
        public static GameObject levelSpecificChild(int level, int child)
        {
            LevelManager manager = LevelManager.instance;
            GameObject[] specifics = { manager.m_l1Specifics, manager.m_l2Specifics, manager.m_l3Specifics, manager.m_l4Specifics, manager.m_l5Specifics,
                manager.m_l6Specifics, manager.m_l7Specifics, manager.m_l8Specifics, manager.m_l9Specifics, manager.m_l10Specifics };
            return specifics[level - 1].transform.GetChild(child).gameObject;
        }
    }
}
