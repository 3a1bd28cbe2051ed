using Managers;
using UnityEngine;

namespace Utility
{
    public static class CharacterUtil
    {
        /// <summary>
        /// Stores the target as the pointer and, where the scene has a guide arrow, puts it at the
        /// character facing the target. The arrow shows only when asked and the level needs it.
        /// </summary>
        public static void ArrowToLook(GameObject character, Transform target, bool show)
        {
            LevelState.pointer = target.position;
            Transform arrow = LevelManager.instance.ManagerArrow;
            if (arrow != null)
            {
                arrow.position = character.transform.position;
                arrow.LookAt(target);
                arrow.gameObject.SetActive(show && LevelState.isArrowNeeded());
            }
        }
    }
}
