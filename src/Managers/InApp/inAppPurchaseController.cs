/*
 * Shows one of three choice objects when the scene wakes, based on the shared gameplay.count
 * value, and hides the other two. For counts 0 to 2 it also points the player camera's
 * VehicleCamera target at the shown object and enables that choice's button group. The shown
 * object is kept in CurrentChoice, which other code reads through getCurrentChoice.
 */
namespace Managers.InApp
{
    using UnityEngine;

    public class inAppPurchaseController : MonoBehaviour
    {

        public GameObject FirstChoice;
        public GameObject SecondChoice;
        public GameObject ThirdChoice;
        public GameObject PlayerCam;
        public GameObject buttonsForFC;
        public GameObject buttonsForSC;
        public GameObject buttonsForTC;
        /// <summary>
        /// Assigned only in Awake, and only for counts 0 to 2.
        /// </summary>
        GameObject CurrentChoice;
        void Awake()
        {

            if (gameplay.count  == 0)
            {
                FirstChoice.SetActive(true);
                CurrentChoice = FirstChoice;
                SecondChoice.SetActive(false);
                ThirdChoice.SetActive(false);
                // Requires PlayerCam to carry a VehicleCamera component.
                PlayerCam.GetComponent<CameraRelated.VehicleCamera>().target = FirstChoice.transform;
                buttonsForFC.SetActive(true);
            }
            else if (gameplay.count == 1)
            {
                SecondChoice.SetActive(true);
                CurrentChoice = SecondChoice;
                FirstChoice.SetActive(false);
                ThirdChoice.SetActive(false);
                PlayerCam.GetComponent<CameraRelated.VehicleCamera>().target = SecondChoice.transform;
                buttonsForSC.SetActive(true);
            }
            else if (gameplay.count == 2)
            {
                ThirdChoice.SetActive(true);
                CurrentChoice = ThirdChoice;
                FirstChoice.SetActive(false);
                SecondChoice.SetActive(false);
                PlayerCam.GetComponent<CameraRelated.VehicleCamera>().target = ThirdChoice.transform;
                buttonsForTC.SetActive(true);

            }
            else
            {
                // For any other count the first choice and its buttons are shown, but the camera
                // target is not set and CurrentChoice is left unassigned.
                FirstChoice.SetActive(true);
                SecondChoice.SetActive(false);
                ThirdChoice.SetActive(false);
                buttonsForFC.SetActive(true);
            }
            
        }

        public GameObject getCurrentChoice()
        {
            // Returns null when count was outside 0 to 2 during Awake.
            return CurrentChoice;
        }
    }
}
