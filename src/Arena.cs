/*
 * Runs the arena scenery. Validation finds, by path, three trophy animators, two arena variants
 * and an Extras object; Start then hides the trophies and shows the first arena. Trophy show and
 * hide steps are queued on a ChainReaction that Update advances each frame, and each call clears
 * whatever was queued before. The display-player methods set the home team colours and trigger
 * every animator under Extras.
 */
using UnityEngine;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableValidation;
using RenvaTra.ChainReaction;
using RenvaTra.ProgrammableResource;

public class Arena : PVMonobehaviour
{
	public TeamSettings defaultTeam;

	public ArenaCamera arenaCamera { get; set; }
	
	Animator[] trophies;
	private ChainReaction _chain = new ChainReaction();
	private GameObject extras;

	protected override void OnValidation (OperationResultHandler pResultHandler)
	{
		trophies = new []{
			GetElement<Animator>("*/Trophies/Trophy-1"),
			GetElement<Animator>("*/Trophies/Trophy-2"),
			GetElement<Animator>("*/Trophies/Trophy-3"),
		};
	
		arenas = new []{
			GetElement<Transform>("*/ArenaAssets/Arena-1"),
			GetElement<Transform>("*/ArenaAssets/Arena-2"),
		};

		extras = GetElement<Transform>("*/Extras").gameObject;
	}


	protected void Start()
	{
		arenaCamera = FindObjectOfType<ArenaCamera>();

		foreach(var trophy in trophies)
		{
			trophy.gameObject.SetActive(false);
		}

		ShowArena(0);
	}

	Transform[] arenas;
	
	/// <summary>
	/// Activates only the arena at pIndex and deactivates the rest. An index outside the array
	/// throws.
	/// </summary>
	public void ShowArena(int pIndex)
	{
		foreach(var arena in arenas)
		{
			if (arenas[pIndex] == arena)
			{
				arena.gameObject.SetActive(true);
			}
			else
			{
				arena.gameObject.SetActive(false);
			}
		}
	}


	Animator _currentTrophy;

	public void ShowTrophy (int pIndex)
	{
		_currentTrophy = trophies[2];

		_chain.Clear();
		_chain.AddAction(()=>_currentTrophy.gameObject.SetActive(true));
		_chain.AddAction(()=>_currentTrophy.SetTrigger("SHOW"));
	}

	/// <summary>
	/// The chain waits pDelay seconds after the HIDE trigger before it deactivates the trophy and
	/// clears the reference. With no current trophy nothing is queued.
	/// </summary>
	public void HideTrophy(float pDelay = 1.5f)
	{
		if (_currentTrophy != null)
		{
			_chain.Clear();
			_chain.AddAction(()=>_currentTrophy.SetTrigger("HIDE"));
			_chain.AddDelay(pDelay);
			_chain.AddAction(()=>_currentTrophy.gameObject.SetActive(false));
			_chain.AddAction(()=>_currentTrophy = null);
		}
	}

	public void ShowDisplayPlayers()
	{
		if (defaultTeam != null)
		{		
			var teamMaterials = PRDatabase.GetFirstAttribute<TeamMaterials>();
			teamMaterials.SetHomeTeamColors(defaultTeam);
		}

		if (extras != null) 
		{		
			// Extras is activated before the lookup, because GetComponentsInChildren without
			// includeInactive skips inactive objects.
			DisplayPlayersSetActive(true);

			var arenaExtraAnimators = extras.GetComponentsInChildren<Animator>();
			foreach(var animator in arenaExtraAnimators)
			{
				if (animator != null)
				{
					animator.SetTrigger("ImmediateSpawn");
				}
			}
		}
	}

	public void HideDisplayPlayers()
	{		
		if (extras != null) 
		{		
			var arenaExtraAnimators = extras.GetComponentsInChildren<Animator>();
			foreach(var animator in arenaExtraAnimators)
			{
				if (animator != null)
				{
					animator.SetTrigger("Absolve");
				}
			}
		}
	}


	public void DisplayPlayersSetActive(bool value)
	{
		// Skips SetActive when the object already has the requested state.
		if (extras != null && extras.activeSelf != value) 
		{
			extras.SetActive(value);
		}
	}


	void Update()
	{
		_chain.Update();
	}


}
