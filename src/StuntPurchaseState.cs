/*
 * Stunt purchase states. none is 0, so a default value is none rather than purchased.
 */
using UnityEngine;

public enum StuntPurchaseState
{
    none, purchased
}
