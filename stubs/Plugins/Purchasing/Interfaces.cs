// Stand-in for Unity IAP (UnityEngine.Purchasing): the interfaces between the game and the store.
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Implemented by the game: the store's answers.
	/// </summary>
	public interface IStoreListener
	{
		void OnInitialized(IStoreController pController, IExtensionProvider pExtensions);

		void OnInitializeFailed(InitializationFailureReason pError);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs pEvent);

		void OnPurchaseFailed(Product pProduct, PurchaseFailureReason pReason);
	}

	/// <summary>
	/// Handed to the game once the store is initialised.
	/// </summary>
	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(string pProductId);
	}

	/// <summary>
	/// Gives access to store-specific extensions (the stand-in store has none).
	/// </summary>
	public interface IExtensionProvider
	{
	}
}
