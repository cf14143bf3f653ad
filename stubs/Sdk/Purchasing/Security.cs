// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security): no receipt can be validated here.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException() { }
		public IAPSecurityException(string message) : base(message) { }
	}

	public class InvalidSignatureException : IAPSecurityException { }
	public class InvalidReceiptDataException : IAPSecurityException { }
	public class InvalidBundleIdException : IAPSecurityException { }
	public class StoreNotSupportedException : IAPSecurityException
	{
		public StoreNotSupportedException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt
	{
		string transactionID { get; }
		string productID { get; }
		DateTime purchaseDate { get; }
	}

	public partial class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string googleBundleId, string appleBundleId) { }

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			throw new IAPSecurityException("Receipt validation is not available in the stand-in.");
		}
	}

	public static class GooglePlayTangle
	{
		public static byte[] Data() => new byte[0];
	}

	public static class AppleTangle
	{
		public static byte[] Data() => new byte[0];
	}
}
