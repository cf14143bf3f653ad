/*
 * A contract for objects that reset their own state when a level restarts.
 */
using UnityEngine;

public interface ILevelRestartable
{
    void OnLevelRestart();
}
