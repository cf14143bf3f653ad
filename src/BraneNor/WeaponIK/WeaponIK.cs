/*
 * Serializable data types for weapon IK. An anchor pairs a transform with an IkLimb2D from
 * Anima2D. A configuration gives an anchor a local position and rotation, and a named pose groups
 * configurations in a list. A target pairs a transform with a rotation offset and a follow speed.
 * A weapon unit names a prefab and a pose, with the pose given as a string.
 */
using System;
using System.Collections.Generic;
using Anima2D;
using UnityEngine;

namespace BraneNor.WeaponIK
{
    [Serializable]
    public class IKAnchor
    {
        public Transform transform;

        public IkLimb2D ikLimb2D;
    }

    [Serializable]
    public class IKAnchorConfiguration
    {
        public IKAnchor anchor;

        public Vector3 localPosition;

        public Quaternion localRotation;
    }

    [Serializable]
    public class IKAnchorsPose
    {
        public string poseName;

        public List<IKAnchorConfiguration> configuration;
    }

    [Serializable]
    public class WeaponIKTarget
    {
        public Transform target;

        public Vector3 rotationOffset;

        public float followSpeed;
    }

    [Serializable]
    public class WeaponUnit
    {
        public string weaponName;

        public Transform weaponPrefab;

        public string weaponIKPose;
    }
}
