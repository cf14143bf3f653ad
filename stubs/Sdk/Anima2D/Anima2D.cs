// Stand-in for Anima2D's bones and IK components (Anima2D): plain fields, no solving.
using UnityEngine;

namespace Anima2D
{

	public abstract partial class Ik2D : MonoBehaviour
	{
	}

	public partial class IkLimb2D : Ik2D
	{
	}
}
