// Stand-in for the Unibill store: there is no store and nothing is ever paid for. Every purchase
// is answered unpaid through onPurchaseCancelled; only a test's own call (internal, visible to the
// test project alone) can complete one.
using System;
using System.Collections.Generic;

public enum UnibillState
{
	SUCCESS
}

public class PurchasableItem
{
	public string Id;
	public string name;
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	static readonly Dictionary<string, int> sPurchases = new Dictionary<string, int>();

	public static void Initialise()
	{
		if (onBillerReady != null)
			onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string id, string payload)
	{
		string request = "Store purchase " + id + ": unpaid";
		StandIn.Engine.Requests.Add(request);
		Console.WriteLine("[platform] " + request);
		if (onPurchaseCancelled != null)
			onPurchaseCancelled(new PurchasableItem { Id = id, name = id });
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return sPurchases.TryGetValue(item.Id, out count) ? count : 0;
	}

	internal static void CompletePurchaseForTest(string id)
	{
		int count;
		sPurchases.TryGetValue(id, out count);
		sPurchases[id] = count + 1;
		onPurchaseCompleteEvent(new PurchaseEvent { PurchasedItem = new PurchasableItem { Id = id, name = id } });
	}

	internal static void Reset()
	{
		onBillerReady = null;
		onPurchaseCompleteEvent = null;
		onPurchaseCancelled = null;
		onPurchaseFailed = null;
		sPurchases.Clear();
	}
}
