using UnityEngine;

public class gameplay : MonoBehaviour
{
    // The chosen vehicle.
    public static int count;
}
