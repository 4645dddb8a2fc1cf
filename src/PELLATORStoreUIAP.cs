using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

/// <summary>
/// Connects the shared store base to Unity IAP. Init registers each item that has a Google Play ID
/// and starts initialization. OnInitialized stores the controller and pushes localized names and
/// prices to PELLATORStoreManager. Buy starts a purchase only when none is in progress.
/// ProcessPurchase and OnPurchaseFailed clear that flag and report the result to the base class.
/// </summary>
public class PELLATORStoreUIAP : PELLATORStoreBase, IStoreListener
{
	private IStoreController m_StoreController;
	private IExtensionProvider m_StoreExtensionProvider;
	private IAppleExtensions m_AppleExtensions;
	public override void Init (PELLATORItemBase[] items)
	{
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		foreach (PELLATORItemBase i in items) {
			// Items with an empty Google Play ID are not registered and cannot be bought through
			// this store.
			if(i.idGooglePlay != string.Empty){
				builder.AddProduct(i.id, i.type, new IDs
				                   {
					{i.idGooglePlay, GooglePlay.Name}
				});
				builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
			}
		}
		
		
		
		Debug.Log ("[DDDSTORE]: initialization");
		UnityPurchasing.Initialize (this, builder);
	
	}
	
	public override void Buy (PELLATORItemBase i, Action<PELLATORItemBase> c, Action<PELLATORItemBase> f)
	{	//Prevents multiple fast clicks.
		// isPurchasing stays set until ProcessPurchase or OnPurchaseFailed, so repeated taps
		// during that time are ignored.
		if(isPurchasing == true){
			return;
		}
		isPurchasing = true;
		base.Buy(i, c, f);
		// The product is looked up by the item's shared id, the same id it was registered with in
		// Init.
		var p = m_StoreController.products.WithID(i.id);
		if(p != null && p.availableToPurchase){
			Debug.Log("[DDDSTORE]: initiating purchase of " + p.definition.id);
			m_StoreController.InitiatePurchase(p);
		}else{
			// If the product is unknown or not for sale, the flag is cleared at once so a later
			// attempt can proceed.
			isPurchasing = false;
			Debug.LogError("[DDDSTORE]: cant buy product");
		}
		
	}
	
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		InitializeFailed ();
		Debug.Log ("[DDDSTORE]: Billing failed to initialize!");
		switch (error) {
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("[DDDSTORE]: Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			Debug.Log("[DDDSTORE]: Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			Debug.Log("[DDDSTORE]: No products available for purchase!");
			break;
		}
	}
	
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{	
		base.Purchase (PELLATORStoreManager.Instance.FindItemByID (e.purchasedProduct.definition.id));
		//Prevents fast buy
		isPurchasing = false;
		// Complete tells Unity IAP the purchase is finished, so it is not delivered again as
		// pending.
		return PurchaseProcessingResult.Complete;
	}
	
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p)
	{	
		//Prevents fast buy
		isPurchasing = false;
		// The failed product is mapped back to its item by id before the failure is reported.
		PurchaseFailed (PELLATORStoreManager.Instance.FindItemByID (i.definition.id));
	}
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		
		Initialized ();
		
		Debug.Log ("[DDDSTORE]: Available items:");

		foreach (var item in controller.products.all) {
			// Only products available for purchase are logged and have their title, description
			// and price copied to the matching item.
			if(item.availableToPurchase){
				Debug.Log(string.Join(" - ",
				                      new[]{
					item.metadata.localizedTitle,
					item.metadata.localizedDescription,
					item.metadata.isoCurrencyCode,
					item.metadata.localizedPrice.ToString(),
					item.metadata.localizedPriceString,
					item.definition.type.ToString()
				}));
				PELLATORStoreManager.Instance.UpdateItemInformation(
					PELLATORStoreManager.Instance.FindItemByID(item.definition.id), 
					item.metadata.localizedTitle, 
					item.metadata.localizedDescription, 
					item.metadata.localizedPriceString
					);
			}
		}
		
	}
	
	void OnDeferred (Product item)
	{
		Debug.Log ("[DDDSTORE]: Purchase deferred: " + item.definition.id);
	}
	
	public override bool Restore ()
	{
		bool result = false;
		
		
		// Asks the Apple extension to restore earlier transactions and logs whether that
		// succeeded.
		m_StoreExtensionProvider.GetExtension<IAppleExtensions> ().RestoreTransactions ((r) => {
			if (r) {
				result = true;
				Debug.Log ("[DDDSTORE]: restoration process succeeded");
			} else {
				result = false;
				Debug.Log ("[DDDSTORE]: restoration failed");
			}
		}
		);
		
		return result;
	}
}
