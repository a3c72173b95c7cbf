using UnityEngine;
using Xunit;

// As regras em que os trabalhos se apoiam, cada uma onde pode quebrar sozinha.
public class RuleTests {

	[Fact]
	public void MatchQueriesFindNearestFreestAndBestAligned () {
		MatchScene scene = Match.Start ();
		MatchController match = scene.Match;
		PlayerController[] home = match.HomeTeamPlayers, away = match.AwayTeamPlayers;
		Match.Place (match.BallTransform, -50, -5);
		Assert.Equal (home [0], match.ClosestPlayerFromBall (true, false)); // Com o goleiro...
		Assert.Equal (home [2], match.ClosestPlayerFromBall (true, true)); // ... e sem ele.
		Assert.Equal (home [3], match.SecondClosestPlayerFromBall (true));

		PlayerController passer = home [9];
		Match.Place (away [8].transform, -35, -20);
		Assert.Equal (home [8], match.FreestPlayerFromOpponents (true, passer, false)); // A até 25 do passador.
		Assert.Equal (home [4], match.FreestPlayerFromOpponents (true, passer, true)); // Além de 25.
		for (int i = 1; i < 11; i++) { // Todos marcados a menos de 5: ninguém livre.
			Match.Place (away [i].transform, home [i].transform.position.x, home [i].transform.position.z + 4.9f);
		}
		Assert.Equal (passer, match.FreestPlayerFromOpponents (true, passer, false));
		Assert.Equal (passer, match.FreestPlayerFromOpponents (true, passer, true));

		Assert.Equal (passer, match.MinorAnglePlayer (true, Vector3.zero, passer.transform.position)); // Analógico solto.
		Assert.Equal (match.AwayGoalTransform [0].position, match.MinorAngleGoalTarget (true, Vector3.zero, passer.transform.position));
	}

	[Fact]
	public void APendingPassWithANeutralStickFallsBackFromShortToLongToStraightAhead () {
		int[][] marked = { new int[0], new int[] { 6, 8, 10 }, new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 10 } };
		for (int level = 0; level < 3; level++) {
			MatchScene scene = Match.Start ();
			PlayerController[] home = scene.Match.HomeTeamPlayers, away = scene.Match.AwayTeamPlayers;
			PlayerController passer = home [9];
			foreach (int i in marked [level]) { // Um adversário colado em cada um desses.
				Match.Place (away [i].transform, home [i].transform.position.x, home [i].transform.position.z + 2);
			}
			passer.StartCoroutine (passer.PassPending ());
			Transform model = passer.GetComponentInChildren<Animator> ().transform;
			Vector3 ahead = Vector3.zero;
			Assert.True (Match.RunUntil (() => { // Guarda para onde ele olhava antes do toque.
				bool moving = Match.Moving (scene);
				ahead = moving ? ahead : model.rotation * Vector3.forward;
				return moving;
			}, 1));
			Vector3 expected = level == 0 ? home [6].transform.position - passer.transform.position // O mais livre de perto.
				: level == 1 ? home [1].transform.position - passer.transform.position // O mais livre de longe.
				: ahead; // Para a frente dele.
			Match.Toward (expected, scene.Ball.velocity, 3);
		}
	}

	[Fact]
	public void TheKeeperCatchesBelow30AndParriesFaster () {
		foreach (float speed in new float[] { 29, 32 }) { // 28,4 e 31,4 no toque, depois do arrasto.
			MatchScene scene = Match.Start ();
			PlayerController keeper = scene.Match.HomeTeamPlayers [0];
			Match.Place (scene.Match.BallTransform, keeper.transform.position.x + 1.3f, keeper.transform.position.z);
			scene.Ball.velocity = new Vector3 (-speed, 0, 0);
			Match.Run (0.02f);
			Assert.Equal (speed < 30, scene.Match.IsGoalkeeperBall);
			Assert.Equal (speed < 30 ? 0 : speed * 0.98f / 4, scene.Ball.velocity.x, 1); // Rebatida: um quarto para trás.
		}
	}

	[Fact]
	public void PendingCommandsExpireAfterThreeSeconds () {
		MatchScene scene = Match.Start ();
		PlayerController player = scene.Match.HomeTeamPlayers [9];
		scene.Match.PlayingMatch = false; // Ninguém toca na bola.
		player.StartCoroutine (player.PassPending ());
		player.StartCoroutine (player.ShootPending ());
		Match.Run (2.9f);
		Assert.True (scene.Match.IsPassPending && scene.Match.IsShootPending);
		Match.Run (0.2f);
		Assert.False (scene.Match.IsPassPending || scene.Match.IsShootPending);
	}
}
