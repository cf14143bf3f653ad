/*
 * An internal contract that lets an object report whether it is the singleton instance.
 */
using UnityEngine;

internal interface ISinglentonMonoBehaviour
{
    bool isSinglentonObject { get; }
}
