/*
 * Serializable node with previous and next links to other anchors, plus transform, rigidbody and
 * collider references, a local position, a rotation and an isLast flag.
 */
using System;
using UnityEngine;

namespace BraneNor.Map
{
    [Serializable]
    public class ZiplineAnchor
    {
        public Transform t;

        public Rigidbody rb;

        public ZiplineAnchor previous;

        public ZiplineAnchor next;

        public Vector3 localPosition;

        public Quaternion nextAnchorRotation;

        public Collider col;

        public bool isLast;
    }
}
