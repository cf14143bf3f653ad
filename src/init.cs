/*
 * Unity component whose Start callback is empty, so attaching it does nothing.
 */
using UnityEngine;

public class init : MonoBehaviour
{
	private void Start()
	{
	}
}
