using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MatchController : MonoBehaviour {

	public static MatchController instance; // A instância do controlador da partida.
	public Transform BallTransform, HomeBanchTransform, AwayBanchTransform, ExitTransform; // A bola, os bancos de reservas e a saída de jogadores.
	public Transform[] HomeGoalTransform, AwayGoalTransform; // Os seis pontos de mira de cada gol, o 0 é o centro.
	public PlayerController[] HomeTeamPlayers, AwayTeamPlayers; // Os jogadores de cada time, o 0 é o goleiro.
	public PlayerController LastPlayerTouch, LastPlayerPosse; // O último jogador a tocar na bola e o último a passar.
	public bool PlayingMatch, IsPlayerHome, IsHomeBall, IsGoalScored, IsBallExit, IsCorner, IsGoalkeeperBall; // Os estados da partida.
	public bool GoToExit, GoToBanch, IsPenaltyShooting, FirstShootOK; // A saída, o banco, os pênaltis e o primeiro chute.
	public bool IsPassPending, IsShootPending, IsDribbling; // Os comandos pendentes do usuário.
	public int PressureLevel, PenaltyPlayerTargetID, PenaltyCPUTargetID; // O nível de pressão e as miras dos pênaltis.
	public Text[] TextCommandButtons; // Os textos dos três botões de comando.

	void Awake () {
		instance = this; // Registra a instância.
	}

	PlayerController[] Team (bool Home) {
		return Home ? HomeTeamPlayers : AwayTeamPlayers;
	}

	float DistanceFromBall (PlayerController player) {
		return (BallTransform.position - player.transform.position).magnitude;
	}

	public PlayerController ClosestPlayerFromBall (bool Home, bool IgnoreGoalkeeper) { // O jogador do time mais próximo da bola.
		return Team (Home).Where (player => !(IgnoreGoalkeeper && player.IsGoalkeeper)).OrderBy (DistanceFromBall).First ();
	}

	public PlayerController SecondClosestPlayerFromBall (bool Home) { // O segundo jogador de linha mais próximo da bola.
		return Team (Home).Where (player => !player.IsGoalkeeper).OrderBy (DistanceFromBall).ElementAt (1);
	}

	public PlayerController FreestPlayerFromOpponents (bool Home, PlayerController Passer, bool LongPass) { // O companheiro mais longe dos adversários, a até 25 do passador (ou além, no passe longo).
		PlayerController freest = Passer; // Sem ninguém livre, fica o próprio passador.
		float freestSpace = 0;
		foreach (PlayerController player in Team (Home)) {
			bool far = (player.transform.position - Passer.transform.position).magnitude > 25;
			if (player != Passer && !player.IsGoalkeeper && far == LongPass) {
				float space = Team (!Home).Min (opponent => (opponent.transform.position - player.transform.position).magnitude); // O adversário mais próximo dele.
				if (space >= 5 && space > freestSpace) { // Livre é ter o adversário a 5 ou mais.
					freest = player;
					freestSpace = space;
				}
			}
		}
		return freest;
	}

	public PlayerController MinorAnglePlayer (bool Home, Vector3 Direction, Vector3 Position) { // O companheiro mais alinhado com a direção.
		PlayerController passer = Team (Home).OrderBy (player => (player.transform.position - Position).magnitude).First (); // Quem está na posição.
		if (Direction == Vector3.zero) { // Sem direção, fica o próprio passador.
			return passer;
		}
		return Team (Home).Where (player => player != passer).OrderBy (player => Vector3.Angle (Direction, player.transform.position - Position)).First ();
	}

	public Vector3 MinorAngleGoalTarget (bool Home, Vector3 Direction, Vector3 Position) { // O ponto de mira do gol atacado mais alinhado com a direção.
		Transform[] goal = Home ? AwayGoalTransform : HomeGoalTransform;
		return goal.OrderBy (target => Vector3.Angle (Direction, target.position - Position)).First ().position; // Direção zero empata tudo e fica o centro.
	}

	public void UpdateSelectedPlayer (bool IncludeGoalkeeper) { // O jogador do usuário mais próximo da bola passa a ser o controlado.
		PlayerController closest = ClosestPlayerFromBall (IsPlayerHome, !IncludeGoalkeeper);
		foreach (PlayerController player in Team (IsPlayerHome)) {
			player.SelectedPlayer = player == closest;
		}
	}

	public void UpdateTextCommandButtons () { // Ataque com a bola, defesa sem ela.
		string[] labels = (IsHomeBall == IsPlayerHome) ? new string[] { "Passe", "Chute", "Drible" } : new string[] { "Carrinho", "Pressão", "Pressão dupla" };
		for (int i = 0; i < TextCommandButtons.Length; i++) {
			TextCommandButtons [i].text = labels [i];
		}
	}
}
