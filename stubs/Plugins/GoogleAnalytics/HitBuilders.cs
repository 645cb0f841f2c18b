// Stand-in for the Google Analytics v4 Unity plug-in: the hit builders, whose fluent setters return the builder (global namespace, as the game's files need them).
/// <summary>
/// An event hit: category, action, label and value.
/// </summary>
public class EventHitBuilder
{
	private string eventCategory = "";
	private string eventAction = "";
	private string eventLabel = "";

	public string GetEventCategory() { return this.eventCategory; }
	public string GetEventAction() { return this.eventAction; }
	public string GetEventLabel() { return this.eventLabel; }

	public EventHitBuilder SetEventCategory(string pEventCategory) { this.eventCategory = pEventCategory ?? ""; return this; }
	public EventHitBuilder SetEventAction(string pEventAction) { this.eventAction = pEventAction ?? ""; return this; }
	public EventHitBuilder SetEventLabel(string pEventLabel) { this.eventLabel = pEventLabel ?? ""; return this; }
}

/// <summary>
/// A screen view hit.
/// </summary>
public class AppViewHitBuilder
{
	private string screenName = "";

	public string GetScreenName() { return this.screenName; }

	public AppViewHitBuilder SetScreenName(string pScreenName) { this.screenName = pScreenName ?? ""; return this; }
}

/// <summary>
/// An exception hit.
/// </summary>
public class ExceptionHitBuilder
{
	private string exceptionDescription = "";
	private bool fatal;

	public string GetExceptionDescription() { return this.exceptionDescription; }
	public bool IsFatal() { return this.fatal; }

	public ExceptionHitBuilder SetExceptionDescription(string pExceptionDescription) { this.exceptionDescription = pExceptionDescription ?? ""; return this; }
	public ExceptionHitBuilder SetFatal(bool pFatal) { this.fatal = pFatal; return this; }
}

/// <summary>
/// A timing hit: how long something took, in milliseconds.
/// </summary>
public class TimingHitBuilder
{
	private string timingCategory = "";
	private long timingInterval;
	private string timingName = "";
	private string timingLabel = "";

	public TimingHitBuilder SetTimingCategory(string pTimingCategory) { this.timingCategory = pTimingCategory ?? ""; return this; }
	public TimingHitBuilder SetTimingInterval(long pTimingInterval) { this.timingInterval = pTimingInterval; return this; }
	public TimingHitBuilder SetTimingName(string pTimingName) { this.timingName = pTimingName ?? ""; return this; }
	public TimingHitBuilder SetTimingLabel(string pTimingLabel) { this.timingLabel = pTimingLabel ?? ""; return this; }
}

/// <summary>
/// An e-commerce transaction hit.
/// </summary>
public class TransactionHitBuilder
{
	private string transactionID = "";
	private string affiliation = "";
	private double revenue;
	private double tax;
	private double shipping;
	private string currencyCode = "";

	public TransactionHitBuilder SetTransactionID(string pTransactionID) { this.transactionID = pTransactionID ?? ""; return this; }
	public TransactionHitBuilder SetAffiliation(string pAffiliation) { this.affiliation = pAffiliation ?? ""; return this; }
	public TransactionHitBuilder SetRevenue(double pRevenue) { this.revenue = pRevenue; return this; }
	public TransactionHitBuilder SetTax(double pTax) { this.tax = pTax; return this; }
	public TransactionHitBuilder SetShipping(double pShipping) { this.shipping = pShipping; return this; }
	public TransactionHitBuilder SetCurrencyCode(string pCurrencyCode) { this.currencyCode = pCurrencyCode ?? ""; return this; }
}

/// <summary>
/// An e-commerce item hit, one line of a transaction.
/// </summary>
public class ItemHitBuilder
{
	private string transactionID = "";
	private string name = "";
	private string SKU = "";
	private double price;
	private long quantity;
	private string currencyCode = "";

	public ItemHitBuilder SetTransactionID(string pTransactionID) { this.transactionID = pTransactionID ?? ""; return this; }
	public ItemHitBuilder SetName(string pName) { this.name = pName ?? ""; return this; }
	public ItemHitBuilder SetSKU(string pSKU) { this.SKU = pSKU ?? ""; return this; }
	public ItemHitBuilder SetPrice(double pPrice) { this.price = pPrice; return this; }
	public ItemHitBuilder SetQuantity(long pQuantity) { this.quantity = pQuantity; return this; }
	public ItemHitBuilder SetCurrencyCode(string pCurrencyCode) { this.currencyCode = pCurrencyCode ?? ""; return this; }
}
