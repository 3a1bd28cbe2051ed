using UnityEngine;

/// <summary>
/// Keeps one of the player objects active and the player camera on it.
/// </summary>
public class PlayerSwitching : MonoBehaviour
{
    public GameObject cam;
    public GameObject[] players;

    public void getPlayer(int index)
    {
        for (int i = 0; i < players.Length; i++)
        {
            players[i].SetActive(i == index);
        }
        cam.GetComponent<CameraRelated.VehicleCamera>().target = players[index].transform;
    }
}
