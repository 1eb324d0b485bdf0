// Test helper: Unity's scenes are not shipped, so this builds the content each screen looks up (the start scene,
// the GUI scene, the arena scene and small levels) and starts the game from ApplicationPortal, as the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using KnodSequences;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static ApplicationPortal portal;
	public static ApplicationSession session { get { return portal.session; } }
	public static string data;

	// A fresh start of the game with the given first scene and saved data folder (a new one when null).
	public static void Boot(string pScene = "Boot", string pData = null)
	{
		Host.Reset();
		typeof(MusicHandler).GetField("_musicWrapper", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Billing.SetPaid(false);
		data = pData ?? Directory.CreateTempSubdirectory("game").FullName;
		Host.SetDataFolder(data);
		Host.SetScene("Boot", Start);
		Host.SetScene("GUI Scene", Gui);
		Host.SetScene("Arena Scene", Arena);
		for (int i = 1; i <= 3; i++)
		{
			int id = i;
			Host.SetScene("Level-" + id, () => { if (pScene == "Level-" + id) Start(); Layout(id); });
		}
		Host.LoadScene(pScene);
		portal = UnityEngine.Object.FindObjectOfType<ApplicationPortal>();
	}

	public static bool In<T>() where T : ApplicationBaseState
	{
		return portal.statemachine != null && portal.statemachine.currentState is T;
	}

	public static void WaitFor<T>(float pSeconds = 20) where T : ApplicationBaseState
	{
		Assert.True(Host.RunUntil(In<T>, pSeconds), "waiting for " + typeof(T).Name + ", in " + portal.statemachine.currentState);
	}

	public static T View<T>() where T : View
	{
		return session.viewmanager.GetView<T>();
	}

	public static bool Showing<T>() where T : View
	{
		return View<T>().state == global::View.State.SHOWING;
	}

	public static T Element<T>(View pView, string pPath) where T : Component
	{
		return pView.GetElement<T>(pPath);
	}

	public static string Text(View pView, string pPath)
	{
		return pView.GetElement<tk2dTextMesh>(pPath).text;
	}

	// Clicks a button as soon as it takes clicks (buttons refuse them while they animate).
	public static void Click(View pView, string pPath)
	{
		var button = pView.GetElement<AbstractCustomButton>(pPath);
		Assert.True(Host.RunUntil(() => Host.Click(button.uiItem), 5), "click " + pPath);
	}

	// Presses at one point of the field, drags to another and releases there, a frame each.
	public static void Drag(Vector3 pFrom, Vector3 pTo)
	{
		Host.SetMouse(Screen(pFrom), true);
		Host.Frame();
		Host.SetMouse(Screen(pTo), true);
		Host.Frame();
		Host.SetMouse(Screen(pTo), false);
		Host.Frame();
	}

	public static void Key(KeyCode pKey)
	{
		Host.ReleaseKey(pKey);
		Host.Frame();
	}

	#region Scenes
	static GameObject Child(GameObject pParent, string pPath)
	{
		Transform t = pParent.transform;
		foreach (string name in pPath.Split('/'))
		{
			Transform c = t.Find(name);
			if (c == null)
			{
				c = new GameObject(name).transform;
				c.parent = t;
			}
			t = c;
		}
		return t.gameObject;
	}

	static GameObject Add(GameObject pParent, string pPath, params Type[] pTypes)
	{
		GameObject go = Child(pParent, pPath);
		foreach (Type type in pTypes)
		{
			if (typeof(AbstractCustomButton).IsAssignableFrom(type))
				go.AddComponent<tk2dUIItem>();
			go.AddComponent(type);
		}
		return go;
	}

	static GameObject View(GameObject pParent, Type pView, params string[] pElements)
	{
		GameObject view = Add(pParent, pView.Name, typeof(Camera), typeof(tk2dUICamera));
		Add(view, "In", typeof(KnodSequencePlayer));
		Add(view, "Out", typeof(KnodSequencePlayer));
		foreach (string element in pElements)
		{
			string[] parts = element.Split(':');
			var types = new List<Type>();
			foreach (string name in parts[1].Split(','))
				types.Add(typeof(ApplicationPortal).Assembly.GetType(name) ?? typeof(Camera).Assembly.GetType(name) ?? typeof(Camera).Assembly.GetType("UnityEngine." + name));
			Add(view, parts[0], types.ToArray());
		}
		view.AddComponent(pView);
		return view;
	}

	static string[] Grid(string pRow, string pButton, int pRows, int pColumns, params string[] pChildren)
	{
		var elements = new List<string>();
		for (int row = 1; row <= pRows; row++)
		{
			for (int column = 1; column <= pColumns; column++)
			{
				string path = string.Format("{0}-{1}/{2}-{3}", pRow, row, pButton.Split(':')[0], column);
				elements.Add(path + ":" + pButton.Split(':')[1]);
				foreach (string child in pChildren)
					elements.Add(path + "/" + child);
			}
		}
		return elements.ToArray();
	}

	static string[] Join(string[] pA, params string[] pB)
	{
		var all = new List<string>(pA);
		all.AddRange(pB);
		return all.ToArray();
	}

	public static void Start()
	{
		new GameObject("ApplicationPortal", typeof(ApplicationPortal));
		var root = new GameObject("Loading");
		View(root, typeof(LoadingView), "Spinner:Transform");
	}

	public static void Gui()
	{
		var root = new GameObject("ViewManager", typeof(ViewManager), typeof(tk2dUIManager));
		string music = "Button Music:ExternalMusicButton", musicText = "Button Music/Content/Text:tk2dTextMesh,LocaleOffset";
		View(root, typeof(CoverUpView));
		View(root, typeof(PresentedByView), "Sprite-RENMEREX:tk2dSprite", "Sprite-RenvaTra:tk2dSprite");
		View(root, typeof(HomeView), "Button Play:SimpleButton", music, musicText, "Button Language Swap:SimpleButton,tk2dSprite");
		View(root, typeof(SelectPackView), Join(Grid("PackRow", "PackButton:PackButton", 1, 2, "Title:tk2dTextMesh", "Progress:tk2dTextMesh", "Icon:tk2dSprite"),
			"Button-Restore:SimpleButton", "Button-Restore/Title:tk2dTextMesh", "Button Home:SimpleButton", "Headline:tk2dTextMesh"));
		View(root, typeof(SelectTeamView), Join(Grid("TeamRow", "TeamButton:TeamFlagButton", 4, 6, "Flag:tk2dSprite"), "Button Home:SimpleButton", "Headline:tk2dTextMesh"));
		View(root, typeof(SelectLevelView), Join(Grid("LevelRow", "LevelButton:LevelButton", 4, 6, "Text:tk2dTextMesh", "Icon:tk2dSprite"),
			"Button Home:SimpleButton", "Trophy1 GUI:Transform", "Trophy2 GUI:Transform", "Trophy3 GUI:Transform", "Headline:tk2dTextMesh"));
		View(root, typeof(MatchStartView), "Button-Continue:SimpleButton", "Team1/TeamName:tk2dTextMesh", "Team2/TeamName:tk2dTextMesh", "Orange Banner/Headline:tk2dTextMesh",
			"Star Text:tk2dTextMesh", "VS Text:tk2dTextMesh", "Team1/Flags/Flag Sprite:tk2dSprite", "Team2/Flags/Flag Sprite:tk2dSprite");
		View(root, typeof(MatchHUDView), "Level:tk2dTextMesh", "Star/Target:tk2dTextMesh", "Replay:SimpleButton", "Paus:SimpleButton", "Button-SuperShot:SimpleButton", "Button-SuperShot/Text:tk2dTextMesh");
		View(root, typeof(MatchPauseView), "Button Home:SimpleButton", "Button Replay:SimpleButton", "Button Play:SimpleButton", music, "Level:tk2dTextMesh", musicText);
		View(root, typeof(MatchEndView), "Star:tk2dSprite,Renderer", "Content/Star/Result:tk2dTextMesh", "Button Home:SimpleButton", "Button Replay:SimpleButton",
			"Button Play:SimpleButton", music, musicText, "Banner/Moves:tk2dTextMesh", "Team1:tk2dTextMesh", "Team2:tk2dTextMesh", "Team1/Flags/Flag Sprite:tk2dSprite", "Team2/Flags/Flag Sprite:tk2dSprite");
		View(root, typeof(ChampionView), "Button Home:SimpleButton", music, musicText, "Label-Headline-1:tk2dTextMesh", "Label-Headline-2:tk2dTextMesh");
		View(root, typeof(GenericPopupView), "Button-OK:SimpleButton", "Button-Cancel:SimpleButton", "Text-Title:tk2dTextMesh", "Text-Info:tk2dTextMesh", "Text-Extra:tk2dTextMesh",
			"Sections/Blocker:Transform", "Sections/Dribbler:Transform", "Sections/Turret:Transform", "Sections/Pack:Transform", "Sections/SuperShot:Transform",
			"Sections/Pass:Transform", "Sections/Toggle:Transform", "Sections/Standard:Transform");
	}

	public static void Arena()
	{
		var arena = new GameObject("Arena");
		for (int i = 1; i <= 3; i++)
			Add(arena, "Trophies/Trophy-" + i, typeof(Animator));
		Add(arena, "ArenaAssets/Arena-1");
		Add(arena, "ArenaAssets/Arena-2");
		Add(arena, "Extras/Supporter", typeof(Animator));
		arena.AddComponent<Arena>();

		var camera = new GameObject("ArenaCamera", typeof(Camera), typeof(Animation));
		camera.transform.position = new Vector3(0, 30, -25);
		foreach (string clip in new[] { "CamToHome", "CamHomeToOverview", "CamOverviewToGame", "CamGameToEnd", "CamEndToChampion" })
			camera.GetComponent<Animation>().AddClip(new AnimationClip { length = 0.5f, fieldOfView = 50 }, clip);
		camera.AddComponent<ArenaCamera>();

		var interaction = new GameObject("ArenaInteraction", typeof(BoxCollider), typeof(ArenaInteraction));
		interaction.transform.position = new Vector3(0, -5, 0);
		interaction.GetComponent<BoxCollider>().size = new Vector3(400, 1, 400);

		var main = new GameObject("Main Camera", typeof(Camera));
		main.transform.position = new Vector3(10, 50, 0);
		main.transform.rotation = Quaternion.Euler(90, 0, 0);
		Host.mainCamera = main.GetComponent<Camera>();
	}

	// Where the main camera (straight above the field) shows a point of the field.
	public static Vector3 Screen(Vector3 pWorld)
	{
		float h = (float)Math.Tan(Math.PI / 6) * (50 - pWorld.y);
		return new Vector3(((pWorld.x - 10) / (h * 1024f / 768f) + 1) * 512f, (pWorld.z / h + 1) * 384f, 0);
	}

	// The levels the game ships (Level-1..3) hold these layouts.
	static void Layout(int pLevel)
	{
		var level = new Level("Level-" + pLevel, 4, 2);
		level[2, pLevel == 3 ? 0 : 1].nodeType = GridNode.NodeType.SHOOT;
		if (pLevel == 3)
		{
			level.Player(2, 0);
			level.Player(1, 1);
			level.Opponent(3, 1, PlayerBase.PlayerType.NORMAL, 3, 1, 2, 0);
		}
		else
		{
			level.Player(1, 0);
			level.Player(1, 1);
		}
	}
	#endregion
}

// A level scene: a GameRunner with the level's grid (nodes 6 apart), players, opponents, ball, goal and goalkeeper,
// on a field on the "Field" layer. Built inside a scene builder, so every field is set before Awake.
class Level
{
	public GameObject level;
	GameObject _grid;
	bool _ball;

	public Level(string pName, int pColumns, int pRows)
	{
		var root = new GameObject(pName, typeof(GameRunner));
		level = new GameObject("Level");
		level.transform.parent = root.transform;
		var field = Put("Field", Vector3.zero, typeof(BoxCollider));
		field.layer = LayerMask.NameToLayer("Field");
		field.GetComponent<BoxCollider>().center = new Vector3(10, -0.5f, 0);
		field.GetComponent<BoxCollider>().size = new Vector3(60, 1, 40);
		_grid = Put("Grid", Vector3.zero, typeof(Grid));
		for (int x = 0; x < pColumns; x++)
			for (int z = 0; z < pRows; z++)
				Put("Node " + x + "," + z, At(x, z), typeof(GridNode)).transform.parent = _grid.transform;
		var goal = Put("Goal", new Vector3(30, 0, 0), typeof(Goal));
		goal.GetComponent<Goal>().positions = new[] { new Vector3(31, 1, 0) };
		goal.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		goal.GetComponent<BoxCollider>().size = new Vector3(1, 2, 8);
		Put("Goalkeeper", new Vector3(29, 0, 0), typeof(Goalkeeper));
	}

	public GridNode this[int pX, int pZ]
	{
		get { return _grid.transform.Find("Node " + pX + "," + pZ).GetComponent<GridNode>(); }
	}

	public static Vector3 At(int pX, int pZ)
	{
		return new Vector3(pX * 6, 0, pZ * 6);
	}

	GameObject Put(string pName, Vector3 pPosition, params Type[] pTypes)
	{
		var go = new GameObject(pName, pTypes);
		go.transform.parent = level.transform;
		go.transform.position = pPosition;
		return go;
	}

	// The first player placed holds the ball.
	public Player Player(int pX, int pZ, PlayerBase.PlayerType pType = PlayerBase.PlayerType.NORMAL)
	{
		var player = Put("Player " + pX + "," + pZ, At(pX, pZ), typeof(Player)).GetComponent<Player>();
		player.startNode = this[pX, pZ];
		player.playerType = pType;
		if (!_ball)
			Put("Ball", At(pX, pZ), typeof(Ball));
		_ball = true;
		return player;
	}

	// pWalk: the walk pattern as x, z pairs.
	public Opponent Opponent(int pX, int pZ, PlayerBase.PlayerType pType, params int[] pWalk)
	{
		var opponent = Put("Opponent " + pX + "," + pZ, At(pX, pZ), typeof(BoxCollider), typeof(Opponent)).GetComponent<Opponent>();
		opponent.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		opponent.GetComponent<BoxCollider>().size = new Vector3(2, 1, 2);
		opponent.startNode = this[pX, pZ];
		opponent.playerType = pType;
		var walk = new GridNode[pWalk.Length / 2];
		for (int i = 0; i < walk.Length; i++)
			walk[i] = this[pWalk[i * 2], pWalk[i * 2 + 1]];
		opponent.walkPattern = walk;
		return opponent;
	}
}
