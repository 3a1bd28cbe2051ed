/*
 * Passes trigger entries on a door's outside volume to the parent DoorManager. The entering
 * object's tag picks the stateful or non-stateful pull handler. The flow is the same as the inside
 * volume, except the outside handlers are called.
 */
using UnityEngine;

namespace DoorSystem
{
    public class OutSide : MonoBehaviour
    {
        DoorManager doorManager;

        void Start()
        {
            if (GetComponentInParent<DoorManager>() != null)
            {
                doorManager = GetComponentInParent<DoorManager>();
            }
            else
            {
                Debug.LogError("Door's parent does not contains DoorManager.");
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Every matching entry calls its handler, so a duplicated tag in Tags calls a handler
            // more than once.
            for (int i = 0; i < doorManager.Tags.Count; i++)
            {
                if (other.gameObject.CompareTag(doorManager.Tags[i].Tag) && doorManager.Tags[i].hasState == true)
                {
                    doorManager.PullOutSideTriggerEnter(other.gameObject);   //use this function to pull and switch.
                }
                else if (other.gameObject.CompareTag(doorManager.Tags[i].Tag) && doorManager.Tags[i].hasState == false)
                {
                    doorManager.PullOutSideTriggerNonStateEnter(other.gameObject);   //use this function to pull and switch.
                }
            }
        }
    }
}
