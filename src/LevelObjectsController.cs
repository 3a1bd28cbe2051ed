using UnityEngine;

public class LevelObjectsController : MonoBehaviour
{
    // People spawned so far.
    public static int mPeople;
}
