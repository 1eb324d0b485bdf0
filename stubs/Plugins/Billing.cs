// Stand-in for the app store's billing plug-in: nothing is sold; purchases and restores answer unpaid unless a test calls SetPaid(true).
using System;

public static class Billing
{
	static bool _paid;

	public static void SetPaid(bool pPaid)
	{
		_paid = pPaid;
	}

	public static void Purchase(string pProductId, Action<bool> pOnComplete)
	{
		pOnComplete(_paid);
	}

	public static void Restore(Action<bool> pOnComplete)
	{
		pOnComplete(_paid);
	}
}
