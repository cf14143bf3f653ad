/*
 * MonoBehaviour component that holds only a list of DataStunt entries.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ListDataStunt : MonoBehaviour
{
    public List<DataStunt> dataStunts;
}
