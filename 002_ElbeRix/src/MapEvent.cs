using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Trigger zone that runs configured actions when colliders enter, stay in or leave it. It takes
/// part in level restarts through ILevelRestartable.
/// </summary>
public class MapEvent : MonoBehaviour, ILevelRestartable
{
    public LayerMask triggerMask;
    [Header("Active OnTriggerEnter")]
    public MapEventTrigger triggerEnterEvent;
    [Header("Active OnTriggerStay")]
    public MapEventTrigger triggerStayEvent;
    [Header("Active OnTriggerExit")]
    public MapEventTrigger triggerExitEvent;
    public Collider triggerCollider;
    private bool isInvokingSomeEvent;

    public void OnLevelRestart()
    {
    }

    private void OnTriggerEnter(Collider collider)
    {
    }

    private void OnTriggerStay(Collider collider)
    {
    }

    private void OnTriggerExit(Collider collider)
    {
    }

    private void HandleTriggerEventInteraction(Collider collider, MapEvent.MapEventTrigger eventTrigger)
    {
    }

    public void InvokeEvent(MapEvent.MapEventTrigger eventTrigger)
    {
    }

    private void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Serializable so Unity saves and edits each action as a nested block inside its trigger.
    /// </summary>
    [Serializable]
    public class MapEventAction
    {
        public float invokeDelay;
        public UnityEvent actionEvent;
        private MapEvent mapEvent;

        public void InvokeAction(MapEvent _mapEvent)
        {
        }
    }
    /// <summary>
    /// Whether a trigger fires once or may fire again.
    /// </summary>
    public enum EventRepeatType
    {
        none,
        once,
        multiple
    }
    public enum EventState
    {
        none,
        ready_to_use,
        used
    }
    /// <summary>
    /// One configured trigger. Enter, stay and exit each get their own instance, so each can have
    /// its own repeat rule, state and delay.
    /// </summary>
    [Serializable]
    public class MapEventTrigger
    {
        public TriggerType triggerType;
        public EventRepeatType repeatType;
        public EventState currentEventState;
        public float useDelay;
        public MapEventAction triggerEvent;
        /// <summary>
        /// Hidden from the Inspector, but as a public field it is still serialized with the scene.
        /// </summary>
        [HideInInspector]
        public float lastUseTime;
    }
    public enum TriggerType
    {
        enter,
        stay,
        exit
    }
}
