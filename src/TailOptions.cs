/*
 * Keeps a tail's open or closed state, held in the Animator bool "open", in step with UI buttons
 * and with one pickup BoxCollider under the level manager's level-1 or level-4 specifics object.
 * Entering a trigger with a listed tag shows the button that fits the current state, and leaving
 * it hides both buttons and disables the collider. OpenTail sets "open" and turns on isChecking,
 * after which Update enables the collider every frame. CloseTail clears "open" and runs Update
 * once to disable the collider before it switches the checks off. On any other level the collider
 * is left alone.
 */
using UnityEngine;
using Utility;

public class TailOptions : MonoBehaviour
{
    /// <summary>
    /// Every method here reads or writes its "open" bool, so the Animator controller needs that
    /// parameter.
    /// </summary>
    public Animator m_Animator;

    /// <summary>
    /// Tags of colliders that show or hide the buttons; an empty array makes both trigger handlers
    /// do nothing.
    /// </summary>
    public string[] Tags;

    public GameObject OpenTailButton;
    public GameObject CloseTailButton;
    /// <summary>
    /// This class only ever hides it, when the tail is closed on level 1 or 4 or through CloseTail.
    /// </summary>
    public GameObject PickUpButton;

    /// <summary>
    /// Set here only by OpenTail and CloseTail; while it is false, Update does nothing, so the
    /// collider keeps whatever state it was last given.
    /// </summary>
    [HideInInspector]
    public bool isChecking = false;

    private void Update()
    {
        // Runs every frame while checking, so the collider is set again each frame to follow
        // "open", even if the Animator is changed elsewhere.
        if(isChecking)
        {
            if (m_Animator.GetBool("open"))
            {
                // Level 1 tries child index 4 first and child 7 only if 4 is inactive; if both are
                // active only 4 is changed, and if neither is, nothing is. Level 4 uses the same
                // scheme with 3 and 6.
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

                    // The closed branch also hides the pickup button, but only on levels 1 and 4.
                    PickUpButton.SetActive(false);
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

                    PickUpButton.SetActive(false);
                }
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        for(int i = 0; i < Tags.Length; i++)
        {
            if(other.gameObject.CompareTag(Tags[i]))
            {
                // Shows the button for the opposite action: Close when the tail is already open,
                // Open otherwise.
                if(m_Animator.GetBool("open"))
                {
                    CloseTailButton.SetActive(true);
                }
                else
                {
                    OpenTailButton.SetActive(true);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        for (int i = 0; i < Tags.Length; i++)
        {
            if (other.gameObject.CompareTag(Tags[i]))
            {
                // Hides both buttons but leaves "open", isChecking and PickUpButton as they are;
                // if isChecking is still true and the tail is open, the next Update enables the
                // collider again.
                CloseTailButton.SetActive(false);
                OpenTailButton.SetActive(false);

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

    public void OpenTail()
    {
        OpenTailButton.SetActive(false);
        // Set before isChecking so that the first checked Update already sees the open state and
        // enables the collider.
        m_Animator.SetBool("open",true);
        isChecking = true;
        CloseTailButton.SetActive(true);
    }

    /// <summary>
    /// Runs the closed branch of Update once, so the pickup collider is disabled, then stops the
    /// sync. The buttons are swapped back, as in OpenTail.
    /// </summary>
    public void CloseTail()
    {
        m_Animator.SetBool("open",false);
        // Must come after "open" is cleared and before isChecking is turned off, since Update
        // skips all work when isChecking is false.
        Update();
        isChecking = false;
        CloseTailButton.SetActive(false);
        OpenTailButton.SetActive(true);
        PickUpButton.SetActive(false);
    }

}
