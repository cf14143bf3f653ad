// Stand-in for the Unity engine (Resources): nothing is registered or read from disk, so Load finds nothing.
namespace UnityEngine
{
	public partial class Resources
	{
		public static T Load<T>(string path) where T : Object => null;
	}
}
