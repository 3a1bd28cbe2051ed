/*
 * Hides a room's items six seconds after SwitchOffRoom is called. An object with a listed tag
 * entering the trigger cancels any pending hide and turns the items back on. The disableRoutine
 * field holds at most one pending hide coroutine at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OutterDoubleCheck : MonoBehaviour
{


    public GameObject RoomItems;
    bool PlayerEntered;
    bool count;
    public string[] Tags;
    public float time = 10f;
    Coroutine disableRoutine;

    public void SwitchOffRoom()
    {
        // Stopping the previous routine restarts the six-second countdown instead of stacking a
        // second hide.
        if (disableRoutine != null)
        {
            StopCoroutine(disableRoutine);
        }
        disableRoutine = StartCoroutine(DisableAllItems());   
    }

    IEnumerator DisableAllItems()
    {
        yield return new WaitForSeconds(6);
        RoomItems.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < Tags.Length; i++)
        {
            if (other.gameObject.CompareTag(Tags[i]))
            {
                if (disableRoutine != null)
                {
                    StopCoroutine(disableRoutine);
                    // Clearing the field lets the next SwitchOffRoom start fresh without stopping
                    // an already stopped routine.
                    disableRoutine = null;
                }
                if (RoomItems.activeInHierarchy == false)
                {
                    RoomItems.SetActive(true);
                }
            }
        }
    }
}
