// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): checks a receipt's store signature against the project's key data; with no key, no receipt passes.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException (string message) : base(message) { }
	}

	public interface IPurchaseReceipt { }

	public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string purchaseToken { get; internal set; }
		public GooglePurchaseState purchaseState { get; internal set; }
	}

	/// <summary>
	/// Validates a Unity IAP receipt ({"Store", "TransactionID", "Payload"}). Google Play: the payload's
	/// "json" must carry a valid RSA/SHA1 "signature" under the Google public key, and its packageName must be
	/// this app's id. Any other store's receipt, a missing key, or a bad signature throws IAPSecurityException.
	/// </summary>
	public class CrossPlatformValidator
	{
		readonly byte[] m_GooglePublicKey;
		readonly string m_AppBundleId;

		public CrossPlatformValidator (byte[] googlePublicKey, byte[] appleRootCert, byte[] unityChannelPublicKey, string appBundleId)
		{
			m_GooglePublicKey = googlePublicKey;
			m_AppBundleId = appBundleId;
		}

		public IPurchaseReceipt[] Validate (string unityIAPReceipt)
		{
			try {
				using (JsonDocument receipt = JsonDocument.Parse(unityIAPReceipt)) {
					string store = receipt.RootElement.GetProperty("Store").GetString();
					if (store != GooglePlay.Name) throw new IAPSecurityException("Receipt of store " + store + " is not validated here");
					using (JsonDocument payload = JsonDocument.Parse(receipt.RootElement.GetProperty("Payload").GetString())) {
						return new IPurchaseReceipt[] { ValidateGoogle(payload.RootElement.GetProperty("json").GetString(), payload.RootElement.GetProperty("signature").GetString()) };
					}
				}
			} catch (IAPSecurityException) {
				throw;
			} catch (Exception e) {
				throw new IAPSecurityException("Invalid receipt: " + e.Message);
			}
		}

		GooglePlayReceipt ValidateGoogle (string json, string signature)
		{
			if (m_GooglePublicKey == null || m_GooglePublicKey.Length == 0) throw new IAPSecurityException("No Google Play public key");
			using (RSA rsa = RSA.Create()) {
				rsa.ImportSubjectPublicKeyInfo(m_GooglePublicKey, out _);
				if (!rsa.VerifyData(Encoding.UTF8.GetBytes(json), Convert.FromBase64String(signature), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1))
					throw new IAPSecurityException("Invalid signature");
			}
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				JsonElement r = doc.RootElement;
				if (r.GetProperty("packageName").GetString() != m_AppBundleId) throw new IAPSecurityException("Invalid bundle id");
				return new GooglePlayReceipt {
					purchaseToken = r.GetProperty("purchaseToken").GetString(),
					purchaseState = (GooglePurchaseState)r.GetProperty("purchaseState").GetInt32(),
				};
			}
		}
	}

	// The tangle classes hold the project's store keys, generated per project and obfuscated. None is here.
	public static class GooglePlayTangle { public static byte[] Data () { return new byte[0]; } }
	public static class AppleTangle { public static byte[] Data () { return new byte[0]; } }
	public static class UnityChannelTangle { public static byte[] Data () { return new byte[0]; } }
}
