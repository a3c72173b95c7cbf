using UnityEngine;
using System.Globalization;

// O início: monta a cena, reposiciona os jogadores, dá o pontapé inicial, segura o analógico como
// pede a linha de comando e roda a partida. Uso: [segundos] [analógicoX analógicoZ].
public static class Program {

	public static void Main (string[] args) {
		float seconds = args.Length > 0 ? float.Parse (args [0], CultureInfo.InvariantCulture) : 20;
		float stickX = args.Length > 2 ? float.Parse (args [1], CultureInfo.InvariantCulture) : 0;
		float stickZ = args.Length > 2 ? float.Parse (args [2], CultureInfo.InvariantCulture) : 0;
		Random.InitState (1);
		MatchScene scene = new MatchScene ();
		MatchController match = scene.Match;
		KickOff (match);
		UltimateJoystick.SetAxes ("General", stickX, stickZ);

		PlayerController toucher = match.LastPlayerTouch;
		Vector3 rolling = Vector3.zero; // A velocidade da bola no chão, que sem toque só diminui.
		bool held = false;
		for (int step = 0; step < seconds * 50; step++) {
			Engine.Step (0.02f);
			Vector3 velocity = scene.Ball.velocity;
			Vector3 flat = new Vector3 (velocity.x, 0, velocity.z);
			if (match.LastPlayerTouch != toucher || flat.magnitude > rolling.magnitude + 0.01f || Vector3.Angle (flat, rolling) > 1) { // Um novo toque.
				toucher = match.LastPlayerTouch;
				Print ("{0:F2} touch {1} {2}", Time.time, toucher.name, velocity);
			}
			rolling = flat;
			if (match.IsGoalkeeperBall && !held) { // Uma defesa do goleiro.
				PlayerController keeper = match.HomeTeamPlayers [0].GoalkeeperBallParent == scene.Ball.GetComponent<BallObject> ().ParentTransform ? match.HomeTeamPlayers [0] : match.AwayTeamPlayers [0];
				Print ("{0:F2} catch {1}", Time.time, keeper.name);
			}
			held = match.IsGoalkeeperBall;
		}
		PlayerController selected = System.Array.Find (match.HomeTeamPlayers, player => player.SelectedPlayer);
		Print ("selected {0} | {1} | {2} | {3} | score {4} x {5}", selected.name, match.TextCommandButtons [0].text, match.TextCommandButtons [1].text, match.TextCommandButtons [2].text, scene.Game.HomeScore, scene.Game.AwayScore);
	}

	public static void KickOff (MatchController match) { // Cada um na posição inicial e a bola no centro com o mandante.
		foreach (PlayerController player in match.HomeTeamPlayers) {
			player.ResetPlayer ();
		}
		foreach (PlayerController player in match.AwayTeamPlayers) {
			player.ResetPlayer ();
		}
		match.BallTransform.position = new Vector3 (0, 0.3f, 0);
		match.PlayingMatch = true;
		match.IsHomeBall = true;
		match.LastPlayerTouch = match.HomeTeamPlayers [9];
		match.UpdateSelectedPlayer (false);
		match.UpdateTextCommandButtons ();
	}

	static void Print (string format, params object[] values) {
		System.Console.WriteLine (string.Format (CultureInfo.InvariantCulture, format, values));
	}
}
