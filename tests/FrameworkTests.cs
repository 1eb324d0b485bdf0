using System.Collections;
using System.Collections.Generic;
using Hello.Collections;
using RenvaTra.ApplicationStates;
using RenvaTra.ChainReaction;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableValidation;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	float _now;
	List<string> _log = new List<string>();

	ChainReaction Chain()
	{
		return new ChainReaction { timeProvider = () => _now };
	}

	ChainReactionEvent Log(string pName)
	{
		return new ChainReactionEvent { OnBegin = () => _log.Add(pName + "@" + _now) };
	}

	void Run(ChainReaction pChain, float pUntil)
	{
		for (; _now <= pUntil; _now += 0.5f)
			pChain.Update();
	}

	IEnumerator Steps()
	{
		_log.Add("s1@" + _now);
		yield return null;
		_log.Add("s2@" + _now);
		yield return new ChainReactionDelayEvent(1);
		_log.Add("s3@" + _now);
	}

	[Fact]
	public void ChainRunsItsEventsInOrderOnItsClock()
	{
		var chain = Chain();
		var values = new List<float>();
		chain.Add(Log("a"));
		chain.AddDelay(1);
		chain.Add(new ChainReactionLerpEvent<float>(0, 10, 2, Mathf.Lerp, values.Add));
		chain.Add(Log("b"));
		var group = new ChainReactionGroupEvent();
		group.Add(new ChainReactionDelayEvent(1));
		group.Add(new ChainReactionLerpEvent<float>(0, 4, 2, Mathf.Lerp, values.Add));
		group.Add(Log("g"));
		chain.Add(group);
		chain.Add(new ChainReactionGroupEvent());
		chain.Add(Log("c"));
		chain.AddEnumerable(Steps());
		chain.Add(Log("d"));
		Run(chain, 10);
		// a delay of 1 begun at 0.5 ends at 1.5; each event takes an update to be seen complete
		Assert.Equal(new float[] { 2.5f, 5, 7.5f, 10, 1, 2, 3, 4 }, values);
		Assert.Equal(new[] { "a@0", "b@3.5", "g@4", "c@6.5", "s1@7", "s2@7.5", "s3@8.5", "d@8.5" }, _log);
		Assert.Equal(0, chain.Count);
	}

	[Fact]
	public void ChainClearDropsWhatIsQueued()
	{
		var chain = Chain();
		chain.Add(Log("a"));
		chain.AddDelay(1);
		chain.Add(Log("b"));
		Run(chain, 0.5f);
		chain.Clear();
		chain.Add(Log("c"));
		Run(chain, 5);
		Assert.Equal(new[] { "a@0", "c@1" }, _log);
	}

	[Fact]
	public void PoolReusesReturnedObjectsAndIgnoresForeignOnes()
	{
		var pool = new Pool();
		int made = 0;
		var returned = new List<object>();
		pool.AddPrefab<object>(null, "k", (o, c) => { }, returned.Add, p => { made++; return new object(); }, 1);
		var a = pool.GetOrCreate<object>("k");
		pool.GetOrCreate<object>("k");
		pool.Return(a, "k");
		pool.Return(a, "k");
		pool.Return(new object(), "k");
		Assert.Same(a, pool.GetOrCreate<object>("k"));
		Assert.Equal(2, made);
		Assert.Single(returned);
	}

	class VM : ValidatableMonoBehaviour { }

	class PV : PVMonobehaviour
	{
		protected override void OnValidation(OperationResultHandler pResultHandler) { }
	}

	[Fact]
	public void CrossfadeLeavesTheSourceThatPlayHandedOut()
	{
		var channel = new RenvaTra.Audio.Audio.Channel("Test", true);
		AudioSource played = channel.Play(new AudioClip());
		channel.Crossfade(new AudioClip(), 1, 1);
		Assert.Null(played.GetComponent<RenvaTra.Audio.AudioFade>());
	}

	[Fact]
	public void GetElementFindsStarPathsAndReportsWhatIsMissing()
	{
		Host.Reset();
		var root = new GameObject("Root");
		Transform b = root.transform;
		foreach (string name in new[] { "X", "A", "B" })
		{
			var t = new GameObject(name).transform;
			t.parent = b;
			b = t;
		}
		var box = b.gameObject.AddComponent<BoxCollider>();
		var vm = root.AddComponent<VM>();
		var pv = root.AddComponent<PV>();
		Assert.Same(box, vm.GetElement<BoxCollider>("*/A/B"));
		Assert.Same(box, pv.GetElement<BoxCollider>("*/A/B"));
		Assert.Same(b, pv.FindTransform("*/A/B"));
		Assert.Empty(Host.errors);
		Assert.Null(vm.GetElement<BoxCollider>("*/A/C"));
		Assert.Null(pv.GetElement<BoxCollider>("*/A/C"));
		Assert.Null(pv.GetElement<Camera>("*/A/B"));
		Assert.Equal(3, Host.errors.Count);
		Assert.Contains("*/A/C", Host.errors[0]);
		Assert.Contains("*/A/C", Host.errors[1]);
		Assert.Contains("Camera not found on Root/X/A/B", Host.errors[2]);
	}

	class Dep : IDependency
	{
		public string name;
		public List<string> log;
		int _updates;
		public bool isLoaded { get { return _updates >= 2; } }
		public void Load() { log.Add(name + "L"); }
		public void Update() { log.Add(name + "U"); _updates++; }
	}

	class State : ApplicationDependencyState
	{
		public IDependency[] deps;
		public List<string> log;
		public override IDependency[] dependencies { get { return deps; } }
		public override void Begin() { log.Add("begin"); }
		public override void End() { }
		public override void Update() { }
	}

	[Fact]
	public void StateMachineLoadsDependenciesBeforeItBeginsAState()
	{
		var state = new State { log = _log, deps = new IDependency[] { new Dep { name = "a", log = _log }, new Dep { name = "b", log = _log } } };
		var machine = new ApplicationStateMachine();
		machine.ChangeState(state);
		Assert.IsType<ApplicationLoadState>(machine.currentState);
		for (int i = 0; i < 10 && machine.currentState != state; i++)
			machine.Update();
		Assert.Same(state, machine.currentState);
		Assert.Equal(new[] { "aL", "aU", "aU", "bL", "bU", "bU", "begin" }, _log);
		machine.ChangeState(state);
		Assert.Equal(8, _log.Count);
		machine.ChangeState(null);
		Assert.Null(machine.currentState);
	}
}
