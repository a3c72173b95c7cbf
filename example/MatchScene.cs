using UnityEngine;
using UnityEngine.UI;

// O que a cena da partida guarda, montado em código: os controladores, a bola, os bancos, a saída,
// os gols, os botões de comando e os 11 jogadores de cada lado. Campo: linhas de fundo em x = ±60,
// laterais em z = ±45; o mandante defende x = -60.
public class MatchScene {

	public MatchController Match;
	public GameController Game;
	public Rigidbody Ball;

	static readonly float[] InitialX = { -57, -40, -40, -40, -40, -25, -25, -25, -10, -10, -10 }; // Formação 4-3-3 do mandante; o visitante é o espelho.
	static readonly float[] AttackX = { -50, -20, -20, -20, -20, 5, 5, 5, 35, 35, 35 };
	static readonly float[] DefenseX = { -57, -45, -45, -45, -45, -30, -30, -30, -12, -12, -12 };
	static readonly float[] LineZ = { 0, -25, -8, 8, 25, -15, 0, 15, -15, 0, 15 };

	public MatchScene () {
		GameObject game = new GameObject ("GameController");
		Game = game.AddComponent<GameController> ();
		Game.AudioSources = new AudioSource[5];
		for (int i = 0; i < 5; i++) {
			Game.AudioSources [i] = game.AddComponent<AudioSource> ();
		}

		GameObject ball = new GameObject ("Ball");
		ball.transform.position = new Vector3 (0, 0.3f, 0);
		ball.AddComponent<SphereCollider> ().radius = 0.3f;
		Ball = ball.AddComponent<Rigidbody> ();
		Ball.drag = 1; // A bola perde velocidade rolando.
		ball.AddComponent<BallObject> ();

		GameObject match = new GameObject ("MatchController");
		match.SetActive (false); // Os campos são preenchidos antes de acordar.
		Match = match.AddComponent<MatchController> ();
		Match.IsPlayerHome = true; // O usuário joga com o mandante.
		Match.BallTransform = ball.transform;
		Match.HomeBanchTransform = Point ("Home bench", -20, -50);
		Match.AwayBanchTransform = Point ("Away bench", 20, -50);
		Match.ExitTransform = Point ("Exit", 0, -52);
		Match.HomeGoalTransform = Goal (-60);
		Match.AwayGoalTransform = Goal (60);
		Match.TextCommandButtons = new Text[3];
		for (int i = 0; i < 3; i++) {
			Match.TextCommandButtons [i] = new GameObject ("Command button " + i).AddComponent<Text> ();
		}
		match.SetActive (true);

		Match.HomeTeamPlayers = Team (true);
		Match.AwayTeamPlayers = Team (false);
		foreach (PlayerController player in Match.HomeTeamPlayers) {
			player.gameObject.SetActive (true);
		}
		foreach (PlayerController player in Match.AwayTeamPlayers) {
			player.gameObject.SetActive (true);
		}
	}

	static Transform Point (string name, float x, float z) {
		GameObject point = new GameObject (name);
		point.transform.position = new Vector3 (x, 1.1f, z);
		return point.transform;
	}

	static Transform[] Goal (float x) { // Os seis pontos de mira, o 0 é o centro do gol.
		float[,] aims = { { 0, 1.2f }, { -2.5f, 0.5f }, { 2.5f, 0.5f }, { -2.5f, 2 }, { 2.5f, 2 }, { 0, 2.2f } };
		Transform[] goal = new Transform[6];
		for (int i = 0; i < 6; i++) {
			goal [i] = new GameObject ("Goal " + x + " aim " + i).transform;
			goal [i].position = new Vector3 (x, aims [i, 1], aims [i, 0]);
		}
		return goal;
	}

	static PlayerController[] Team (bool home) {
		PlayerController[] team = new PlayerController[11];
		float side = home ? 1 : -1; // O visitante espelha o mandante.
		for (int i = 0; i < 11; i++) {
			string name = (home ? "Home " : "Away ") + i;
			float initialX = (i == 9 && home) ? -1 : InitialX [i]; // O centroavante do mandante sai com a bola.
			team [i] = Player (name, home, i == 0);
			team [i].InitialPosition = Point (name + " initial", initialX * side, LineZ [i]);
			team [i].AttackPosition = Point (name + " attack", AttackX [i] * side, LineZ [i]);
			team [i].DefensePosition = Point (name + " defense", DefenseX [i] * side, LineZ [i]);
			team [i].transform.position = team [i].InitialPosition.position;
		}
		return team;
	}

	static PlayerController Player (string name, bool home, bool goalkeeper) {
		GameObject root = new GameObject (name);
		root.SetActive (false); // Os campos são preenchidos antes de acordar.
		root.layer = home ? 8 : 9;
		CapsuleCollider body = root.AddComponent<CapsuleCollider> ();
		body.isTrigger = true;
		body.radius = 0.5f;
		body.height = 2.2f;
		root.AddComponent<Rigidbody> ().isKinematic = true;

		Transform model = Child ("Model", root.transform, 0, 0);
		model.gameObject.AddComponent<Animator> ();
		Child ("Body", model, 20, 0);
		Child ("Boots", model, 21, -1);
		Child ("Hair tip", Child ("Hair", model, 23, 0.8f), 0, 0.9f);
		if (goalkeeper) {
			Child ("Hand", model, 24, 0.4f).position += new Vector3 (0, 0, 0.6f); // Onde o goleiro segura a bola.
		}
		Child ("Name", root.transform, 0, 1.6f).gameObject.AddComponent<TextMesh> ().text = name;

		PlayerController player = root.AddComponent<PlayerController> ();
		player.HomePlayer = home;
		player.IsGoalkeeper = goalkeeper;
		player.GoToAttackSpeed = 0.8f;
		player.GoToDefenseSpeed = 1.2f; // Volta mais rápido para recuperar a bola.
		string[] highlights = { "normal", "shoot", "dribble", "pass" };
		player.ParticleHighlightObjects = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			player.ParticleHighlightObjects [i] = Child ("Highlight " + highlights [i], root.transform, 0, -1).gameObject;
		}
		return player;
	}

	static Transform Child (string name, Transform parent, int layer, float height) {
		GameObject child = new GameObject (name);
		child.layer = layer;
		child.transform.SetParent (parent);
		child.transform.position = parent.position + new Vector3 (0, height, 0);
		return child.transform;
	}
}
