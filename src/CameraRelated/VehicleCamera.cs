using UnityEngine;

namespace CameraRelated
{
    /// <summary>
    /// Follows the target from behind and above, looking at it.
    /// </summary>
    public class VehicleCamera : MonoBehaviour
    {
        public Transform target;
        public float distance = 6.0f;
        public float height = 3.0f;

        void LateUpdate()
        {
            if (target == null)
            {
                return;
            }
            transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }
}
