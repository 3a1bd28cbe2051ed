using UnityEngine;

/// <summary>
/// Moves the character by the joystick's axes while enabled.
/// </summary>
public class JoystickEvent : MonoBehaviour
{
    public float speed = 4.0f;

    void Update()
    {
        Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        GetComponent<CharacterController>().Move(move * speed * Time.deltaTime);
    }

    /// <summary>
    /// Halts the character until this is enabled again.
    /// </summary>
    public void Stop()
    {
        enabled = false;
    }
}
