// Stand-in for Unity IAP (UnityEngine.Purchasing): the enums of the purchasing API.
namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable = 0,
		NonConsumable = 1,
		Subscription = 2,
	}

	public enum PurchaseProcessingResult
	{
		Complete = 0,
		Pending = 1,
	}

	public enum PurchaseFailureReason
	{
		ExistingPurchasePending = 1,
		ProductUnavailable = 2,
		PaymentDeclined = 5,
		DuplicateTransaction = 6,
	}

	public enum InitializationFailureReason
	{
		NoProductsAvailable = 1,
	}
}
