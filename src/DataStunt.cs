/*
 * A serializable wrapper that holds the stunt list as one object.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DataStunt
{
	public List<Stunt> stunts;
}
