/*
 * Abstract MonoBehaviour base for showing one named property: it can be shown or hidden, and its
 * value is set as a float.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public abstract class OutfitPropertyDisplayer : MonoBehaviour
{
    public abstract string PropertyName();
    public abstract void ShowProperty(bool show);
    public abstract void SetPropertyValue(float value);
}
