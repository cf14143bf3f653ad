// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): no receipt can be validated here.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException() { }
	}
}
