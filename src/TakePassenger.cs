/*
 * Reacts to entering the trigger. The player's car completes a pickup: a black screen fades, the
 * helper figures are swapped, and the end position is shown and stored in LevelState.pointer
 * before this object turns itself off. An object on the player layer gets a prompt in startCanvas
 * instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TakePassenger : MonoBehaviour
{

    public GameObject particles, helpingMale, endPosition, startCanvas;
    public Text startText;
    public GameObject BlackPanel;
    public Image blackScreen;
    public GameObject male;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerCar")
        {
            BlackPanel.SetActive(true);
            // Run on the level manager: this object is turned off below, which would stop the fade.
            Managers.LevelManager.instance.StartCoroutine(fadeOut());
            helpingMale.SetActive(false);
            if (male != null) male.SetActive(true);
            particles.SetActive(false);
            // Stays disabled if this object is activated again, so the pickup cannot fire twice.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            endPosition.SetActive(true);
            Utility.LevelState.pointer = endPosition.transform.position;
            gameObject.SetActive(false);
        }
        else if (other.gameObject.layer == Managers.LevelManager.PLAYER)
        {
            startText.text = "Come with a bike or Car";
            startCanvas.SetActive(true);
        }
    }

    IEnumerator fadeOut()
    {
        // With ignoreTimeScale false, the fade follows Time.timeScale just as the scaled
        // WaitForSeconds does, so the panel hides as the fade ends.
        blackScreen.CrossFadeAlpha(0, 2f, false);
        yield return new WaitForSeconds(2f);
        BlackPanel.SetActive(false);
    }
}
