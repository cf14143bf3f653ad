// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): no receipt can be validated here.
namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : System.Exception { }
}
