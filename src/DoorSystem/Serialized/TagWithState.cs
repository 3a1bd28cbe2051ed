/*
 * Pairs a tag with a flag that picks the door handler.
 */
using UnityEngine;

namespace DoorSystem.Serialized
{
    [System.Serializable]
    public class TagWithState
    {
        public string Tag;
        public bool hasState;
    }
}
