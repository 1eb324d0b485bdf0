/*
 * Asks the store to restore purchases. It refreshes the store on success or logs a warning on
 * failure, then returns to pack selection in either case.
 */
using UnityEngine;

public class ApplicationRestorePurchasesState : ApplicationBaseState
{
	public ApplicationRestorePurchasesState()
	{

	}

	public override void Begin()
	{
		ClearViews();
		session.store.Restore(OnRestoreCallback);
	}

	public override void End()
	{
	}

	void OnRestoreCallback(bool pSuccess)
	{

		if (pSuccess)
		{
			session.store.Refresh();
		}
		else
		{
			Debug.LogWarning("Could not restore");
		}

		ChangeState(new ApplicationSelectPackState());
	}
}
