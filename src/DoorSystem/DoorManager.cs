using System.Collections.Generic;
using UnityEngine;
using DoorSystem.Serialized;

namespace DoorSystem
{
    /// <summary>
    /// A door whose InSide and OutSide triggers open it away from the side entered. A tag with
    /// state switches it open or shut; a tag without state only opens it.
    /// </summary>
    public class DoorManager : MonoBehaviour
    {
        public List<TagWithState> Tags;
        public Animator m_Animator;
        bool isOpen;

        public void PullInSideTriggerEnter(GameObject other)
        {
            Switch("OpenOutward");
        }

        public void PullOutSideTriggerEnter(GameObject other)
        {
            Switch("OpenInward");
        }

        public void PullInSideTriggerNonStateEnter(GameObject other)
        {
            Open("OpenOutward");
        }

        public void PullOutSideTriggerNonStateEnter(GameObject other)
        {
            Open("OpenInward");
        }

        void Switch(string openState)
        {
            if (isOpen)
            {
                isOpen = false;
                m_Animator.Play("Close");
            }
            else
            {
                Open(openState);
            }
        }

        void Open(string openState)
        {
            isOpen = true;
            m_Animator.Play(openState);
        }
    }
}
