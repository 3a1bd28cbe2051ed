using UnityEngine;

/// <summary>
/// Pickup trigger: the player entering it takes the item and turns on the next state.
/// </summary>
public class PickItem : MonoBehaviour
{
    public GameObject nextState;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gameObject.SetActive(false);
            if (nextState != null) nextState.SetActive(true);
        }
    }
}
