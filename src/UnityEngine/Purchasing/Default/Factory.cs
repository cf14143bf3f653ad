/*
 * Static factory whose Create gives callers a null IWindowsIAP.
 */
namespace UnityEngine.Purchasing.Default
{
	public class Factory
	{
		public static IWindowsIAP Create(bool mocked)
		{
			// The mocked flag has no effect; both values return null.
			return null;
		}
	}
}
