/*
 * Enum of the skill indicator states: locked, unlocked and used.
 */
using UnityEngine;

public enum SkillIndicatorState
{
    locked,unlocked,used
}
