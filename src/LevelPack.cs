using System.Collections.Generic;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class LevelPack : PRScriptableObject
{
	public enum State
	{
		LOCKED,
		UNLOCKED,
		PARTLY_UNLOCKED,
		COMPLETED
	}

	public string tournamentName;
	public int index;

	List<LevelSettings> _levels = new List<LevelSettings>();

	public override void OnGenerate(OperationResultHandler pHandler)
	{
	}

	public void Clear()
	{
		_levels = new List<LevelSettings>();
	}

	public void Add(LevelSettings pLevel)
	{
		_levels.Add(pLevel);
	}

	public void Sort()
	{
		_levels.Sort((a, b) => a.levelID.CompareTo(b.levelID));
	}

	public int Count
	{
		get { return _levels.Count; }
	}

	public LevelSettings GetLevelByID(int pID)
	{
		return _levels.Find(p => p.levelID == pID);
	}

	public State state
	{
		get
		{
			int xCompleted = _levels.FindAll(p => p.isCompleted).Count;

			if (xCompleted == 0)
				return State.UNLOCKED;

			return xCompleted == _levels.Count ? State.COMPLETED : State.PARTLY_UNLOCKED;
		}
	}

	public int GetCollectedStars()
	{
		return _levels.FindAll(p => p.state == LevelSettings.State.STAR).Count;
	}

	public int GetTotalStars()
	{
		return _levels.Count;
	}
}
