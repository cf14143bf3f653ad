/*
 * Enum of the two motion starts: jump_from_position and run.
 */
using UnityEngine;

public enum StickmanMotionStartType
{
    jump_from_position, run
}
