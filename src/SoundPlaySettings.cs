/*
 * Plain holder for a volume and a pitch value.
 */
using UnityEngine;

public class SoundPlaySettings
{
     public float volume;
     public float pitch;
}
