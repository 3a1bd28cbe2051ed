using UnityEngine;

public class watchvideo : MonoBehaviour
{
}
