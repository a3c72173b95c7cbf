using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PlayerController : MonoBehaviour {

	MatchController matchController;
	GameController gameController;
	public float PlayerSpeed = 4.0f; // Configuração base do jogador.
	Collider ballCollider;
	Animator playerAnimator;
	public bool SelectedPlayer, HomePlayer, Tackled, Tackling; // As variáveis de controle do jogador.
	public bool IsPassPending, IsShootPending, PassOnFirstTouch; // As variáveis de passe e chute pendentes e de passe no primeiro toque.
	public bool IsGoalkeeper, IsSideExitPlayer; // As variáveis do goleiro e das saídas laterais.
	public bool IsGoalkeeperJumping, IsGoalkeeperSideJumping, IsGoalkeeperUpJumping; // A variável de animação do salto do goleiro.
	public bool IsCelebrating, IsPressing, IsShootingPenalty; // As variáveis de estados diferente dos padrões de jogo.
	public Transform InitialPosition, AttackPosition, DefensePosition, GoalkeeperBallParent; // As posições finais do jogador de ataque e defesa.
	public float ClosestOpponent, DistanceFromGoal, DistanceFromDefenseGoal; // A distância do adversário mais próximo e a distância do gol.
	public float GoToAttackSpeed, GoToDefenseSpeed; // Velocidades de ataque e defesa.
	public Vector3 CollidingDirection, PlayerVelocity; // A direção da colisão, velocidade do jogador.
	public Vector3 PlayerLastPosition, DefenseHitPoint; // Última posição do jogador, posição do golpe no defensor.
	public Vector3 BallFuturePosition; // A posição futura estimada da bola.
	public int BallTouches; // Toques na bola consecutivo do jogador. Caso seja maior que 2, pode chutar para o gol.
	int BallInPlayerCount, LastDribbleIndex; // Faz o trigger da bola acontecer a cada 15 vezes, e em qual ponto foi o drible.
	Vector3 ballDistance, BallDirection, ballDistanceLag; // A distância da bola, direção da bola e distancia da bola predizendo o futuro.
	PlayerController closestPlayerFromBallTeam, closestPlayerFromBallOpponent; // O jogador mais próximo da bola do time e do adversário.
	public GameObject[] ParticleHighlightObjects; // Em qual estado o jogador está e, consequentemente, indica com uma ou mais particulas.
	public GameObject BodyShapeObject, HairShapeObjectsParent; // O objeto de campo da mallha de cabeleira e corpo do jogador.
	public Transform[] HairShapeObjects; // Os objetos filhos da mallha de cabeleira do jogador.
	public GameObject BootsShapeObject; // O objeto da chuteira.
	public GameObject[] TrophyShapeObjects; // Os objetos do troféu.
	Rigidbody ballRigidBody; // O rigidbody da bola.
	public TextMesh PlayerName; // O texto do nome do jogador.

	void OnEnable () {
		matchController = MatchController.instance; // Carrega a instância do matchController.
		gameController = GameController.instance; // Carrega a instância do gameController.
		ballCollider = matchController.BallTransform.gameObject.GetComponent<Collider>(); // Carrega o componente coliqdor da bola.
		playerAnimator = GetComponentInChildren<Animator>(); // Carrega o componente animador.
		Transform[] allChildrens = GetComponentsInChildren<Transform>(); // Pega todos os filhos do jogador para poder obter componentes específicos.
		foreach (Transform onChildren in allChildrens) // Um por um.
		{
			if (onChildren.gameObject.layer == 20) { // Se é mallha de pele.
				BodyShapeObject = onChildren.gameObject;
			} else if (onChildren.gameObject.layer == 21) { // Se é mallha de chuteira.
				BootsShapeObject = onChildren.gameObject;
			} else if (onChildren.gameObject.layer == 23) { // Se é mallha de cabeleira.
				HairShapeObjectsParent = onChildren.gameObject;
			} else if (onChildren.gameObject.layer == 24) { // Se é mallha da suposta mão do goleiro.
				GoalkeeperBallParent = onChildren.transform;
			}
		}
		// The array is filled only when empty. Unity's GetComponentsInChildren also returns the
		// parent's own Transform.
		if(HairShapeObjects.Length == 0){ // Caso não tenha carregado os filhos da mallha da cabeleira ainda.
			HairShapeObjects = HairShapeObjectsParent.GetComponentsInChildren<Transform>();
		}
		// Started only on enable, so a player who becomes keeper later gets no save checks.
		if (IsGoalkeeper) { // Caso ele seja um goleiro, acompanha a bola no gol.
			StartCoroutine ("GoalkeeperBallAttention");
		}


		PlayerName = GetComponentInChildren<TextMesh>(); // Carrega o texto do nome.
		// Names start hidden; Update shows only the closest player's.
		PlayerName.characterSize = 0; // Seu tamanho, inicialmente, é igual a zero.
		StartCoroutine ("VarTimerUpdate25"); // Chama as corotinas principais de atualização.
		StartCoroutine ("VarTimerUpdate10");
		StartCoroutine (UpdateBallLagPosition()); 

		ballRigidBody = matchController.BallTransform.gameObject.GetComponent<Rigidbody>(); 
	}

	void Update () { // Em cada atualização de tela.
		Vector3 currentDirection = Vector3.zero; // A direção atual do jogador na simulação.
		Quaternion playerRotate; // A rotação desejada do modelo.

		Vector3 velocitySum = transform.position - PlayerLastPosition; // A soma da velocidade e a posição anterior e atual do jogador.
		velocitySum = new Vector3(velocitySum.x, 0, velocitySum.z); // Pegando apenas a velocidade em X e Z.
		PlayerLastPosition = transform.position; // A posição antiga do jogador recebe a posição atual do jogador.
		// Velocity is measured from the transform's movement between frames rather than from the
		// Rigidbody, because movement is applied with Translate. It is flat (y removed) and in
		// units per second.
		PlayerVelocity = velocitySum / Time.deltaTime; // Capturando a velocidade em unidades por segundo.
		string animationname = playerAnimator.GetCurrentAnimatorClipInfo (0) [0].clip.name; // Pega o nome do componente da animação atual do clipe principal do animador.

		float PlayerVelocityPercent = 1f; // Percentual de velocidade (para controlar sua velocidade dependendo da situação).

		if (!IsGoalkeeper && !Tackled && !matchController.IsGoalScored && !IsSideExitPlayer && !IsCelebrating) { // Se ele não é um goleiro e não foi derrubado, nem comemorando um gol.
			if (PlayerVelocity.magnitude > 1.0f) {  // Se está se movendo realmente. Pode ser além de x,z também mas é caro demais.
				playerAnimator.ResetTrigger ("idle"); // Volta para animação normal caso estivesse em animação de ficar parado.
				playerAnimator.SetTrigger ("run"); // E ativa a corrida.
				// velocitySum is non-zero here because the magnitude check above passed, so
				// LookRotation gets a valid direction.
				playerRotate = Quaternion.LookRotation (velocitySum); // Quando estiver correndo, seu movimento calculado em simulação é igual ao movimento feito em transform.rotation.
				if (!SelectedPlayer) { // Caso não for controlado, não mantem a orientação baseado na bola mas sim na direção dele, simulando uma reação rápida.
					playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 180.0f * Time.deltaTime); // Gira de acordo com a simulação o modelo.
					// Speed falls off linearly with the angle still to turn: 45 degrees left gives
					// 0.5, and 90 degrees or more gives 0, which the clamp below keeps from going
					// negative. At 180 degrees per second, a full reversal costs about half a
					// second at reduced speed.
					PlayerVelocityPercent -= Quaternion.Angle (playerAnimator.transform.rotation, playerRotate) / 90.0f; // Reduz sua velocidade baseado no quanto o jogador virou.
					if (PlayerVelocityPercent < 0.0f) {
						PlayerVelocityPercent = 0.0f;
					}
				} else { // Caso ele seja controlado, segue normalmente para ser controlável facilmente
					// The controlled player turns at 720 degrees per second and keeps full speed
					// so joystick input feels immediate. Uncontrolled players turn at 180 and are
					// slowed while turning.
					playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 720.0f * Time.deltaTime); // Gira de acordo com a simulação muito mais rápido para o player controlado poder responder mais rápido.
				}
			} else {
				// The idle trigger is not set while the kick or pass clip plays, so the clip is
				// not cut short.
				if (animationname == "Chute" || animationname == "Passe") { // Caso o jogador tenha chutado ou passado, a animação de idle é substituída por este efeito de chute/passe.
				} else {
					playerAnimator.SetTrigger ("idle"); // Caso contrário só recebe a animação de idle parado.
				}
				// Abaixo é feito a manutenção da orientação, já que ele para no mesmo lugar a redondeza no eixos X e Z... É basicamente pra evitar de virar as costas basicamente.
				if (BallDirection != Vector3.zero) {
					playerRotate = Quaternion.LookRotation (BallDirection); // Olha na direção da bola caso ela exista.
				} else {
					playerRotate = Quaternion.LookRotation ((new Vector3(0,1.1f,0)) - transform.position); // Caso não exista olha para o meio do campo.
				}
				playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 180.0f * Time.deltaTime); // Controla a orientação.
			}
		} else if (IsGoalkeeper && !IsGoalkeeperJumping && !IsGoalkeeperSideJumping && !IsGoalkeeperUpJumping && !IsCelebrating && !matchController.IsGoalScored) {  // No status de goleiro e todos os outros estados forem false (todos padrões de jogo pré-definidos).
			if ((matchController.IsGoalkeeperBall && !matchController.GoToExit && !matchController.GoToBanch) || (matchController.IsBallExit && !matchController.GoToExit && !matchController.GoToBanch)) { // Caso o goleiro esteja com a bola ou o goleiro tenha mandado a bola para fora, mas ele não esteja saindo ou indo para o banco..
				playerRotate = Quaternion.LookRotation (Vector3.zero - transform.position); // ... Olhar o meio de campo.
				playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 360.0f * Time.deltaTime); // Girar rapidamente.
			} else if (PlayerVelocity.magnitude < 1.0f && !matchController.GoToExit && !matchController.GoToBanch) { // Caso o goleiro esteja parado e também não esteja indo embora.. :p

				if (animationname == "Pulo Direita" || animationname == "Pulo Esquerda") { // A ação de pular impedimento de transformação da animação de idle para controle posterior mas colocar a animação de idle do goleiro.
				} else {
					playerAnimator.SetTrigger ("goalkeeper-idle");
				}
				if (BallDirection != Vector3.zero) { // Caso exista a bola no futuro ou atual posição..
					playerRotate = Quaternion.LookRotation (BallDirection); // ... Olhar na sua direção.
				} else { // Caso não exista a bola no estado atual..
					playerRotate = Quaternion.LookRotation ((new Vector3(0,1.1f,0)) - transform.position); // Olhar na direção do centro do campo.
				}
				playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 90.0f * Time.deltaTime); // Em velocidade de giro de 90 graus.
			} else if (PlayerVelocity.magnitude >= 1.0f) { // Caso esteja se movendo.
				if (animationname == "Pulo Direita" || animationname == "Pulo Esquerda") { // A ação de pular impedimento de transformação da animação de idle para controle posterior mas colocar a animação de corrida do goleiro.
				} else {
					playerAnimator.ResetTrigger ("idle");
					playerAnimator.SetTrigger ("run");
				}

				if (matchController.GoToBanch) { // Caso ele estaja indo para o banco caso o jogador dele tenha sido perdido.
					if (HomePlayer) { // Caso ele seja o goleiro do time mandante.
						playerRotate = Quaternion.LookRotation (matchController.HomeBanchTransform.position - transform.position); // Direção do banco de reservas do time mandante.
					} else { // Caso o goleiro seja do time visitante.
						playerRotate = Quaternion.LookRotation (matchController.AwayBanchTransform.position - transform.position); // Direção rotacional do banco de reservas.
					}
				} else if (matchController.GoToExit) { // Caso ele esteja saindo por não móvel no fim da partida.
					playerRotate = Quaternion.LookRotation (matchController.ExitTransform.position - transform.position); // Direção rotacional para a saída de jogadores.
				} else if (BallDirection != Vector3.zero) { // Mesma coisa da de cima, olhar na direção da bola.
					playerRotate = Quaternion.LookRotation (BallDirection);
				} else {
					playerRotate = Quaternion.LookRotation ((new Vector3 (0, 1.1f, 0)) - transform.position); // Olhar na direção do centro do campo.
				}
				playerAnimator.transform.rotation = Quaternion.RotateTowards (playerAnimator.transform.rotation, playerRotate, 90.0f * Time.deltaTime); // O giro do goleiro.
			}
		}

		// Abaixo de preferência não altere sem experiência avançada em coding.
		if (IsShootingPenalty) {
			// The penalty run-up moves at two thirds of PlayerSpeed straight along the cached ball
			// vector, ignoring collisions.
			currentDirection = ballDistance.normalized;
			currentDirection *= PlayerSpeed / 1.5f;
			currentDirection = new Vector3(currentDirection.x, 0, currentDirection.z);
			transform.Translate(currentDirection * Time.deltaTime);
		} else if (!IsCelebrating && animationname != "Chute" && animationname != "Passe") {
			if (matchController.GoToBanch) { // Caso ele esteja indo para o banco..
				if (HomePlayer) { // Ir para o banco mandante.
					currentDirection = matchController.HomeBanchTransform.position - transform.position;
				} else { // Banco visitante.
					currentDirection = matchController.AwayBanchTransform.position - transform.position;
				}
				currentDirection = currentDirection.normalized + CollidingDirection; // Evita colisões no banco.
				currentDirection *= PlayerSpeed * PlayerVelocityPercent;
				currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z);
				transform.Translate (currentDirection * Time.deltaTime);
				// These returns skip the rest of Update, including the highlight particles, while
				// players walk off.
				return;
			} else if (matchController.GoToExit) { // Caso ele esteja saindo do campo..
				currentDirection = matchController.ExitTransform.position - transform.position; // Vai para a direção da saída do campo.
				currentDirection = currentDirection.normalized + CollidingDirection; // Evita colisões
				currentDirection *= PlayerSpeed * PlayerVelocityPercent;
				currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z);
				transform.Translate (currentDirection * Time.deltaTime);
				return;
			} else if (IsGoalkeeperSideJumping) { // Caso o goleiro esteja na simulação de pulo lateral..
				// While side-jumping, the keeper moves at 3.5 times PlayerSpeed toward
				// DefenseHitPoint. The step is clamped so he stops exactly on the point instead of
				// overshooting. The return skips all normal movement for these frames.
				Vector3 elementaryDirection = DefenseHitPoint - transform.position; // Direção para a posição exata de impacto.
				currentDirection = elementaryDirection.normalized; // capturando a direção.
				// Time.deltaTime is already applied here, so Translate below receives the frame
				// step directly.
				currentDirection *= PlayerSpeed * 3.5f * Time.deltaTime; // Velocidade de acordo com a direção para interceptar o ponto.
				if (elementaryDirection.magnitude < currentDirection.magnitude) { // Caso o ponto esteja mais perto que o deslocamento deste quadro.
					currentDirection = elementaryDirection; // Vai exatamente até o ponto.
				}
				currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z);
				transform.Translate (currentDirection);
				return;
			} else if (SelectedPlayer && matchController.PlayingMatch && !IsCelebrating) { // Ou se for um jogador controlado..
				// O Jogador controlado terá a partícula correspondente ao seu status no jogo.
				if (matchController.IsShootPending) { // Caso ele esteja pendendo para pegar a bola para chutar..
					// ParticleHighlightObjects must hold four entries: normal, shoot, dribble or
					// pressure, and pass.
					ParticleHighlightObjects [0].SetActive (false); // ... desativar a partícula padrão.
					ParticleHighlightObjects [1].SetActive (true); // ... e ativar a partícula de chute do jogador controlado.
					ParticleHighlightObjects [2].SetActive (false); // ... desativar a partícula de drible.
					ParticleHighlightObjects [3].SetActive (false); // ... desativar a partícula de passe.
				} else if (matchController.IsPassPending) { // Caso ele esteja pendendo para pegar a bola para passar.
					ParticleHighlightObjects [0].SetActive (false); // ... mesma lógica..
					ParticleHighlightObjects [1].SetActive (false);
					ParticleHighlightObjects [2].SetActive (false);
					ParticleHighlightObjects [3].SetActive (true);
				} else if (matchController.IsDribbling || matchController.PressureLevel > 0) { // Caso ele esteja dribrando ou recebendo pressão como o SelectedPlayer.
					ParticleHighlightObjects [0].SetActive (false);
					ParticleHighlightObjects [1].SetActive (false);
					ParticleHighlightObjects [2].SetActive (true);
					ParticleHighlightObjects [3].SetActive (false);
				} else { // Ou nenhum dos status acontecendo..
					ParticleHighlightObjects [0].SetActive (true);
					ParticleHighlightObjects [1].SetActive (false);
					ParticleHighlightObjects [2].SetActive (false);
					ParticleHighlightObjects [3].SetActive (false);
				}
			} else if (!SelectedPlayer || !matchController.PlayingMatch) { // Caso ele não esteja em nenhum status ou não esteja no gameplay..
				ParticleHighlightObjects [0].SetActive (false); // ...resetar todas as partículas.
				ParticleHighlightObjects [1].SetActive (false);
				ParticleHighlightObjects [2].SetActive (false);
				ParticleHighlightObjects [3].SetActive (false);
			}

			if (!matchController.PlayingMatch || Tackled) { // Caso a partida não está rodando ou foi derrubado..
				// When play is stopped or the player is down, only the collision push moves him,
				// so bodies still separate instead of overlapping.
				currentDirection = CollidingDirection; // Não mover o jogador (apenas dá direção da colisão apenas. Isso evita também passar como fantasma chegando em colisão).
				currentDirection *= PlayerSpeed;
				currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z);
				transform.Translate (currentDirection * Time.deltaTime);
			} else if (!matchController.IsGoalScored && !IsSideExitPlayer && !IsGoalkeeperJumping) {
				// A first-touch passer freezes while the ball is out, waiting for the restart.
				if (PassOnFirstTouch && matchController.IsBallExit) { // Caso seja passe no toque reinicie a partida quando a bola for para fora.
				} else {

					// Height is locked to 1.1 before moving, matching the pitch centre point used
					// for look directions.
					transform.position = new Vector3(transform.position.x, 1.1f, transform.position.z);

					if (matchController.PlayingMatch) { // Caso a partida esteja rolando
						// Only the player closest to the ball on each team shows his name; size 0
						// hides it without disabling the text.
						if (PlayerName.characterSize != 1 && closestPlayerFromBallTeam == this) { // Se o seu tamanho do nome for diferente de 1 e o jogador mais próximo da bola desse time for você..
							PlayerName.characterSize = 1; // ...mostra o nome.
						} else if (PlayerName.characterSize == 1 && closestPlayerFromBallTeam != this) { // Se o tamanho do nome for 1 e o jogador mais próximo da bola desse time não for você...
							PlayerName.characterSize = 0; // ... esconde o nome.
						}
					}
							
					// A tackle moves at 2.5 times speed toward the ball for its 0.06 second window
					// and skips every other movement decision for those frames.
					if (Tackling) { 
						currentDirection = ballDistance.normalized + CollidingDirection; // Direção da bola + Direção da Colisão, para caso tenha perdido a bola com dribles
						currentDirection *= PlayerSpeed * 2.5f; // Velocidade do derrube com 2,5 vezes a velocidade.
						currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z);
						transform.Translate (currentDirection * Time.deltaTime);
						return;
					}else if (closestPlayerFromBallOpponent && ballDistance.magnitude < 1f && !IsGoalkeeper && !Tackling && matchController.LastPlayerTouch != null && matchController.IsPlayerHome != HomePlayer && matchController.LastPlayerTouch != this) { // Caso o adversário no mínimo possível a bola é...
						// The opponent checked here is the one closest to the ball, refreshed
						// every 0.1 seconds, so it can be slightly stale.
						if ((matchController.BallTransform.position - closestPlayerFromBallOpponent.transform.position).magnitude <= 5f) { // ... Caso ela esteja a 5 metros é feito a ação de tacklar.
							PerformTackle ();
						}
					}
					// Abaixo são tomadas decisões com as seguintes regras:
					// Caso o mais próximo dela do time seja você, aproxime na direção dela.
					// Caso a bola esteja livre seu direcionamento em relação a ela é diferente.
					// Caso a bola esteja próxima em 3 metros da bola e você foi o último que tocou nela.
					// Caso você esteja longe mas o mais próximo do grupo do time e a bola não esteja sendo jogada para fora, seu redirecionamento é por meio de outras lógicas.
					if (ballDistance.magnitude < 3.0f && matchController.LastPlayerTouch == this && !matchController.IsBallExit && !matchController.IsGoalkeeperBall) { // Caso a bola esteja perto de você é você for o último que tocou nela e nem seja possível o goleiro pegar...
						// The player who last touched the ball chases it directly while it stays
						// within 3 units, which is what makes him carry it.
						currentDirection = ballDistance; // Aproxime diretamente na direção dela.
						if (matchController.IsDribbling && HomePlayer == matchController.IsPlayerHome) { // Caso você seja o jogador mandante e você esteja dribrando
							PlayerVelocityPercent += 0.3f; // Aumente a velocidade em 30%.
						}
					} else if (closestPlayerFromBallTeam == this && !matchController.IsBallExit && !matchController.IsGoalkeeperBall) { // Caso o jogador mais próximo da bola do time seja você, e a bola não tenha sido jogada para fora e o goleiro não esteja segurando-a...
						// The closest teammate heads for the delayed future point instead of the
						// ball, which gives a curved, slightly late approach.
						currentDirection = ballDistanceLag; // Aproxime puxando com a direção da bola no futuro e não da atual.
						if ((SelectedPlayer && matchController.IsDribbling && HomePlayer == matchController.IsPlayerHome) || (SelectedPlayer && matchController.PressureLevel > 0)) { // Caso o jogador estaja controlado..
							PlayerVelocityPercent += 0.3f; // ... e o time esteja dribrando, eleva a velocidade.
						}
					} else if (SelectedPlayer && !matchController.IsBallExit && !matchController.IsGoalkeeperBall) { // Caso o jogador esteja sendo controlado pelo gamepad e a bola não tenha sido jogada para fora..
						float HorizontalAxis = UltimateJoystick.GetHorizontalAxis("General"); // Capture o anárogico do esquerdo.
						float VerticalAxis = UltimateJoystick.GetVerticalAxis("General"); // Capture o anárogico do eixo vertical.
						currentDirection = new Vector3 (HorizontalAxis, 0, VerticalAxis); // Sua direção é normalizada como em magnitude 1 para ser calculada depois.
						currentDirection = currentDirection.normalized; // Normalizando a direção do joystick.
						currentDirection *= PlayerSpeed; // Dá velocidade do jogador na direção.
						if(matchController.PressureLevel > 0){
							// The lead here is velocity * |velocity| * 0.03, which grows with the
							// square of ball speed. A ball at 10 gives a lead of 3 units and one
							// at 20 gives 12. Within 5 units the player heads straight at the ball
							// instead.
							Vector3 puxar = matchController.BallTransform.position + (ballRigidBody.velocity * (ballRigidBody.velocity.magnitude * 0.03f));
							if(ballDistance.magnitude > 5f){
								currentDirection = puxar - transform.position;
							}else{
								currentDirection = ballDistance;
							}
						}
						if ((matchController.IsDribbling && HomePlayer == matchController.IsPlayerHome) || matchController.PressureLevel > 0) { // Caso o jogador esteja controlado e o time tenha a bola e dribrando, dar velocidade.
							PlayerVelocityPercent += 0.3f;
						}
					} else if (closestPlayerFromBallTeam == this && !matchController.IsBallExit && !matchController.IsGoalkeeperBall && matchController.PressureLevel > 0 && HomePlayer != matchController.IsHomeBall){ // Caso o jogador seja também o mais próximo do time, a bola não tenha sido jogada para fora e o goleiro não esteja pegando a bola e o jogador esteja recebendo pressão do time adversário..
						// This uses the same quadratic lead as the controlled player's pressing: a
						// ball moving at 10 is aimed 3 units ahead. It is only used beyond 5
						// units.
						Vector3 puxar = matchController.BallTransform.position + (matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity * (matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity.magnitude * 0.03f));
							if(ballDistance.magnitude > 5f){
								currentDirection = puxar - transform.position;
							}else{
								currentDirection = ballDistance;
							}
					} else if (matchController.SecondClosestPlayerFromBall (HomePlayer) == this && !matchController.IsBallExit && !matchController.IsGoalkeeperBall && matchController.PressureLevel == 2 && HomePlayer != matchController.IsHomeBall){ // Caso a bola esteja recebendo pressão dupla de outro time.
						// This is the second presser, used only at PressureLevel 2 and only for
						// the team without possession. It uses the same lead and the same 5 unit
						// switch.
						Vector3 puxar = matchController.BallTransform.position + (matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity * (matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity.magnitude * 0.03f));
							if(ballDistance.magnitude > 5f){
								currentDirection = puxar - transform.position;
							}else{
								currentDirection = ballDistance;
							}
					} else if(matchController.IsHomeBall){ // Caso seja o time mandante que tem a bola agora...
						if (HomePlayer) { // Caso o jogador seja o mandante..
							if(matchController.IsBallExit && !matchController.IsCorner){ // Caso tenha a bola fora mas não seja um escanteio
								if(matchController.BallTransform.position.x < 0){ // Caso a bola esteja na defesa
									// Off-ball players go to their attack or defence spot and lean
									// 20 percent of the way toward the ball. The x sign decides
									// which half is defence, mirrored for the away team below.
									currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // Posicione corretamente
									PlayerVelocityPercent = GoToDefenseSpeed;
								}else{ // Caso esteja na ofensa..
									currentDirection = AttackPosition.position - transform.position + ballDistance * 0.2f; // Posicione corretamente
									PlayerVelocityPercent = GoToAttackSpeed;
								}
							}else if(matchController.IsGoalkeeperBall){ // Caso o goleiro deles esteja segurando a bola..
								// No speed override is set here, so the turn-based
								// PlayerVelocityPercent from above still applies.
								currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // posicione corretamente
							}else{ // Caso contrário...
								currentDirection = AttackPosition.position - transform.position + ballDistance * 0.2f; // Normalmente posicionado no ataque usando o ataque dele como referência.
								PlayerVelocityPercent = GoToAttackSpeed;
							}
						}else{ // Caso o jogador seja do time visitante...
							currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // ... Posicione corretamente...
							PlayerVelocityPercent = GoToDefenseSpeed; // ... E acelere a velocidade como se tivesse que recuperar a bola.
						}
					}else if(!matchController.IsHomeBall){ // Caso seja o time visitante que tem a bola ...
						if (HomePlayer) { // Caso o jogador seja do time mandante...
							currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // Posicione na defesa...
							PlayerVelocityPercent = GoToDefenseSpeed; // ... Acelere a velocidade.
						}else{ // Caso contrário o jogador seja o visitante..
							if(matchController.IsBallExit && !matchController.IsCorner){ // Caso a bola esteja fora e não seja um escanteio..
								if(matchController.BallTransform.position.x > 0){ // Caso a bola esteja na defesa do jogador
									currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // Posicione corretamente e acelere...
									PlayerVelocityPercent = GoToDefenseSpeed;
								}else{ // ... caso contrário, a bola esteja na ofensa...
									currentDirection = AttackPosition.position - transform.position + ballDistance * 0.2f; // Posicione normalmente usando a ofensa dele como referência.
									PlayerVelocityPercent = GoToAttackSpeed;
								}
							}else if(matchController.IsGoalkeeperBall){ // Caso o goleiro deles esteja segurando a bola..
								currentDirection = DefensePosition.position - transform.position + ballDistance * 0.2f; // posicione corretamente
							}else{ // Caso contrário...
								currentDirection = AttackPosition.position - transform.position + ballDistance * 0.2f; // Normalmente posicionado no ataque usando o ataque dele como referência.
								PlayerVelocityPercent = GoToAttackSpeed;
							}
						}
					}

					// The keeper leaves his spot to rush any ball within 8 units while the other
					// team has it. This is checked last, so it overrides the positioning above.
					if(IsGoalkeeper && ballDistance.magnitude < 8f && !matchController.IsBallExit && !matchController.IsGoalkeeperBall && HomePlayer != matchController.IsHomeBall){ // Caso seja o goleiro, não tenha sido jogada para fora a bola, o seu goleiro não esteja segurando a bola e a bola esteja próxima a 8 metros...
						currentDirection = ballDistance; // ... Vai diretamente na direção da bola.
					}

					// Vectors of length 1 or less keep their raw size and skip
					// PlayerVelocityPercent, so a player closing on a target slows down. For
					// example, a target 0.5 units away gives 0.5 units per second, which avoids
					// overshooting and jitter around the spot.
					if (currentDirection.magnitude > 1) { // Caso a direção principal seja maior que 1, normalize-a.
						currentDirection = currentDirection.normalized;
						currentDirection *= PlayerSpeed * PlayerVelocityPercent; // -> Percentual de velocidade pode ser afetada em alguns casos acima.
					}

					// CollidingDirection is added after scaling, so a push-apart of length 1 moves
					// the player 1 unit per second regardless of PlayerSpeed.
					currentDirection = new Vector3 (currentDirection.x, 0, currentDirection.z) + CollidingDirection; // Zera o eixo Y e soma a direção da colisão.
					transform.Translate(currentDirection * Time.deltaTime); // Movimenta-se no espaço.
				}
			}
		}
	}

	IEnumerator VarTimerUpdate25(){ // Alguns updates precisão de um timer apenas ser chamados diferente do FixedUpdate.
		DistanceFromGoal = ((HomePlayer ? matchController.AwayGoalTransform [0].position : matchController.HomeGoalTransform [0].position) - transform.position).magnitude; // A distância do gol adversário.
		DistanceFromDefenseGoal = ((HomePlayer ? matchController.HomeGoalTransform [0].position : matchController.AwayGoalTransform [0].position) - transform.position).magnitude; // A distância do próprio gol.
		ClosestOpponent = (HomePlayer ? matchController.AwayTeamPlayers : matchController.HomeTeamPlayers).Min (opponent => (opponent.transform.position - transform.position).magnitude); // A distância do adversário mais próximo.
		yield return new WaitForSeconds(0.25f);
		StartCoroutine("VarTimerUpdate25");
	}

	IEnumerator VarTimerUpdate10() {
		// Positions and ball vectors are cached every 0.1 seconds, not every frame, so Update
		// steers on data up to 0.1 seconds old. Closest-player lookups stay at ten per second per
		// player.
		if (matchController.PlayingMatch || matchController.IsPenaltyShooting) { // Caso a partida esteja rolando...
			// Height is pinned to 1.1; Update repeats this, so vertical drift from collisions
			// never builds up.
			transform.position = new Vector3(transform.position.x, 1.1f, transform.position.z);
			ballDistance = matchController.BallTransform.position - transform.position; // Distância do jogador para a bola.
			BallDirection = matchController.BallTransform.position - transform.position; // Direção para a qual o jogador deve encarar.
			BallDirection = new Vector3 (BallDirection.x, 0, BallDirection.z); // Subtraíndo o eixo Y.
			ballDistanceLag = BallFuturePosition - transform.position; // Distância da bola, no futuro para atraso do acompanhamento redondo do player de longe.
			closestPlayerFromBallTeam = matchController.ClosestPlayerFromBall(HomePlayer, true); // Se ele for o jogador mais próximo dela para poder chutar caso o time tenha a bola.
			closestPlayerFromBallOpponent = matchController.ClosestPlayerFromBall(!HomePlayer, true); // Se ele for o jogador mais próximo dela do adversário para poder realizar o tackle, caso a bola esteja próxima dele.
		}else{ // Caso não esteja rolando a partida...
			// Outside play the look target is the pitch centre at player height, and ballDistance
			// keeps its last value.
			BallDirection = (new Vector3(0,1.1f,0)) - transform.position; // Apenas direciona o olhar para o meio do campo.
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine("VarTimerUpdate10");
	}

	/// <summary>
	/// ResetPlayer only restores position, falls, celebration and animation; flags such as Tackling
	/// or pending actions keep their values.
	/// </summary>
	public void ResetPlayer(){  // O reset acontece em final e início de partida, bem como finalização e inicialização do tutorial.
		transform.position = InitialPosition.position; // Reposiciona nas posições determinadas.
		Tackled = false; // Seta que ele não está sendo derrubado no momento.
		IsCelebrating = false; // Seta que ele não está comemorando.
		playerAnimator.SetTrigger ("idle"); // Reseta a animação para animação de idle (parado).
	}

	/// <summary>
	/// Refreshing only every 0.25 seconds makes far players follow the ball with a lag; this reads
	/// as a deliberate imprecision rather than a defect.
	/// </summary>
	IEnumerator UpdateBallLagPosition(){ // Algumas variáveis precisão de Dealy para atrasar sua captura e causar imprecisão.
		yield return new WaitForSeconds (0.25f); // Espera 0.25 segundos.
		Vector3 ballDistance = matchController.BallTransform.position - transform.position; // A distância da bola.
		// The lead is the ball velocity times distance / 25, so far players aim further ahead. For
		// example, at 10 units from a ball moving at 20, the aim point is 8 units ahead of the
		// ball.
		BallFuturePosition = matchController.BallTransform.position + ((matchController.BallTransform.gameObject.GetComponent<Rigidbody> ().velocity) * ballDistance.magnitude) / 25; // A posição futura estimada da bola, proporcional à distância.
		StartCoroutine (UpdateBallLagPosition()); // Reinicie a corotina principal.
	}

	void OnTriggerEnter (Collider collider) { // É revocado no momento da contato do trigger dos componentes colidores dos jogadores e da bola.
		if (!Tackled && !matchController.IsBallExit) { // Caso este jogador não tenha sido derrubado e a bola não tenha sido dada para fora.
			if ((collider.gameObject.layer == 9) || (collider.gameObject.layer == 8)) { // Caso ele tenha colidido com outro jogador das suas equipes adversária ou mandante.
				CollidingDirection = (transform.position - collider.transform.position).normalized; // A Direção da colisão é igual a de quem tiver colidido com o outro.

				// The coroutine is stopped and started by name so each new contact restarts the
				// 0.5 second timer; a timer started by reference, as for the other player, is not
				// stopped this way.
				StopCoroutine ("CollidingCoroutine"); // Para a corotina de colisão.
				StartCoroutine ("CollidingCoroutine"); // Recomeça a corotina de 0.5 segundo.

				// Both players are pushed apart in opposite directions. This assumes anything on
				// layers 8 and 9 carries a PlayerController.
				collider.gameObject.GetComponent<PlayerController>().CollidingDirection = (collider.transform.position - transform.position).normalized; // Ação rebate ao contrário a direção de colisão.
				StartCoroutine (collider.gameObject.GetComponent<PlayerController>().CollidingCoroutine()); // Recomeça a corotina do jogador.
			}
			if (collider == ballCollider) { // Pode realmente colidir a bola..
				// Entering the trigger kicks at once and restarts the count, so the first contact
				// is never delayed.
				BallInPlayerCount = 0; // Reseta a contagem.
				BallCollide (collider); // Colide com a bola.
			}
		}
	}

	void OnTriggerStay (Collider collider) { // É revocado enquanto os colidores forem triggers e forem disparados pelo FixedStep.
		if (!Tackled && !matchController.IsBallExit) { // Caso este jogador não tenha sido derrubado e a bola não tenha sido dada para fora.
			if ((collider.gameObject.layer == 9) || (collider.gameObject.layer == 8)) { // Caso ele tenha colidido com outro jogador das suas equipes adversária ou mandante.
				CollidingDirection = (transform.position - collider.transform.position).normalized; // A Direção da colisão é igual a de quem tiver colidido com o outro.
				StopCoroutine ("CollidingCoroutine"); // Para a corotina de colisão.
				StartCoroutine ("CollidingCoroutine"); // Recomeça a corotina de 0.5 segundo.
				collider.gameObject.GetComponent<PlayerController>().CollidingDirection = (collider.transform.position - transform.position).normalized; // Ação rebate ao contrário a direção de colisão.
				StartCoroutine (collider.gameObject.GetComponent<PlayerController>().CollidingCoroutine()); // Recomeça a corotina do jogador.
			}
			if (collider == ballCollider) { // Pode realmente colidir a bola.
				BallInPlayerCount += 1; // O número de vezes que foi detectado o trigger aumenta 1 unidade.
				// While the ball rests inside the trigger, it is only kicked on every 15th physics
				// step, so a player standing on the ball nudges it in pulses instead of every
				// step.
				if (BallInPlayerCount >= 15) { // Só realmente faz o comportamento da bola acontecer a cada 15x em estada de colidentidade.
					BallInPlayerCount = 0; // Reseta o contador para não fazer o efeito de jitter (treminho para quem basicamente não mexe).
					BallCollide (collider); // Trigger de colisão da bola.
				}
			}
		}
	}

	void BallCollide (Collider collider) { // Quando o jogador realmente colide com a bola.
		Rigidbody ballRigidBody = collider.attachedRigidbody; // Propriedades do RIgidBody da Bola.
		Vector3 KickDirection = (collider.transform.position - transform.position).normalized; // A direção da colisão é do jogador dispersador da bola com o impacto dela na direção do jogador.
		float BallSpeed = ballRigidBody.velocity.magnitude; // Velocidade atual da bola.
		string animationname = playerAnimator.GetCurrentAnimatorClipInfo (0) [0].clip.name; // Nome da animação atual.

		BallInPlayerCount = 0; // Reinicia o número de vezes que fora detectado o trigger.

		PlayerController currentPlayerSimulation = matchController.FreestPlayerFromOpponents (HomePlayer, this, false); // O jogador mais livre de oponentes para um passe curto.
		PlayerController currentPlayerSimulationLong = matchController.FreestPlayerFromOpponents (HomePlayer, this, true); // O jogador mais livre de oponentes para um passe longo.

		if (IsGoalkeeper && !matchController.IsBallExit && !matchController.IsGoalScored) { // Caso este player seja um goleiro e a bola não tenha saído do campo e nem tenha sido marcado o gol...
			if (PassOnFirstTouch) { // Goleiros só passam no primeiro toque caso ele receba o pendente de passe no primeiro toque antes do primeiro passe dele.
				// Player 5 is the keeper's first-touch pass target, so each team array needs at
				// least 6 entries.
				KickDirection = (HomePlayer ? matchController.HomeTeamPlayers[5].transform.position - transform.position : matchController.AwayTeamPlayers[5].transform.position - transform.position); // Volante central do time mandante ou visitante.
				float forceFactor = KickDirection.magnitude / 60f; // Fator de força do passe baseado na distância do jogador.
				KickDirection = KickDirection.normalized; // Normalizando para que todo passe seja relativo, sem possíveis erros em distancias 2D
				KickDirection.y = 0.3f; // Impulsão em Y para elevar o passe.
				// The speed is 30 * (d / 60) + 30, so a teammate 60 units away gives 60 and one 30
				// units away gives 45. The direction was normalized before y = 0.3 was set, so the
				// vector's length is about 1.04 and the result is slightly above these figures.
				ballRigidBody.velocity = KickDirection * (30 * forceFactor + 30); // Velocidade proporcional à distância ao passe.

				playerAnimator.transform.rotation = Quaternion.LookRotation(KickDirection); // Para onde olhar agora que a bola saiu do gol do goleiro...
				playerAnimator.SetTrigger("pass"); // Ativar a animação de passe.
				gameController.AudioSources[4].Play(); // Reproduz o audio de passe.
				PassOnFirstTouch = false; // Dar o status de passe no toque para falso para não ocorrer de novo depois.
				BallTouches = 0; // Reiniciar os toques.

			} else if (!matchController.IsGoalkeeperBall && !IsGoalkeeperJumping) { // Caso o goleiro não esteja pulando e nem segure a bola no status atual.
				// Below 30 the keeper catches the ball. At 30 or more he parries it: the
				// horizontal speed is reversed and cut to a third, the vertical speed is doubled,
				// and the whole is scaled by 0.75.
				if (BallSpeed < 30) { // Caso a bola tenha velocidade menor que 30 ele para a bola nas mãos.
					matchController.IsGoalkeeperBall = true; // O Goleiro está segurando a bola no status na simulação.
					StopCoroutine ("GoalkeeperDefendCoroutine"); // Para a simulação dele segurando a bola.
					StartCoroutine ("GoalkeeperDefendCoroutine");  // Reinicia a simulação dele segurando a bola.
				} else if (BallSpeed >= 30) { // Caso a bola tenha velocidade maior ou igual a 30, o goleiro se joga para defender.
					IsGoalkeeperJumping = true;  // O Goleiro está pulando.
					StartCoroutine ("GoalkeeperFlattenCoroutine"); // Tempo de contagem da duração do pulo.
					// A flatten animation is only triggered if no side or upward dive is already
					// playing, so two dive animations never stack.
					if (!IsGoalkeeperSideJumping && !IsGoalkeeperUpJumping) { // Caso ele já colidiu com a bola com impacto lateral ou para cima executando o animator, evita-se de repetir.
						playerAnimator.SetTrigger ("goalkeeper-flatten"); // Se joga caso não tenha sido um pulo.
						playerAnimator.ResetTrigger ("run"); // Reseta a animação de corrida para não dar conflito com pulo e corrida ao mesmo tempo.
					}
					KickDirection = new Vector3 (-ballRigidBody.velocity.x / 3, (ballRigidBody.velocity.y) * 2.0f, ballRigidBody.velocity.z / 3); // Diminui a velocidade da bola e joga-a para cima.
					ballRigidBody.velocity = KickDirection * 0.75f;
				}
			}
			// Any touch by a keeper passes possession to the other team. LastPlayerTouch is set to
			// the keeper's own player 2, presumably so the pressing and dribbling rules keyed to
			// LastPlayerTouch treat the ball as the keeper's side. Arrays need at least 3 players.
			matchController.IsHomeBall = !HomePlayer; // A posse é atribuída ao outro time.
			if (HomePlayer) { // Caso ele seja o goleiro mandante.
				matchController.LastPlayerTouch = matchController.HomeTeamPlayers [2]; // O último toque é atribuído a um jogador do time mandante.
			} else { // Caso ele seja o goleiro visitante.
				matchController.LastPlayerTouch = matchController.AwayTeamPlayers [2]; // O último toque é atribuído a um jogador do time visitante.
			}
			matchController.UpdateTextCommandButtons(); 
		} else if (IsShootingPenalty) {
			IsShootingPenalty = false;
			if(matchController.IsPlayerHome == HomePlayer){ // Caso o jogador seja do time do usuário.
				KickDirection = matchController.HomeGoalTransform[matchController.PenaltyPlayerTargetID].position - transform.position; // Chuta para o ponto que o usuário mirou.
			}else{ // Caso o jogador seja da CPU.
				// Both sides aim at HomeGoalTransform, so every penalty is taken at the same goal,
				// with the target chosen by the user or by the CPU.
				KickDirection = matchController.HomeGoalTransform[matchController.PenaltyCPUTargetID].position - transform.position; // Chuta para o ponto que a CPU mirou.
			}
			KickDirection = KickDirection.normalized; // Normalizando para que todo passe seja relativo, sem possíveis erros em distancias 2D
			KickDirection.y = 0.1f; // Impulsão em Y necessária.
			ballRigidBody.velocity = KickDirection * 40; // Velocidade forte do pênalti.
			playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira o modelo na direção do chute.
			playerAnimator.ResetTrigger ("idle"); // Tirar a animação de idle (parado).
			playerAnimator.ResetTrigger("run"); // Tirar a animação de corrida.
			playerAnimator.SetTrigger("shoot"); // Chutar.
			gameController.AudioSources[4].Play(); // Audio de chute.
		} else if (BallSpeed < 50 && matchController.LastPlayerTouch.HomePlayer == HomePlayer && animationname != "Chute" && animationname != "Passe" || BallSpeed < 30 && animationname != "Chute" && animationname != "Passe") { // Caso a bola esteja lenta o bastante para ser dominada (menos de 50 se o último toque foi do mesmo time, menos de 30 caso contrário) e o jogador não esteja chutando ou passando.
			// Em suma ou pega a bola no ar ou para a bola quicando caso o player não esteja na animação de chute ou passe.
			if (matchController.LastPlayerTouch.HomePlayer != HomePlayer) { // Caso o último jogador a tocar na bola for de um time diferente
				// Winning the ball from an opponent within 5 units knocks him down for 1 second.
				if ((matchController.LastPlayerTouch.transform.position - transform.position).magnitude < 5f) { // Caso ele seja a menos de 5 metros ou menos dele...
					StartCoroutine (matchController.LastPlayerTouch.TackledCoroutine ()); // Derruba o último jogador que tocou na bola.
				}
			}
			if (HomePlayer == matchController.IsPlayerHome) { // Caso o jogador seja do time do usuário.

				float HorizontalAxis = UltimateJoystick.GetHorizontalAxis("General"); // Captura os valores do joystick.
				float VerticalAxis = UltimateJoystick.GetVerticalAxis("General");
				Vector3 direction = new Vector3 (HorizontalAxis, 0, VerticalAxis); // Capturando a direção principal do joystick.
				direction = direction.normalized; // Normalizando a direção para que seja relativa.

				if(PassOnFirstTouch){ // Caso o tenha de passar no primeiro toque.
					
					playerAnimator.SetTrigger ("pass"); // Passando
					// The user's first-touch pass always goes to player 1 of the team.
					KickDirection = (HomePlayer ? matchController.HomeTeamPlayers [1].transform.position - transform.position : matchController.AwayTeamPlayers [1].transform.position - transform.position); // Volante do Mandante ou Visitante, depende de quem seja o time do jogador controlado.
					KickDirection = KickDirection.normalized; // Normalizar a direção para que ela seja constante independente da dimensão.
					KickDirection.y = 0.2f; // Eleva o passe.
					// Pass speed is d + (30 - 15d/30), which is 30 + d/2 for a direction of length
					// d. Here the direction is normalized before y is set, so d is about 1.02 and
					// the ball always leaves at about 30.5 whatever the distance to the teammate.
					ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Envia a bola na direção do volante.
					gameController.AudioSources [4].Play (); // Audio do chute.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do passe.
					PassOnFirstTouch = false; // Retira o passe obrigatório no primeiro toque.
					BallTouches = 0; // Reseta os toques.

				}else if (matchController.IsShootPending) { // Caso o chute esteja pendendo (comando de chute recebido com pressionamento do botão de passe ou chute na hora da captura), execute o chute.
					
					playerAnimator.SetTrigger ("shoot"); // troca de animação do jogador para chute.
					// With the shot pending, the target is the goal point best matching the
					// joystick. A neutral stick passes a zero direction to MinorAngleGoalTarget.
					KickDirection = matchController.MinorAngleGoalTarget (HomePlayer, direction, transform.position) - transform.position; // Toma a melhor trave baseado na direção do joystick e do time.
					KickDirection = KickDirection.normalized; // Normaliza a direção de chute.
					KickDirection.y = 0.23f; // Manda a bola para cima no angulo desejado.
					ballRigidBody.velocity = KickDirection * 50; // Manda a bola.
					gameController.AudioSources [4].Play (); // Toca o audio de chute.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na mesma direção do chute.
					matchController.IsShootPending = false; // Reseta o futuro possível chute pendente.

				} else if (matchController.IsPassPending) { // Mesma lógica para passe pendente.
					playerAnimator.SetTrigger ("pass");
					PlayerController MinorPlayerAngle = matchController.MinorAnglePlayer (HomePlayer, direction, transform.position); // Toma o melhor passe baseado na direção do joystick.
					// Fallback order: the player the stick points at, then the freest short
					// option, then the freest long option, then the raw stick direction, then
					// straight ahead. Each is tried only if the previous one resolved to this
					// player himself.
					if (MinorPlayerAngle != this) { // Caso o melhor jogador baseado na direção não seja você.
						KickDirection = MinorPlayerAngle.transform.position - transform.position; // A direção para lançar a bola para ele será a posição dele.
					}else if (currentPlayerSimulation != this){ // Caso contrário, o jogador mais livre para passe curto.
						KickDirection = currentPlayerSimulation.transform.position - transform.position; // A direção será a posição exata desse jogador.
					}else if(currentPlayerSimulationLong != this){ // Caso contrário, o jogador mais livre para passe longo.
						KickDirection = currentPlayerSimulationLong.transform.position - transform.position; // Mesma coisa, para o passe longo.
					}else if(direction != Vector3.zero){ // Caso o analógico esteja sendo apertado.
						KickDirection = direction; // Utilizar a direção do analógico diretamente.
					}else{
						KickDirection = (playerAnimator.transform.rotation * Vector3.forward); // Caso contrário, passa para a frente do jogador.
					}
					KickDirection.y = 0.2f; // Altura do lançamento de bola para o jogador.
					// The direction is not normalized here, so the speed grows with distance as 30
					// + d/2. For example, a teammate 20 units away gives 20 + 30 - 10 = 40, and
					// one 40 units away gives 50. The raw joystick or forward fallbacks have
					// length about 1 and so give about 30.5.
					ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Força do passe proporcional à distância.
					gameController.AudioSources [4].Play (); // Toca o som de passe.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na mesma direção do passe.
					matchController.IsPassPending = false; // Reseta o pendente de passe.
					matchController.LastPlayerPosse = this; // Registra o jogador que fez o passe.
					BallTouches = 0; // Reseta os toques.
					
				} else { // Caso não haja chute nem passe pendente, conduz a bola.
					// A neutral joystick sets the ball velocity to zero, stopping it at the
					// player's feet. Rotation is skipped because LookRotation needs a non-zero
					// direction.
					KickDirection = direction; // Conduz a bola na direção do analógico.
					if (matchController.IsDribbling && HomePlayer == matchController.IsPlayerHome) { // Caso esteja dribrando.
						ballRigidBody.velocity = KickDirection * 16; // Conduz a bola mais rápido.
					} else { // Caso o jogador não esteja dribrando, conduz mais devagar para controlar a bola.
						ballRigidBody.velocity = KickDirection * 12;
					}
					if (KickDirection != Vector3.zero) { // Caso a direção do analógico seja <> zero.
						playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do drible.
					}
				}
				matchController.IsHomeBall = HomePlayer; // A posse passa a ser do time do jogador.
				matchController.LastPlayerTouch = this; // Registra o jogador como o último a tocar na bola.
				matchController.UpdateSelectedPlayer (false); // Atualiza o jogador controlado.
				matchController.UpdateTextCommandButtons(); // Atribui e troca de botãozinhos de comando.
			} else { 
				// The CPU starts a shoulder tackle whenever its team is pressing, or when an
				// opponent is within 5 and the other team has the ball. Tackling also blocks the
				// automatic shots below.
				if ((matchController.PressureLevel > 0) || ((ClosestOpponent < 5) && matchController.IsHomeBall != HomePlayer)) { // Caso o jogador esteja recebendo pressão ou o adversário esteja perto dele e de posse...
					Tackling = true; // Fazer o choque de ombro no jogador para jogar ele no chão e tender a tomar a bola.
				}
				// The CPU base shot has inclination 0.13 to 0.18 and speed 45. The branches below
				// raise it for the user's team when their lead is under 2 goals after the first
				// shot, and widen it to 0.20 to 0.28 for a CPU team that is behind.
				float Inclination = Random.Range(0.13f, 0.18f); // Inclinação aleatória do chute.
				float Velocity = 45;
				float Pace = 12; 

				if(matchController.IsPlayerHome == HomePlayer){ // Caso o jogador seja do time do usuário..
					Pace = 12;
					if(HomePlayer){
						// The condition is score difference < 2 and FirstShootOK. Before any shot
						// has been registered, the user's team keeps the base inclination and
						// speed.
						if(gameController.HomeScore - gameController.AwayScore < 2 && matchController.FirstShootOK){
							Inclination = Random.Range(0.22f, 0.24f);
							Velocity = 50;
						}
					}else{
						if(gameController.AwayScore - gameController.HomeScore < 2 && matchController.FirstShootOK){
							Inclination = Random.Range(0.22f, 0.24f);
							Velocity = 50;
						}
					}
				}else{
					Pace = 15;
					if(HomePlayer){
						if(gameController.HomeScore - gameController.AwayScore < 0){
							Inclination = Random.Range(0.20f, 0.28f);
							Velocity = 45;
						}
					}else{
						if(gameController.AwayScore - gameController.HomeScore < 0){
							Inclination = Random.Range(0.20f, 0.28f);
							Velocity = 45;
						}
					}
				}

				// A long shot happens only after more than 2 touches, from beyond 75 units, with
				// an opponent within 5 and no dribble. It aims at goal targets 0 or 1, since
				// Random.Range with ints excludes the upper bound.
				if (BallTouches > 2 && DistanceFromGoal > 75 && ClosestOpponent < 5 && !matchController.IsDribbling) { //Caso seja longe...
					KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 2)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 2)].position - transform.position); // Tirar de longe para angular direito a bola.
					KickDirection = KickDirection.normalized; // Normalizando a direção.
					KickDirection.y = Inclination; // Altura aleatória do chute.
					ballRigidBody.velocity = KickDirection * Velocity; // Uma velocidade para a bola no chute de forma mais ligeira.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do chute.
					playerAnimator.ResetTrigger ("idle"); // Retira a animação de idle para a mesma não dar conflito.
					playerAnimator.ResetTrigger ("run"); // Retira a animação de corrida para a mesma não sobrepor um chute.
					playerAnimator.SetTrigger ("shoot"); // Ativa o chute.
					matchController.IsShootPending = false; // Desativa o chute no simulador e reseta.
					gameController.AudioSources [4].Play (); // Audio de chute do jogador.
					BallTouches = 0; // Reseta os toques.

				} else if (BallTouches > 2 && DistanceFromGoal < 35 && !PassOnFirstTouch && !Tackling && !matchController.IsDribbling) { // Caso o jogador esteja próximo do gol, ele tenha tocado a bola mais de 2 vezes...
					playerAnimator.SetTrigger ("shoot"); // O jogador irá chutar.
					// Random.Range(0, 6) picks goal targets 0 to 5, so the goal arrays must hold
					// at least 6 transforms.
					KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 6)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 6)].position - transform.position); // A direção do componente será a trave de gol do time oposto aleatória.
					KickDirection = KickDirection.normalized; // Normalizar esta direção do chute.
					KickDirection.y = Inclination; // Altura do chute.
					ballRigidBody.velocity = KickDirection * Velocity; // Velocidade do chute.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira para onde a bola foi chutada.
					matchController.IsShootPending = false; // Desativa o pendente de chute caso ele tenha sido ativado...
					gameController.AudioSources [4].Play (); // Toca o som de chute do jogador.
					BallTouches = 0; // Reseta os toques na bola.
					matchController.FirstShootOK = true; // Registra que já houve um chute.

				} else if ((DistanceFromGoal < 25 && !PassOnFirstTouch && !Tackling) && (matchController.IsPlayerHome == HomePlayer) || (DistanceFromGoal < 20 && !PassOnFirstTouch && !Tackling) && (matchController.IsPlayerHome != HomePlayer)) { // Caso o jogador esteja próximo do gol, sem nenhum pendente e não saendo no primeiro toque...
					playerAnimator.SetTrigger ("shoot"); // O jogador irá chutar.
					if (DistanceFromGoal < 12) { // Caso ele esteja a 12 metros do gol...
						// Close shots use only targets 0 and 1; from further out the shot spreads
						// over all six.
						KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 2)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 2)].position - transform.position); // ...Mirar nas duas traves.
						KickDirection = KickDirection.normalized; // Normalizando...
						KickDirection.y = Inclination; // Altura do chute
					}else{ // Caso ele esteja distante entre..
						KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 6)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 6)].position - transform.position); // Mirar nas seis traves.
						KickDirection = KickDirection.normalized; // Normalizando...
						KickDirection.y = Inclination; // Altura do chute.
					}
					ballRigidBody.velocity = KickDirection * Velocity; // Lança a bola na velocidade desejada.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do chute.
					matchController.IsShootPending = false; // Reseta o chute pendente.
					gameController.AudioSources [4].Play (); // Toca o audio do chute.
					BallTouches = 0; // Reseta o número de toques.
					matchController.FirstShootOK = true; // Registra que já houve um chute.

				} else if (matchController.IsShootPending && (HomePlayer == matchController.IsPlayerHome) && !Tackling) { // Caso tenha pendente de chute e não esteja tackling.

					playerAnimator.SetTrigger ("shoot"); // Chutando...
					if (DistanceFromGoal < 25) { // Caso esteja a menos de 25 metros do gol oposto...
						KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 2)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 2)].position - transform.position); // .. Mirar em duas delas.
						KickDirection = KickDirection.normalized; // Normalizando...
						KickDirection.y = Inclination; // Altura do chute.
					}else{ // Caso esteja longe..
						KickDirection = (HomePlayer ? matchController.AwayGoalTransform [Random.Range (0, 6)].position - transform.position : matchController.HomeGoalTransform [Random.Range (0, 6)].position - transform.position); // Mirar em seis delas.
						KickDirection = KickDirection.normalized; // Normalizando...
						KickDirection.y = Inclination; // Altura do chute.
					}

					ballRigidBody.velocity = KickDirection * Velocity; // Ativa a lógica da bola com a direção do chute e a velocidade.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira para o chute.
					matchController.IsShootPending = false; // Reseta o chute pendente.
					gameController.AudioSources [4].Play (); // Audio de chute dado.
					BallTouches = 0; // Reseta os toques na bola..
					matchController.FirstShootOK = true; // Registra que já houve um chute.

				} else if (PassOnFirstTouch) { // Caso o passe seja no toques.

					playerAnimator.SetTrigger ("pass"); // Animação de passe.
					// Random.Range(5, 8) picks players 5, 6 or 7, so each team array must hold at
					// least 8 players.
					KickDirection = (HomePlayer ? matchController.HomeTeamPlayers [Random.Range (5, 8)].transform.position - transform.position : matchController.AwayTeamPlayers [Random.Range (5, 8)].transform.position - transform.position); // Passa para um jogador aleatório entre os índices 5 e 7 do time.
					KickDirection.y = 0.2f;  // Elíptico de forma suave.
					// The same 30 + d/2 pass speed applies here. Because y is overwritten with 0.2
					// first, d is the flat distance with that small height added.
					ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Força do passe proporcional à distância.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do passe.
					gameController.AudioSources [4].Play (); // Audio de passe.
					PassOnFirstTouch = false; // Passe no primeiro toque dado.
					BallTouches = 0; // Reseta os toques.
					matchController.LastPlayerPosse = this; // Atribui o jogador que realizou o último dos toques.

				} else if (BallTouches > 1 && (currentPlayerSimulation != this) && matchController.LastPlayerPosse != currentPlayerSimulation && !matchController.IsDribbling) { // Caso já tenha tocado na bola mais de uma vez e haja um jogador livre que não fez o último passe.

					playerAnimator.SetTrigger ("pass"); // Ativa a animação de passe.
					// The receiver is led by a fixed 0.5 units along his direction of travel,
					// whatever his speed.
					Vector3 puxarbola = currentPlayerSimulation.transform.position + (currentPlayerSimulation.PlayerVelocity.normalized * 0.5f); // Pega a posição dele do presente predizendo tambem o futuro adicionando 0.5 da velocidade normalizado.
					KickDirection = puxarbola - transform.position; // Analisa no passe o esperado.
					KickDirection.y = 0.2f; // Leve elíptica no passe.
					ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Força do passe proporcional à distância.
					playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira em direção ao passe.
					gameController.AudioSources [4].Play (); // Reproduz o audio de passe.
					BallTouches = 0; // Reseta os toques.
					matchController.LastPlayerPosse = this; // Registra o jogador que fez o passe.

				} else { // Caso contrário...

					// A pending pass belongs to the user's team, so a CPU opponent never makes it
					// here and leaves it pending. Without it, more than 3 touches are
					// required.
					if(matchController.IsPassPending && (HomePlayer == matchController.IsPlayerHome) && !matchController.IsDribbling && (currentPlayerSimulation != this || currentPlayerSimulationLong != this)){ // Caso haja passe pendente do time do usuário, não esteja dribrando e exista um jogador livre para passe curto ou longo.
						playerAnimator.SetTrigger ("pass"); // Animação de passe ativa.
						if(currentPlayerSimulation != this){ // Caso exista o jogador livre para passe curto...
							Vector3 puxarbola = currentPlayerSimulation.transform.position + (currentPlayerSimulation.PlayerVelocity.normalized * 0.5f); // Posição dele prevendo o movimento.
							KickDirection = puxarbola - transform.position; // Cujo a direção é esta.
						}else if(currentPlayerSimulationLong != this){ // Caso contrário, o jogador livre para passe longo...
							Vector3 puxarbola = currentPlayerSimulationLong.transform.position + (currentPlayerSimulationLong.PlayerVelocity.normalized * 0.5f); // Posição dele prevendo o movimento.
							KickDirection = puxarbola - transform.position; // A direção do passe.
						}
						KickDirection.y = 0.2f; // Leve variação de Y para ficar mais elíptico.
						ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Força do passe proporcional à distância.
						playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do passe.
						gameController.AudioSources [4].Play (); // Toca o audio de passe.
						BallTouches = 0; // Reseta os toques.
						matchController.LastPlayerPosse = this; // Registra o jogador que fez o passe.
					}else if(BallTouches > 3 && !matchController.IsDribbling && (currentPlayerSimulation != this || currentPlayerSimulationLong != this)){ // Caso tenha dado mais de 3 toques e exista um jogador livre.
						playerAnimator.SetTrigger ("pass"); // Ativa o passe.
						if(currentPlayerSimulation != this){ // Caso exista o jogador livre para passe curto..
							Vector3 puxarbola = currentPlayerSimulation.transform.position + (currentPlayerSimulation.PlayerVelocity.normalized * 0.5f); // Método curto de passe previsto em direções...
							KickDirection = puxarbola - transform.position; // Direção do passe.
						}else{ // Caso contrário, o passe longo..
							Vector3 puxarbola = currentPlayerSimulationLong.transform.position + (currentPlayerSimulationLong.PlayerVelocity.normalized * 0.5f); // Posição dele prevendo o movimento.
							KickDirection = puxarbola - transform.position; // Direção do passe longo.
						}
						KickDirection.y = 0.2f; // Leve elíptica.
						ballRigidBody.velocity = KickDirection.normalized * (KickDirection.magnitude + (30f - ((15 * KickDirection.magnitude) / 30f))); // Força do passe proporcional à distância.
						playerAnimator.transform.rotation = Quaternion.LookRotation (KickDirection); // Gira na direção do passe.
						gameController.AudioSources [4].Play (); // Toca o som de passe.
						BallTouches = 0; // Reseta os toques.
						matchController.LastPlayerPosse = this; // Atribui que houve um passe.
					} else { // Caso contrário, dribla.
					
						// This runs only on the dribbling path: an active tackle brings down the
						// previous opposing toucher if he is within 5 units.
						if (Tackling && matchController.LastPlayerTouch.HomePlayer != HomePlayer) { // Caso esteja tackling e o último jogador a tocar na bola de um time diferente.
							if ((matchController.LastPlayerTouch.transform.position - transform.position).magnitude < 5f) { // Derruba ele caso esteja a menos de 5 metros.
								StartCoroutine (matchController.LastPlayerTouch.TackledCoroutine ());
							}
						}
						// Index 0 of the goal targets is the reference for dribbling; the shots
						// below pick randomly among the targets instead.
						KickDirection = (HomePlayer ? matchController.AwayGoalTransform [0].position - transform.position : matchController.HomeGoalTransform [0].position - transform.position); // Direção ao gol adversário.
						KickDirection = KickDirection.normalized; // Normaliza a direção.
						List<int> angulos = new List<int>();
						    angulos.Add(0);
						    angulos.Add(-15);
						    angulos.Add(15);
						    angulos.Add(-30);
						    angulos.Add(30);
						    angulos.Add(-45);
						    angulos.Add(45);
						    angulos.Add(60);
						    angulos.Add(-60);
						    angulos.Add(75);
						    angulos.Add(-75);
						    angulos.Add(90);
						    angulos.Add(-90);
						    angulos.Add(105);
						    angulos.Add(-105);
						    angulos.Add(120);
						    angulos.Add(-120);
						List<float> angulos_distancias = new List<float>();
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						    angulos_distancias.Add(0);
						// The angle list is ordered from straight ahead outward, so limiting
						// NumFores narrows the fan. 5 covers up to ±30 degrees, 7 up to ±45, 9
						// adds ±60, and all 17 reach ±120.
						int NumFores = angulos.Count; // Número de ângulos testados.
						if (DistanceFromGoal > 60) { // Longe do gol, testa menos ângulos.
							NumFores = 7;
						} else if (matchController.IsDribbling) { // Caso ele esteja dribrando..

							Pace = 16; // Conduz a bola mais rápido.

							if (DistanceFromGoal < 40) { // Caso a distância do gol seja bem próximo...
								NumFores = 5;
							} else {
								NumFores = 7;
							}
						} else if (DistanceFromGoal < 35) { // Perto do gol.
							NumFores = 9;
						}
						// Each candidate angle is scored by the nearest opponent to a point 0.15
						// units ahead in that direction. Opponents are projected 2 seconds forward
						// along their Rigidbody velocity. A score starts at 100, so with no
						// opponents nearby the score stays 100.
						for (int Fore = 0; Fore < NumFores; Fore++) { // Para cada ângulo...
							Vector3 angulated = transform.position + Quaternion.Euler(0, angulos[Fore], 0) * KickDirection * 0.15f; // A posição à frente do jogador girada pelo ângulo.
							float distance = 100; // A menor distância dos oponentes nesse ângulo.
							// The angle used on the previous dribble is never scored here, and
							// neither is any point outside x ±60, z ±45. Those entries stay 0 and
							// lose to any scored angle, which keeps the dribble changing direction
							// and on the pitch.
							if (LastDribbleIndex != Fore) { // Ignora o ângulo do último drible.
								if (angulated.x >= -60 && angulated.x <= 60 && angulated.z >= -45 && angulated.z <= 45) { // Caso a posição esteja dentro do campo.
									if (HomePlayer) { // Caso ele seja do time mandante, compara com os visitantes...
										for (int y = 0; y < matchController.AwayTeamPlayers.Length; y++) {
											Vector3 distFromOpp = angulated - (matchController.AwayTeamPlayers [y].transform.position + matchController.AwayTeamPlayers [y].GetComponent<Rigidbody> ().velocity * 2f); // A distância até a posição prevista do oponente.
											if (distFromOpp.magnitude < distance) { // Guarda a menor distância.
												distance = distFromOpp.magnitude;
											}
										}
									} else { // Caso seja do time visitante, compara com os mandantes.
										for (int y = 0; y < matchController.HomeTeamPlayers.Length; y++) {
											Vector3 distFromOpp = angulated - (matchController.HomeTeamPlayers [y].transform.position + matchController.HomeTeamPlayers [y].GetComponent<Rigidbody> ().velocity * 2f);
											if (distFromOpp.magnitude < distance) {
												distance = distFromOpp.magnitude;
											}
										}
									}
									angulos_distancias[Fore] = (distance);
								}
							}
						}
						// IndexOf returns the first maximum, so on ties the straighter angle
						// earlier in the list wins. If every tested angle stays 0, index 0, which
						// is straight at goal, is chosen.
						int maiorDistanciaLivre = angulos_distancias.IndexOf (angulos_distancias.Max ()); // O ângulo mais livre de oponentes.
						LastDribbleIndex = maiorDistanciaLivre; // Guarda o ângulo do drible.
						// The chosen angle is applied to the goal direction, which was normalized
						// above, so the ball speed equals Pace: 12 for the user's team, 15 for the
						// CPU, and 16 while dribbling.
						KickDirection = (Quaternion.Euler(0, angulos[maiorDistanciaLivre], 0) * KickDirection); // Gira a direção para o ângulo escolhido.
						ballRigidBody.velocity = KickDirection * Pace; // Conduz a bola nessa direção.
						playerAnimator.transform.rotation = Quaternion.LookRotation(KickDirection); // Gira na direção do drible.
						StartCoroutine ("BallTouched"); // Conta o toque na bola.
					}
				}
				// Possession and last touch are updated after the kick or dribble. On the user's
				// side, the controlled player is then reselected so control follows the ball.
				matchController.IsHomeBall = HomePlayer; // A posse passa a ser do time do jogador.
				matchController.LastPlayerTouch = this; // Registra o jogador como o último a tocar na bola.
				matchController.UpdateTextCommandButtons(); // Atualiza os botões de comando do jogador controlado.
				if (HomePlayer == matchController.IsPlayerHome) { // Caso o jogador seja do time do usuário..
					matchController.UpdateSelectedPlayer (false); // Atualiza o jogador controlado.
				}
			}
		}
		// Tackling is cleared after every ball contact on any branch, so a tackle ends as soon as
		// it touches the ball.
		Tackling = false; // Desativa qualquer possibilidade dele estar nesse momento tacklando
	}

	public IEnumerator GoalkeeperDefendCoroutine(){ 
		playerAnimator.SetTrigger ("goalkeeper-defends"); // A ação de defender (goleiro segurando).
		playerAnimator.ResetTrigger ("run"); // Sem correr.
		// The ball follows the keeper's hand transform found on the marked child in OnEnable.
		matchController.BallTransform.gameObject.GetComponent<BallObject>().ParentTransform = GoalkeeperBallParent; // A parent é o segurador.
		matchController.BallTransform.gameObject.GetComponent<BallObject> ().FollowParent = true; // A bola passa a seguir a mão do goleiro.
		matchController.IsHomeBall = HomePlayer; // Atribui a posse inicial.
		matchController.UpdateTextCommandButtons(); // para atualizar os respectivos efeitos de botões de drible, chute e passe do jogador controlado manualmente.
		// The keeper holds the ball for 2 seconds, and the flags clear 1 second after the throw so
		// the ball is clear of his hands first.
		yield return new WaitForSeconds (2); // A contagem até o goleiro reiniciar a partida é de 2 segundos.
		matchController.BallTransform.gameObject.GetComponent<BallObject>().FollowParent = false; // Desativa a bola ser agarrada.
		if(HomePlayer){ // Caso o jogador seja o goleiro da equipe mandante.
			// Random.Range(1, 5) picks players 1 to 4. The throw goes at 40 toward where the
			// player stands now, with no lead.
			matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity = (matchController.HomeTeamPlayers[Random.Range(1, 5)].transform.position - transform.position).normalized * 40.0f; // Lança bola na direção de um jogador aleatório do time.
		}else{ // Caso seja o goleiro visitante.
			matchController.BallTransform.gameObject.GetComponent<Rigidbody>().velocity = (matchController.AwayTeamPlayers[Random.Range(1, 5)].transform.position - transform.position).normalized * 40.0f; // Mesma coisa para o goleiro visitante.
		}
		playerAnimator.SetTrigger ("goalkeeper-launch-ball"); // Ação de lançar a bola.
		yield return new WaitForSeconds(1.0f); // Espera o lançamento terminar.
		matchController.IsGoalkeeperBall = false; // O goleiro não está mais com a bola.
		matchController.IsBallExit = false; // Desativa a bola sendo jogada para fora.
	}

	public IEnumerator TackledCoroutine(){ 
		Tackled = true; // Marca o jogador como derrubado.
		playerAnimator.SetTrigger ("tackled"); // Animação de derrube.
		yield return new WaitForSeconds (1); // Fica um segundo caído.
		Tackled = false; // Levanta.
	}

	public void PerformTackle(){
		if (!matchController.IsBallExit && !matchController.IsGoalkeeperBall) { // Caso a bola não tenha saído para fora e o goleiro não esteja com a bola...
			StartCoroutine("TackleCoroutine"); // Realiza a tackle na bola.
		}
	}

	public IEnumerator TackleCoroutine() {
		Tackling = true; // Inicia o tackle.
		playerAnimator.SetTrigger ("tackle"); // Animação de tackle.
		// The tackle window is only 0.06 seconds, about a few frames.
		yield return new WaitForSeconds (0.06f); // Duração do tackle.
		Tackling = false; // Encerra o tackle.
	}

	public IEnumerator PassPending(){ 
		// The guard stops a second request from starting an overlapping timer; a pending pass
		// expires after 3 seconds.
		if (!matchController.IsPassPending) { // Caso o passe ainda não esteja pendente...
			matchController.IsPassPending = true; // O pendente de passe agora realmente ativou...
			yield return new WaitForSeconds (3); // Espera 3 segundos.
			matchController.IsPassPending = false; // Desativa de uma vez o pendente de passe.
		}
	}

	public IEnumerator ShootPending(){
		// The same 3 second expiry as passes applies, and repeat requests are ignored while one is
		// pending.
		if (!matchController.IsShootPending) { // Caso o chute ainda não esteja pendente...
			matchController.IsShootPending = true; // O pendente de chute agora ativou...
			yield return new WaitForSeconds (3); // Esperando o tempo de pendendimento..
			matchController.IsShootPending = false; // Desativa de vez este pendendimento de comportamento.
		}
	}

	public IEnumerator BallTouched(){ 
		BallTouches += 1; // Tocou 1 vez.
		// A touch counts for 4 seconds. After that the count resets only if someone else has
		// touched the ball since.
		yield return new WaitForSeconds (4); // Espera 4 segundos para não perder a simulação de toques na bola.
		if (matchController.LastPlayerTouch != this) { // Caso ele não seja mais o último a tocar na bola.
			BallTouches = 0; // Reseta os toques dele realizados.
		}
	}

	/// <summary>
	/// The push-apart lasts 0.5 seconds after the last contact. An overlapping earlier timer can
	/// clear it sooner.
	/// </summary>
	public IEnumerator CollidingCoroutine(){ 
		yield return new WaitForSeconds (0.5f); // Depois de 0.5 segundo.
		CollidingDirection = Vector3.zero; // A direção de colisão é zerada.
	}

	public IEnumerator GoalkeeperFlattenCoroutine(){ 
		// Dive state lasts 0.7 seconds, blocking catches and normal keeper turning in the
		// meantime.
		yield return new WaitForSeconds (0.7f); // Espere 0.7 segundos depois para desativar qualquer possível pulo dele atual em simulação em outras ações.
		IsGoalkeeperJumping = false;
	}

	public IEnumerator GoalkeeperBallAttention(){ // Uma corotina que verifica se o goleiro deve pular para defender.
		if (matchController.PlayingMatch && !IsGoalkeeperSideJumping && !IsGoalkeeperUpJumping && !matchController.IsGoalkeeperBall && HomePlayer != matchController.IsHomeBall) { // Caso a partida esteja rolando, ele não esteja pulando nem segurando a bola e a posse seja do adversário...
			Vector3 ballPosition = new Vector3 (matchController.BallTransform.position.x, 0, matchController.BallTransform.position.z); // A posição da bola no plano X e Z.
			Vector3 ballDirection = new Vector3 (matchController.BallTransform.GetComponent<Rigidbody> ().velocity.x, 0, matchController.BallTransform.GetComponent<Rigidbody>().velocity.z); // A velocidade da bola no plano X e Z.
			Vector3 goalkeeperPosition = new Vector3 (transform.position.x, 0, transform.position.z); // A posição do goleiro no plano X e Z.

			Vector3 ballToGoalkeeper = goalkeeperPosition - ballPosition; // Vetor da bola até o goleiro.
			// The jump line is the direction from the last toucher to the keeper, turned 90
			// degrees about Y, so the keeper dives across the shot. This reads LastPlayerTouch, so
			// it must be set while the opponent has possession.
			Vector3 goalkeeperJump = (Quaternion.Euler(0, -90, 0) * (transform.position - matchController.LastPlayerTouch.transform.position)); // A linha de pulo do goleiro, perpendicular à direção do último jogador que tocou na bola.
			Vector3 crossBallDirectionandGoalkeeperJump = Vector3.Cross(ballDirection, goalkeeperJump); // Produto vetorial entre a direção da bola e a linha de pulo.
			Vector3 crossVecBallToGoalkeeperAndGoalkeeperJump = Vector3.Cross(ballToGoalkeeper, goalkeeperJump); // Produto vetorial entre o vetor bola-goleiro e a linha de pulo.
			float planarFactor = Vector3.Dot(ballToGoalkeeper, crossBallDirectionandGoalkeeperJump); // Verifica se as linhas são coplanares.

			// This is the standard intersection of two lines: the ball's flat path and the
			// keeper's jump line. planarFactor near 0 means they lie in one plane, and a non-zero
			// cross product means they are not parallel. s is how many seconds of the ball's
			// velocity it takes to reach the crossing.
			if(Mathf.Abs(planarFactor) < 0.0001f && crossBallDirectionandGoalkeeperJump.sqrMagnitude > 0.0001f) { // Caso as linhas sejam coplanares e não paralelas.
				float s = Vector3.Dot(crossVecBallToGoalkeeperAndGoalkeeperJump, crossBallDirectionandGoalkeeperJump) / crossBallDirectionandGoalkeeperJump.sqrMagnitude; // O parâmetro da interseção na trajetória da bola.
				Vector3 intersection = ballPosition + ballDirection * s; // O ponto de interseção.
				// A save is considered only for a ball faster than 10 that crosses the jump line
				// within 8 units of itself and within 9 units of the keeper.
				if(ballDirection.magnitude > 10f){ // Caso a bola esteja realmente andando rápido.
					if((intersection - ballPosition).magnitude <= 8f){ // Caso a interseção esteja a 8 metros ou menos da bola.
						if(ballDirection.normalized == (intersection - ballPosition).normalized){ // Caso a bola esteja indo na direção da interseção.
							if((intersection - goalkeeperPosition).magnitude <= 9f){ // Caso a interseção esteja a no máximo 9 metros do goleiro.
								DefenseHitPoint = intersection; // O ponto onde o goleiro deve defender.
								// A ball within 3 units of the keeper makes him dive onto the ball
								// itself rather than onto the crossing point.
								if((ballPosition - transform.position).magnitude < 3f) // Caso a bola esteja a menos de 3 metros do goleiro.
								{
									DefenseHitPoint = ballPosition;
									playerAnimator.SetTrigger("goalkeeper-jump-right"); // Se joga na bola.
									Debug.Log("Foi pro abafa o goleiro!");
									// The short wait lets the dive animation start before the
									// side-jump flag moves the keeper in Update. Side dives last
									// 0.6 seconds and upward jumps 0.5.
									yield return new WaitForSeconds(0.05f);
									IsGoalkeeperSideJumping = true;
									yield return new WaitForSeconds(0.6f);
									IsGoalkeeperSideJumping = false;
								}else if(HomePlayer && intersection.z - transform.position.z < -0.5f || !HomePlayer && intersection.z - transform.position.z > 0.5f){ // Caso a interseção esteja mais de meio metro para a direita do goleiro.
									playerAnimator.SetTrigger ("goalkeeper-jump-right"); // Pula para a direita.
									yield return new WaitForSeconds(0.05f);
									IsGoalkeeperSideJumping = true;
									yield return new WaitForSeconds(0.6f);
									IsGoalkeeperSideJumping = false;
								} else if (!HomePlayer && intersection.z - transform.position.z < -0.5f || HomePlayer && intersection.z - transform.position.z > 0.5f){ // Caso a interseção esteja mais de meio metro para a esquerda do goleiro.
									playerAnimator.SetTrigger ("goalkeeper-jump-left"); // Pula para a esquerda.
									yield return new WaitForSeconds(0.05f);
									IsGoalkeeperSideJumping = true;
									yield return new WaitForSeconds(0.6f);
									IsGoalkeeperSideJumping = false;
								} else if (intersection.z - transform.position.z >= -0.5f && intersection.z - transform.position.z <= 0.5f){ // Caso a interseção esteja a até meio metro do goleiro.
									playerAnimator.SetTrigger ("goalkeeper-jump-up"); // Pula para cima.
									yield return new WaitForSeconds(0.05f);
									IsGoalkeeperUpJumping = true;
									yield return new WaitForSeconds(0.5f);
									IsGoalkeeperUpJumping = false;
								} else {
									IsGoalkeeperSideJumping = false;
									IsGoalkeeperUpJumping = false;
								}
							}
						}
					}
				}
			}
		}
		// The check repeats every 0.03 seconds, and while a dive is in progress the waits above
		// delay the next check until the dive has finished.
		yield return new WaitForSeconds(0.03f); // Intervalo entre as verificações.
		StartCoroutine ("GoalkeeperBallAttention"); // Reinicia a verificação.
	}
}
