/*
 * Plain class that holds only an animalName string.
 */
using UnityEngine;

public class ScrollerData
{
    public string animalName;
}
