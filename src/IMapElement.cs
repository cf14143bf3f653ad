/*
 * A contract for map elements that can be started, stopped, and asked whether they are in use.
 */
using UnityEngine;

public interface IMapElement
{
    void StartUse();
    void StopUse();
    bool IsUsed();
}
