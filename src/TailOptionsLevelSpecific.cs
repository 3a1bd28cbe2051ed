/*
 * Subclass of TailOptions that carries its own copy of the level-1 and level-4 collider sync,
 * differing from the base in one point: when the tail is closed, it disables the pickup collider
 * without hiding PickUpButton. Fields, the trigger handlers, OpenTail and CloseTail are inherited
 * unchanged. CloseTail calls the base class's private Update, not this one, because private
 * methods are not virtual, so closing through it still hides PickUpButton. PullExit logs a message
 * and disables the active pickup collider for the current level regardless of isChecking or the
 * animator state.
 */
using UnityEngine;

public class TailOptionsLevelSpecific : TailOptions {

	// Update is called once per frame
	void Update () {
	    // Same gate as the base: with isChecking false the collider keeps its last state.
	    if(isChecking)
        {
            if (m_Animator.GetBool("open"))
            {
                // Child indices match the base class, 4 then 7 on level 1 and 3 then 6 on level 4;
                // only the first active child of each pair is touched.
                if (Utility.LevelState.CurrentLevel == 1)
                {
                    if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                }
                else if (Utility.LevelState.CurrentLevel == 4)
                {
                    if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
            else
            {

                // Unlike the base closed branch, PickUpButton stays as it is here on both levels.
                if (Utility.LevelState.CurrentLevel == 1)
                {
                    if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                    else if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                }
                else if (Utility.LevelState.CurrentLevel == 4)
                {
                    if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                    else if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.activeInHierarchy)
                    {
                        Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.GetComponent<BoxCollider>().enabled = false;
                    }
                }
            }
        }
	}

    /// <summary>
    /// Does the disabling half of the sync on its own, with no check of isChecking or the "open"
    /// parameter, and leaves the buttons untouched.
    /// </summary>
    private void PullExit()
    {
        // Writes to the Unity console through MonoBehaviour.print.
        print("Pulled Trigger");
        // Any level other than 1 or 4 only logs.
        if (Utility.LevelState.CurrentLevel == 1)
        {
            if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.activeInHierarchy)
            {
                Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(4).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if (Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.activeInHierarchy)
            {
                Managers.LevelManager.instance.m_l1Specifics.transform.GetChild(7).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else if (Utility.LevelState.CurrentLevel == 4)
        {
            // On level 4, child 6 is only reached when child 3 is inactive.
            if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.activeInHierarchy)
            {
                Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(3).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            else if (Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.activeInHierarchy)
            {
                Managers.LevelManager.instance.m_l4Specifics.transform.GetChild(6).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
