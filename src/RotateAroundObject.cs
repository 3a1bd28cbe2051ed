using UnityEngine;

/// <summary>
/// Orbits the player while enabled, looking at it.
/// </summary>
public class RotateAroundObject : MonoBehaviour
{
    public Transform player;
    public float speed = 0.5f;
    public float radius = 6.0f;
    public float height = 3.0f;
    float angle;

    void Update()
    {
        if (player == null)
        {
            return;
        }
        angle += speed * Time.deltaTime;
        transform.position = player.position + new Vector3(Mathf.Sin(angle) * radius, height, Mathf.Cos(angle) * radius);
        transform.LookAt(player);
    }
}
