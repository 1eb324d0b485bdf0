using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using T = PlayerBase.PlayerType;

// The rules of a turn on small levels, through GameRunner as ApplicationSession drives it.
public class MatchRulesTests
{
	static readonly Vector3 Goal = new Vector3(30, 0, 0);
	ApplicationSession _s;
	int _end;
	bool _input;
	List<int> _steps = new List<int>();

	void Play(Action<Level> pBuild)
	{
		_end = 0;
		_steps.Clear();
		Host.Reset();
		Host.SetDataFolder(Directory.CreateTempSubdirectory("m").FullName);
		Host.SetScene("M", () => { Game.Arena(); pBuild(new Level("M", 4, 2)); });
		Host.LoadScene("M");
		_s = new ApplicationSession();
		_s.game = UnityEngine.Object.FindObjectOfType<GameRunner>();
		_s.arena = UnityEngine.Object.FindObjectOfType<Arena>();
		_s.StartGame(() => _end = 1, () => _end = -1, _steps.Add, () => { }, p => _input = p);
		Assert.True(Host.RunUntil(() => _input));
	}

	bool Drag(int pAX, int pAZ, int pBX, int pBZ)
	{
		return Drag(Level.At(pAX, pAZ), Level.At(pBX, pBZ));
	}

	// Drags from A to B; true when that took a turn, after waiting for the next turn or the end.
	bool Drag(Vector3 pA, Vector3 pB)
	{
		int n = _steps.Count;
		Game.Drag(pA, pB);
		if (_steps.Count == n)
			return false;
		Assert.True(Host.RunUntil(() => _input || _end != 0), "turn " + _steps.Count);
		return true;
	}

	[Fact]
	public void MovesOnlyAlongAConnectionAndNotWithTheBall()
	{
		Player b = null;
		Play(p => { p.Player(1, 0); b = p.Player(1, 1); });
		Assert.False(Drag(1, 1, 2, 0));
		Assert.False(Drag(1, 1, 3, 1));
		Assert.False(Drag(1, 0, 2, 0));
		Assert.True(Drag(1, 1, 2, 1));
		Assert.Equal(Level.At(2, 1), b.node.position);
		Assert.Equal(Level.At(2, 1), b.transform.position);
		Assert.Equal(new List<int> { 1 }, _steps);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ShootsOnlyFromAShootNodeAfterAPass()
	{
		Player b = null;
		Play(p => { p.Player(1, 1); b = p.Player(2, 1); p[2, 1].nodeType = GridNode.NodeType.SHOOT; });
		Assert.False(Drag(Level.At(1, 1), Goal));
		Assert.True(Drag(1, 1, 2, 1));
		Assert.True(b.hasBall);
		Assert.True(Drag(Level.At(2, 1), Goal));
		Assert.Equal(1, _end);
		Assert.Equal(new List<int> { 1, 2 }, _steps);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OpponentInLineBlocksALongPassUntilItWalksAway()
	{
		Player a = null, b = null;
		Opponent o = null;
		Play(p =>
		{
			p[0, 0].nodeType = p[2, 0].nodeType = GridNode.NodeType.PASS;
			a = p.Player(0, 0);
			b = p.Player(2, 0);
			p.Player(3, 1);
			o = p.Opponent(1, 0, T.NORMAL, 1, 0, 1, 1);
		});
		Assert.False(Drag(0, 0, 2, 0));
		Assert.True(a.hasBall);
		Assert.True(Drag(3, 1, 2, 1));
		Assert.Equal(Level.At(1, 1), o.node.position);
		Assert.True(Drag(0, 0, 2, 0));
		Assert.True(b.hasBall);
		Assert.Equal(new List<int> { 1, 2 }, _steps);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ToggleNodeReversesTheOpponents()
	{
		Opponent o = null;
		Play(p =>
		{
			p[1, 1].nodeType = GridNode.NodeType.TOGGLE;
			p.Player(0, 0);
			p.Player(0, 1);
			o = p.Opponent(3, 0, T.NORMAL, 3, 0, 3, 1, 2, 0);
		});
		Assert.True(Drag(0, 1, 1, 1));
		Assert.Equal(Level.At(2, 0), o.node.position);
		Assert.True(Drag(1, 1, 1, 0));
		Assert.Equal(Level.At(3, 1), o.node.position);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BlockerStopsAnOpponent()
	{
		Opponent o = null;
		Play(p => { p.Player(0, 0); p.Player(2, 1, T.BLOCKER); o = p.Opponent(3, 0, T.NORMAL, 3, 0, 2, 0); });
		Assert.True(Drag(2, 1, 2, 0));
		Assert.Equal(Level.At(3, 0), o.node.position);
		Assert.Equal(Level.At(3, 0), o.transform.position);
		Assert.True(Drag(2, 0, 1, 0));
		Assert.Equal(Level.At(2, 0), o.node.position);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OpponentTacklesOnTheCarriersNodeAfterAPassOrItsOwnStep()
	{
		Play(p => { p.Player(0, 0); p.Player(1, 0); p.Opponent(1, 0, T.STATIC); });
		Assert.True(Drag(0, 0, 1, 0));
		Assert.Equal(-1, _end);
		Play(p => { p.Player(2, 0); p.Player(1, 1); p.Opponent(3, 1, T.NORMAL, 3, 1, 2, 0); });
		Assert.True(Drag(1, 1, 0, 1));
		Assert.Equal(-1, _end);
		Assert.Equal(new List<int> { 1 }, _steps);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TurretTurnsToTheCarrierThenTackles()
	{
		Play(p => { p.Player(3, 1); p.Player(0, 0); p.Opponent(3, 0, T.TURRET); });
		Assert.True(Drag(0, 0, 1, 0));
		Assert.Equal(0, _end);
		Assert.True(Drag(1, 0, 0, 0));
		Assert.Equal(-1, _end);
		Assert.Equal(new List<int> { 1, 2 }, _steps);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SuperShotScoresFromAnyNodeUnlessBlocked()
	{
		Play(p => { p.Player(1, 0); p.Player(1, 1); p.Opponent(3, 0, T.NORMAL, 3, 0, 3, 1); });
		_input = false;
		_s.game.UseSuperShot();
		Host.Frame();
		Assert.True(_input);
		Assert.Empty(_steps);
		Assert.True(Drag(1, 1, 2, 1));
		_s.game.UseSuperShot();
		Assert.True(Host.RunUntil(() => _end != 0));
		Assert.Equal(1, _end);
		Assert.Equal(new List<int> { 1, 2 }, _steps);
		Assert.Empty(Host.errors);
	}
}
