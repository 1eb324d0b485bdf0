using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationPortal : MonoBehaviour
{
	public static string scene { get; private set; }

	public ApplicationSession session { get; private set; }
	public ApplicationStateMachine statemachine { get; private set; }

	void Awake()
	{
		if (FindObjectOfType<ApplicationPortal>() != this)
		{
			Destroy(this);
			return;
		}
		scene = Application.loadedLevelName;
	}

	void Start()
	{
		session = new ApplicationSession();
		statemachine = new ApplicationStateMachine();
		statemachine.OnVerify = delegate(IApplicationState pState)
		{
			((ApplicationBaseState)pState).session = session;
			return pState;
		};
		statemachine.ChangeState(new ApplicationBootState());
	}

	void Update()
	{
		statemachine.Update();
	}
}
