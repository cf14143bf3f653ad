// Stand-in for Unity IAP's Windows store interface (UnityEngine.Purchasing.Default); the game's Factory returns it.
namespace UnityEngine.Purchasing.Default
{
	public interface IWindowsIAP { }
}
