/*
 * Fires configured UnityEvents when colliders on chosen layers enter, stay in or leave this
 * object's trigger. Each of the three MapEventTrigger slots is checked by
 * HandleTriggerEventInteraction against the layer mask, its repeat type, its state and its
 * cooldown. InvokeEvent then records the time, moves the state on and hands off to MapEventAction,
 * which waits invokeDelay in a coroutine run on this MapEvent before invoking the event.
 * OnLevelRestart puts all three states back to none so the triggers can fire again.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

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
        this.triggerEnterEvent.currentEventState = EventState.none;
        this.triggerStayEvent.currentEventState = EventState.none;
        this.triggerExitEvent.currentEventState = EventState.none;
    }

    private void OnTriggerEnter(Collider collider)
    {
        this.HandleTriggerEventInteraction(collider, this.triggerEnterEvent);
    }

    private void OnTriggerStay(Collider collider)
    {
        this.HandleTriggerEventInteraction(collider, this.triggerStayEvent);
    }

    private void OnTriggerExit(Collider collider)
    {
        this.HandleTriggerEventInteraction(collider, this.triggerExitEvent);
    }

    // none: never used yet; ready_to_use: used, may run again after useDelay; used: spent.
    private void HandleTriggerEventInteraction(Collider collider, MapEvent.MapEventTrigger eventTrigger)
    {
        // The layer test shifts a bit to the collider's layer, e.g. layer 8 gives 256, which
        // passes only if bit 8 is set in triggerMask; repeat type none never fires, and for the
        // stay slot this check runs on every physics step while a collider stays inside.
        if (((1 << collider.gameObject.layer) & this.triggerMask.value) != 0 && eventTrigger.repeatType != EventRepeatType.none
            && (eventTrigger.currentEventState == EventState.none || (eventTrigger.currentEventState == EventState.ready_to_use && Time.time - eventTrigger.lastUseTime >= eventTrigger.useDelay)))
        {
            this.InvokeEvent(eventTrigger);
        }
    }

    public void InvokeEvent(MapEvent.MapEventTrigger eventTrigger)
    {
        // The cooldown counts from the trigger, not from the delayed action: with useDelay 2 and
        // invokeDelay 1 at time 10, the action runs at 11 and the trigger may fire again from 12.
        eventTrigger.lastUseTime = Time.time;
        // A once trigger becomes used and stays silent until OnLevelRestart resets it.
        eventTrigger.currentEventState = eventTrigger.repeatType == EventRepeatType.multiple ? EventState.ready_to_use : EventState.used;
        eventTrigger.triggerEvent.InvokeAction(this);
    }

    private void OnDrawGizmos()
    {
    }

    [Serializable]
    public class MapEventAction
    {
        public float invokeDelay;
        public UnityEvent actionEvent;
        private MapEvent mapEvent;

        public void InvokeAction(MapEvent _mapEvent)
        {
            // Holds only the latest caller; the coroutine runs on that MapEvent, so Unity stops it
            // if that object is deactivated or destroyed before the delay ends.
            this.mapEvent = _mapEvent;
            this.mapEvent.StartCoroutine(this.Invoke());
        }

        private System.Collections.IEnumerator Invoke()
        {
            yield return new WaitForSeconds(this.invokeDelay);
            this.actionEvent.Invoke();
        }
    }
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
    [Serializable]
    public class MapEventTrigger
    {
        public TriggerType triggerType;
        public EventRepeatType repeatType;
        public EventState currentEventState;
        public float useDelay;
        public MapEventAction triggerEvent;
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
