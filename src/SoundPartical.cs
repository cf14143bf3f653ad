/*
 * Holds a sound number and an AudioSource, with no behaviour.
 */
using UnityEngine;

public class SoundPartical : MonoBehaviour
{
	public int sound;

	public AudioSource srcAudio;
}
