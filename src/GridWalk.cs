using System;

public class GridWalk
{
	GridNode[] _pattern;
	int _index = -1;
	int _direction = 1;

	public GridWalk(GridNode[] pPattern)
	{
		_pattern = pPattern;
	}

	public GridNode node { get; private set; }

	public int length
	{
		get { return _pattern.Length; }
	}

	int nextIndex
	{
		get { return ((_index + _direction) % length + length) % length; }
	}

	public GridNode Peek()
	{
		return length == 0 ? node : _pattern[nextIndex];
	}

	public void Next(PlayerBase pAgent)
	{
		int index = nextIndex;
		Move(_pattern[index], pAgent);
		_index = index;
	}

	public void Move(GridNode pNode, PlayerBase pAgent)
	{
		if (node != null)
			node.population.Remove(pAgent);

		node = pNode;
		node.population.Add(pAgent);
		_index = Array.IndexOf(_pattern, pNode);
	}

	public void ToggleDirection()
	{
		_direction = -_direction;
	}
}
