// Stand-in for the app store's billing service. Nothing in the program sets purchases paid: every purchase
// answers unpaid unless a test calls Store.AnswerPaidForTest(true).
using System;

public static class Store {
	static bool paid;
	public static void AnswerPaidForTest(bool paid) => Store.paid = paid;
	public static void Purchase(string productId, Action<bool> onResult) {
		Console.Out.WriteLine("[Store] purchase " + productId + ": " + (paid ? "paid" : "unpaid"));
		onResult?.Invoke(paid);
	}
}
