/*
 * Plain holder for an array of SkillIndicatorState values.
 */
using UnityEngine;

public class SkillShowInfo
{
    public SkillIndicatorState[] skills;
}
