/*
 * Serializable struct that wraps a list of StickmanPoseConvertionInfo entries. Copies of the
 * struct share the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct StickmanPoseConvertionInfoGroup
{
    public List<StickmanPoseConvertionInfo> convertionInfos;
}
