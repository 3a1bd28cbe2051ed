/*
 * Passes trigger entries on a door's inside volume to the DoorManager on a parent object. The
 * entering object's tag picks the stateful or non-stateful pull handler. Start must find the
 * manager before any trigger fires, because OnTriggerEnter reads it without a check.
 */
using UnityEngine;

namespace DoorSystem
{
    public class InSide : MonoBehaviour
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
            // The Tags entries are checked in order. An object whose tag appears in several
            // entries calls a handler once for each match.
            for (int i = 0; i < doorManager.Tags.Count; i++)
            {
                if (other.gameObject.CompareTag(doorManager.Tags[i].Tag) && doorManager.Tags[i].hasState == true)
                {
                    doorManager.PullInSideTriggerEnter(other.gameObject);   //use this function to pull and switch.
                }
                else if(other.gameObject.CompareTag(doorManager.Tags[i].Tag) && doorManager.Tags[i].hasState == false)
                {
                    doorManager.PullInSideTriggerNonStateEnter(other.gameObject);   //use this function to pull and switch.
                }
            }
        }  
    }
}
