/*
 * Serializable parallax layer settings: motion, item count, holder and prefab transforms, render
 * order and sprite spacing. The layer and items fields are hidden in the Inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ParalaxLayer
{
    [HideInInspector]
    public int layer;
    public float motion;
    public int itemsCount;

    [HideInInspector]
    public List<Transform> items;

    public Transform paralaxHolder;
    public Transform paralaxPrefab;
    public int renderOrder;
    public float spriteSpace;
}
