/*
 * Stores a center point, radius and height as public fields in a class marked serializable.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

namespace Serialized
{
    [Serializable()]
    public class CharacterControllerDataHolder
    {
        public Vector3 center;
        public float radius;
        public float height;

    }
}
