/*
 * Delegate type for callbacks that receive a Unity EventSystems PointerEventData.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public delegate void PointerEventAction(PointerEventData eventData);
