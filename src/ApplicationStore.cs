using System;
using UnityEngine;

public class ApplicationStore
{
	public const string SUPERSHOTS_KEY = "Store/SuperShots";
	public const string GIFT_KEY_PREFIX = "Store/Gift/";
	public const string SUPERSHOTS_PRODUCT = "supershots";
	public const int SUPERSHOTS_PER_PURCHASE = 3;

	ApplicationSession _session;
	int _superShots;

	public ApplicationStore(ApplicationSession pSession)
	{
		_session = pSession;
		Refresh();
	}

	public int GetSuperShots()
	{
		return _superShots;
	}

	public void UseSuperShot()
	{
		SetSuperShots(_superShots - 1);
	}

	public void GiftSuperShot()
	{
		SetSuperShots(_superShots + 1);
	}

	public int CheckGiftLevel(string pIdentifier)
	{
		return PlayerPrefs.GetInt(GIFT_KEY_PREFIX + pIdentifier);
	}

	public void UseGift(string pIdentifier)
	{
		PlayerPrefs.SetInt(GIFT_KEY_PREFIX + pIdentifier, CheckGiftLevel(pIdentifier) + 1);
	}

	public void BuySuperShots(Action<bool> pOnComplete, bool pOffer = false)
	{
		if (!pOffer)
		{
			Buy(pOnComplete);
			return;
		}

		_session.viewmanager.AddToActiveViews<GenericPopupView>().SetContent(new PopupFlow
		{
			identifier = GenericPopupView.SUPERSHOT,
			title = ApplicationGlobalizer.GetString("Popup/SuperShotBuy/Title"),
			info = ApplicationGlobalizer.GetString("Popup/SuperShotBuy/Info"),
			OnContinue = () => Buy(pOnComplete),
			OnCancel = () => pOnComplete(false)
		});
	}

	void Buy(Action<bool> pOnComplete)
	{
		Billing.Purchase(SUPERSHOTS_PRODUCT, pSuccess =>
		{
			if (pSuccess)
				SetSuperShots(_superShots + SUPERSHOTS_PER_PURCHASE);
			pOnComplete(pSuccess);
		});
	}

	public void Restore(Action<bool> pOnComplete)
	{
		Billing.Restore(pOnComplete);
	}

	public void Refresh()
	{
		_superShots = PlayerPrefs.GetInt(SUPERSHOTS_KEY);
	}

	void SetSuperShots(int pAmount)
	{
		_superShots = pAmount;
		PlayerPrefs.SetInt(SUPERSHOTS_KEY, pAmount);
	}
}
