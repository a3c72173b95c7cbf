using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)] // O motor é estático: um teste por vez.

// A partida dos testes: a cena do exemplo, o pontapé inicial do exemplo e o laço do motor.
static class Match {

	public static MatchScene Start () { // Uma cena nova, com o mesmo sorteio e o analógico solto.
		Engine.Reset ();
		Random.InitState (1);
		UltimateJoystick.SetAxes ("General", 0, 0);
		MatchScene scene = new MatchScene ();
		Program.KickOff (scene.Match);
		return scene;
	}

	public static void Run (float seconds) {
		for (int step = 0; step < System.Math.Round (seconds * 50); step++) {
			Engine.Step (0.02f);
		}
	}

	public static bool RunUntil (System.Func<bool> condition, float seconds) { // Roda até a condição, no máximo esse tempo.
		for (int step = 0; step < seconds * 50; step++) {
			Engine.Step (0.02f);
			if (condition ()) {
				return true;
			}
		}
		return false;
	}

	public static Vector3 Velocity (PlayerController player) { // A velocidade de um passo, no plano.
		Vector3 before = player.transform.position;
		Engine.Step (0.02f);
		return Flat (player.transform.position - before) / 0.02f;
	}

	public static Vector3 Flat (Vector3 vector) {
		return new Vector3 (vector.x, 0, vector.z);
	}

	public static void Place (Transform thing, float x, float z) { // Põe um jogador (ou a bola, no chão) num ponto do campo.
		thing.position = new Vector3 (x, thing.GetComponent<BallObject> () ? 0.3f : 1.1f, z);
	}

	public static bool Moving (MatchScene scene) {
		return scene.Ball.velocity.magnitude > 0.5f;
	}

	public static void Toward (Vector3 expected, Vector3 actual, float degrees = 2) { // A direção no plano, com folga em graus.
		Assert.True (Vector3.Angle (Flat (expected), Flat (actual)) < degrees, "expected toward " + Flat (expected).normalized + ", went " + Flat (actual).normalized);
	}
}
