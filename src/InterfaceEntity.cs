/*
 * Exposes an inspector-assigned component of type T alongside its holder object.
 */
using UnityEngine;
public class InterfaceEntity<T> : MonoBehaviour
{
    public GameObject holder;

    public T interfaceComponent;

    public T GetInterface()
    {
        return this.interfaceComponent;
    }
}
