/*
 * Enum of the two run start inputs: jump and run.
 */
using UnityEngine;

public enum RunStartInputType
{
    jump, run
}
