/*
 * Picks the renderer's material once at startup from the shared gameplay.count value: 0, 1 and 2
 * select the first, second and third assigned material.
 */
namespace Managers.InApp
{
    using UnityEngine;

    public class InAppSinglePlayerController : MonoBehaviour
    {

        public Material firstChoice;
        public Material SecondChoice;
        public Material ThirdChoice;
        // Start is called before the first frame update
        void Start()
        {
            // Any other count leaves the renderer's existing material unchanged.
            if(gameplay.count == 0)
            {
                gameObject.GetComponent<Renderer>().material = firstChoice;
            } else if (gameplay.count == 1)
            {
                gameObject.GetComponent<Renderer>().material = SecondChoice;
            } else if (gameplay.count == 2)
            {
                gameObject.GetComponent<Renderer>().material = ThirdChoice;
            }
        }
    }
}
