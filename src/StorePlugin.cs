/*
 * In-app purchase bridge. PerformBuy, RestoreInAppPurchases and UserIsPayingUser call native code;
 * results come back as JSON strings into the underscore methods, which parse them with JsonUtility
 * into the serializable classes below and raise the matching event. The component type is chosen
 * per platform and added by NativeInterface.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

namespace Renrebex.Sdk
{
	/// <summary>
	/// JsonUtility maps JSON keys to public fields by exact name, so renaming a field breaks
	/// parsing of native data.
	/// </summary>
	[System.Serializable]
	public class VesselPurchaseRewardItem
	{
		public string name;
		public int amount;
	}

	[System.Serializable]
	public class VesselPurchase
	{
		public string purchaseId;
		public string localisedPrice;
		/// <summary>
		/// Example payload:
		/// {"purchaseId":"p1","localisedPrice":"0.99","items":[{"name":"coins","amount":100}]}.
		/// </summary>
		public VesselPurchaseRewardItem[] items; 
	}

	[System.Serializable]
	public class VesselPurchaseList
	{
		/// <summary>
		/// JsonUtility cannot parse a top-level JSON array, so the list arrives wrapped in an
		/// object under the "purchases" key.
		/// </summary>
		public VesselPurchase[] purchases;
	}

	public delegate void HandleSuccessfulPurchase(VesselPurchase purchase);
	public delegate void HandleFailedPurchase(VesselPurchase purchase);

	abstract public class StorePlugin : MonoBehaviour, IStorePlugin
	{
		public event HandleSuccessfulPurchase HandleSuccessfulPurchase;
		public event HandleFailedPurchase HandleFailedPurchase;
		public event PurchasesReady PurchasesReady;

		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(AndroidStorePlugin);

				case RuntimePlatform.IPhonePlayer:
					return typeof(IosStorePlugin);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(EditorStorePlugin);

				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// JSON is parsed only when a handler is subscribed; with no subscriber the payload is
		/// ignored entirely.
		/// </summary>
		public void _HandleSuccessfulPurchase(string purchaseData)
		{
			if (HandleSuccessfulPurchase != null)
			{
				var purchase = JsonUtility.FromJson<VesselPurchase>(purchaseData);
				HandleSuccessfulPurchase(purchase);
			}
		}

		public void _HandleFailedPurchase(string purchaseData)
		{
			if (HandleFailedPurchase != null)
			{
				var purchase = JsonUtility.FromJson<VesselPurchase>(purchaseData); 
				HandleFailedPurchase(purchase);
			}
		}

		public void _PurchasesReady(string purchaseData)
		{
			if (PurchasesReady != null)
			{
				var purchases = JsonUtility.FromJson<VesselPurchaseList>(purchaseData);
				PurchasesReady(purchases);
			}
		}

		abstract public void PerformBuy(string purchaseId);

		abstract public void RestoreInAppPurchases();

		abstract public bool UserIsPayingUser();
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class AndroidStorePlugin : StorePlugin
	{
		override public void PerformBuy(string purchaseId)
		{
			AndroidPluginManager.Instance.ActivityCall("performBuy", purchaseId);
		}

		/// <summary>
		/// Empty on Android, so restoring does nothing there.
		/// </summary>
		override public void RestoreInAppPurchases()
		{
		}

		override public bool UserIsPayingUser()
		{
			// The generic ActivityCall returns the native method's result as a bool.
			return AndroidPluginManager.Instance.ActivityCall<bool>("userIsPayingUser");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosStorePlugin : StorePlugin
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _PerformBuy(string purchaseId);

		[DllImport("__Internal")]
		private static extern void _RestoreIAPs();

		[DllImport("__Internal")]
		private static extern bool _UserIsPayingUser();

		#endregion

		override public void PerformBuy(string purchaseId)
		{
			_PerformBuy(purchaseId);
		}

		override public void RestoreInAppPurchases()
		{
			_RestoreIAPs();
		}

		override public bool UserIsPayingUser()
		{
			return _UserIsPayingUser();
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class EditorStorePlugin : StorePlugin
	{
		override public void PerformBuy(string purchaseId)
		{
		}

		override public void RestoreInAppPurchases()
		{
		}

		/// <summary>
		/// The editor always reports a non-paying user.
		/// </summary>
		override public bool UserIsPayingUser()
		{
			return false;
		}
	}
}
