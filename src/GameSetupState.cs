using UnityEngine;

public class GameSetupState : GameBaseState
{
	public override void Begin()
	{
		GameObject root = session.root;

		session.players = root.GetComponentsInChildren<Player>();
		session.opponents = root.GetComponentsInChildren<Opponent>();
		session.ball = root.GetComponentsInChildren<Ball>()[0];
		session.goal = root.GetComponentsInChildren<Goal>()[0];
		session.goalkeeper = root.GetComponentsInChildren<Goalkeeper>()[0];
		session.interactableNodes = root.GetComponentsInChildren<GridNode>();
		session.interactablePlayers = session.players;

		foreach (var grid in root.GetComponentsInChildren<Grid>())
			grid.RefreshConnections();

		foreach (var node in session.interactableNodes)
			node.Show();

		foreach (var player in session.players)
		{
			player.ballReference = session.ball;
			player.Prepare();
			player.Show();
			player.OnMessage += pMessage =>
			{
				if (pMessage == Player.Message.TOGGLE)
					session.OpponentToggle();
			};
		}

		foreach (var opponent in session.opponents)
		{
			opponent.ballReference = session.ball;
			opponent.Prepare();
			opponent.Show();
		}

		session.ball.Prepare();
		session.ball.Show();
		session.ball.SetController(session.GetPlayerClosestToBall(session.players));

		session.camera.ball = session.ball;
		session.camera.arenaInteraction = GameObject.FindObjectOfType<ArenaInteraction>();
		session.camera.StartGame();

		ChangeState(new GameInputState());
	}
}
