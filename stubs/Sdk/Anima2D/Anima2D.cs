// Stand-in for Anima2D's IK components (Anima2D): plain component, no solving.
using UnityEngine;

namespace Anima2D
{
	public partial class IkLimb2D : MonoBehaviour { }
}
