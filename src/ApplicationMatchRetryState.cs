/*
 * Counts retries of the current level and decides what to show before replaying it. Begin
 * increments session.currentLevelFails, and every popup or purchase path ends in RestartLevel,
 * which fades out, clears the game and returns to play.
 */
using RenvaTra.ApplicationStates;

internal class ApplicationMatchRetryState : ApplicationBaseState
{
	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new GUIDependency(session),
				new ArenaSceneDependency(session)
			};
		}
	}

	public ApplicationMatchRetryState()
	{
	}

	public override void Begin()
	{
		ClearViews();

		session.currentLevelFails++;

		// On the fourth retry, with the super-shot gift still at level 0, the counter resets and a
		// free super shot is offered. If the gift was already used, the fourth retry just restarts
		// and counting goes on to 6.
		if (session.store.CheckGiftLevel("SuperShot") == 0 && session.currentLevelFails == 4){
			session.currentLevelFails = 0;
			session.store.UseGift("SuperShot");
			GiveFreeSuperShot();

		}
		else if (session.currentLevelFails == 6 && (session.store.GetSuperShots() + (session.currentLevel.freeSuperShot ? 1 : 0) == 0))
		{
			// Sixth retry with no stored or free super shot: the counter resets and a purchase is
			// offered. The level restarts whatever the purchase result.
			session.currentLevelFails = 0;
			BuySuperShot();
		}
		else if (session.currentLevelFails == 6)
		{
			// Sixth retry with a super shot available: only a hint popup is shown.
			session.currentLevelFails = 0;
			HintSuperShot();
		}
		else
		{
			RestartLevel();
		}
	}

	public override void Update()
	{
		_chain.Update();
	}

	void OnBuyComplete(bool pSuccess)
	{
		RestartLevel();
	}

	void RestartLevel()
	{
		ClearViews();

		FadeToBlack(delegate
		{
			session.ClearGame();
			session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.OverviewToGame);

			ChangeState(new ApplicationMatchPlayState());

		});
	}

	void BuySuperShot()
	{
		session.store.BuySuperShots(OnBuyComplete, true);
	}

	void GiveFreeSuperShot()
	{
		ClearViews();
		var xPopupView = session.viewmanager.AddToActiveViews<GenericPopupView>();
		var xPopupFlow = new PopupFlow
		{
			identifier = GenericPopupView.SUPERSHOT,
			title = GetText("Popup/SuperShotGift/Title"),
			info = GetText("Popup/SuperShotGift/Info"),
			OnContinue = () =>
			{
				session.store.GiftSuperShot();
				RestartLevel();
			},
		};

		xPopupView.SetContent(xPopupFlow);
	}

	void HintSuperShot()
	{
		ClearViews();
		var xPopupView = session.viewmanager.AddToActiveViews<GenericPopupView>();
		var xPopupFlow = new PopupFlow
		{
			identifier = GenericPopupView.SUPERSHOT,
			title = GetText("Popup/SuperShotUseHint/Title"),
			info = GetText("Popup/SuperShotUseHint/Info"),
			OnContinue = () =>
			{
				RestartLevel();
			},
		};

		xPopupView.SetContent(xPopupFlow);
	}
}
