/*
 * Lets physics take over every listed box by making its Rigidbody non-kinematic.
 */
using UnityEngine;

public class Killer11_Boxes : MonoBehaviour
{
	public Rigidbody[] boxes;

	public void ActivateBoxes()
	{
		for (int i = 0; i < this.boxes.Length; i++)
		{
			this.boxes[i].isKinematic = false;
		}
	}
}
