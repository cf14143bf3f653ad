/*
 * A contract for pooled objects that exposes a group key of type T and hooks for creation, push,
 * and failed push.
 */
using UnityEngine;

public interface IPoolObject<T>
{
    T Group { get; }
    void Create();
    void OnPush();
    void FailedPush();
}
