using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance; // A instância do controlador do jogo.
	public AudioSource[] AudioSources; // Os audios do jogo (o 4 é o de chute e passe).
	public int HomeScore, AwayScore; // O placar da partida.

	void Awake () {
		instance = this; // Registra a instância.
	}
}
