/*
 * Drives one scenario per match behaviour through the Match helpers. Each test builds a fresh
 * scene with Match.Start, moves players, ball and flags by hand, then advances the engine in 0.02
 * s steps with Run or RunUntil. Results are read from controller fields, from ball velocity and
 * from one-step player velocities, and directions are checked by Match.Toward as flat angles
 * within a few degrees. The tests share the engine, the random seed and the joystick axes, so they
 * run one at a time. The first test also runs Program.Main and reads its console output.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using Xunit;

// Um teste curto por trabalho que os scripts oferecem, na cena do exemplo e no laço do motor.
public class JobTests {

	[Fact]
	public void StartingAMatchEnablesThePlayersAndTheBallMovesBetweenBothTeams () {
		MatchScene scene = Match.Start ();
		// Home players come first and away players after them, so the checks below cover every
		// player on both teams.
		PlayerController[] players = scene.Match.HomeTeamPlayers.Concat (scene.Match.AwayTeamPlayers).ToArray ();
		foreach (PlayerController player in players) {
			Assert.Equal (20, player.BodyShapeObject.layer); // As malhas são achadas pela camada.
			Assert.Equal (21, player.BootsShapeObject.layer);
			Assert.Equal (2, player.HairShapeObjects.Length);
			Assert.Equal (0, player.PlayerName.characterSize); // Os nomes começam escondidos.
			Assert.Equal (player.InitialPosition.position, player.transform.position);
			Assert.True (player.DistanceFromGoal > 0 && player.DistanceFromDefenseGoal > 0); // O relógio de 0,25 s começou.
		}
		Assert.Equal (24, scene.Match.HomeTeamPlayers [0].GoalkeeperBallParent.gameObject.layer);

		// Match.Start also begins with Engine.Reset, so Program.Main gets the same empty starting
		// point.
		Engine.Reset ();
		StringWriter output = new StringWriter ();
		// The real console is restored in finally, so a throwing Main cannot leave later tests
		// writing into this buffer.
		TextWriter console = System.Console.Out;
		System.Console.SetOut (output);
		try {
			Program.Main (new string[0]); // O início, como o usuário o roda.
		} finally {
			System.Console.SetOut (console);
		}
		// Trim drops the trailing newline, so the last element is the last printed line and not an
		// empty string.
		string[] lines = output.ToString ().Trim ().Split ('\n');
		Assert.Contains (lines, line => line.Contains (" touch Home "));
		Assert.Contains (lines, line => line.Contains (" touch Away "));
		Assert.StartsWith ("selected Home ", lines.Last ());
	}

	[Fact]
	public void OffBallPlayersHeadForTheirSpotsLeaningTowardTheBall () {
		MatchScene scene = Match.Start ();
		// Runs 25 steps of 0.02 s.
		Match.Run (0.5f); // O mandante está com a bola.
		PlayerController attacker = scene.Match.HomeTeamPlayers [1], defender = scene.Match.AwayTeamPlayers [1];
		Vector3 ball = scene.Match.BallTransform.position;
		// The target is the player's spot plus a fifth of the offset to the ball. For example, a
		// spot 10 ahead with the ball 5 to the side gives (10, 0, 0) + (0, 0, 5) * 0.2 = (10, 0,
		// 1).
		Vector3 toAttack = attacker.AttackPosition.position - attacker.transform.position + (ball - attacker.transform.position) * 0.2f;
		Vector3 toDefense = defender.DefensePosition.position - defender.transform.position + (ball - defender.transform.position) * 0.2f;
		Vector3 attackerVelocity = Match.Velocity (attacker);
		Match.Toward (toAttack, attackerVelocity, 1);
		// Match.Velocity advances one step, so the speed checked is the one used on the step right
		// after the direction is measured. The precision argument compares to two decimals.
		Assert.Equal (attacker.PlayerSpeed * attacker.GoToAttackSpeed, attackerVelocity.magnitude, 2);
		Vector3 defenderVelocity = Match.Velocity (defender);
		Match.Toward (toDefense, defenderVelocity, 1);
		Assert.Equal (defender.PlayerSpeed * defender.GoToDefenseSpeed, defenderVelocity.magnitude, 2);
	}

	[Fact]
	public void EachTeamsNearestPlayerChasesTheBallAndOnlyHisNameShows () {
		MatchScene scene = Match.Start ();
		PlayerController taker = scene.Match.HomeTeamPlayers [9], chaser = scene.Match.AwayTeamPlayers [9];
		// Six steps. The taker gets the default 2° tolerance and the away chaser gets a looser 5°.
		Match.Run (0.12f);
		Match.Toward (scene.Match.BallTransform.position - taker.transform.position, Match.Velocity (taker)); // O último a tocar, a menos de 3, vai reto nela.
		Match.Toward (scene.Match.BallTransform.position - chaser.transform.position, Match.Velocity (chaser), 5);
		foreach (PlayerController player in scene.Match.HomeTeamPlayers.Concat (scene.Match.AwayTeamPlayers)) {
			// Exactly these two names have size 1. Every other player must still be at 0.
			Assert.Equal (player == taker || player == chaser ? 1 : 0, player.PlayerName.characterSize);
		}
	}

	[Fact]
	public void TheSelectedPlayerFollowsTheStickAndCarriesTheBallAlongIt () {
		MatchScene scene = Match.Start ();
		MatchController match = scene.Match;
		PlayerController carrier = match.HomeTeamPlayers [9], runner = match.HomeTeamPlayers [5];
		// Stick fully right. RunUntil gives up after 50 steps.
		UltimateJoystick.SetAxes ("General", 1, 0);
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		Assert.Equal (new Vector3 (12, 0, 0), scene.Ball.velocity);
		Assert.True (match.HomeTeamPlayers [9].ParticleHighlightObjects [0].activeSelf); // A partícula normal.

		match.IsDribbling = true;
		// Dribbling is switched on by hand and the ball is put back, still, half a unit ahead of
		// the carrier.
		Match.Place (match.BallTransform, carrier.transform.position.x + 0.5f, carrier.transform.position.z); // A bola parada de volta no pé.
		scene.Ball.velocity = Vector3.zero;
		Assert.True (Match.RunUntil (() => scene.Ball.velocity.magnitude > 14, 1));
		Assert.Equal (new Vector3 (16, 0, 0), scene.Ball.velocity);
		// One more step after the kick before the particle objects are checked.
		Match.Run (0.02f);
		Assert.True (carrier.ParticleHighlightObjects [2].activeSelf && !carrier.ParticleHighlightObjects [0].activeSelf); // A partícula de drible.

		carrier.SelectedPlayer = false;
		runner.SelectedPlayer = true; // Longe da bola, só o analógico o move.
		UltimateJoystick.SetAxes ("General", 0, 1);
		// Two steps, so the runner is past any first-step change when his velocity is sampled.
		Match.Run (0.04f);
		Assert.Equal (new Vector3 (0, 0, runner.PlayerSpeed * 1.3f), Match.Velocity (runner)); // Com o drible, 30% mais rápido.

		// The ball is set at player 10's own spot, so he touches it on the next steps and
		// selection must follow him.
		Match.Place (match.BallTransform, match.HomeTeamPlayers [10].transform.position.x, match.HomeTeamPlayers [10].transform.position.z);
		Assert.True (Match.RunUntil (() => match.LastPlayerTouch == match.HomeTeamPlayers [10], 1));
		Assert.True (match.HomeTeamPlayers [10].SelectedPlayer && !runner.SelectedPlayer); // O controle segue a bola.
	}

	[Fact]
	public void APendingPassGoesToTheTeammateTheStickPointsAt () {
		MatchScene scene = Match.Start ();
		PlayerController passer = scene.Match.HomeTeamPlayers [9], receiver = scene.Match.HomeTeamPlayers [10];
		UltimateJoystick.SetAxes ("General", 0, 1);
		// Only the coroutine is started, and no step has run yet, so the pending flag must already
		// be set before the ball is touched.
		passer.StartCoroutine (passer.PassPending ()); // O botão de passe.
		Assert.True (scene.Match.IsPassPending);
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		// The stick points up (0, 1). The pass must head within 3° of the receiver, and the
		// pending flag must clear once it is sent.
		Match.Toward (receiver.transform.position - passer.transform.position, scene.Ball.velocity, 3);
		Assert.False (scene.Match.IsPassPending);
		Assert.Equal (passer, scene.Match.LastPlayerPosse);

		scene = Match.Start (); // O adversário não passa pelo comando do usuário.
		PlayerController cpu = scene.Match.AwayTeamPlayers [9];
		// Fifteen steps after this let the away player settle before the ball is put half a unit
		// to his negative-x side.
		Match.Place (cpu.transform, -10, 0);
		Match.Run (0.3f);
		passer = scene.Match.HomeTeamPlayers [9];
		passer.StartCoroutine (passer.PassPending ());
		Match.Place (scene.Match.BallTransform, cpu.transform.position.x - 0.5f, cpu.transform.position.z);
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		Assert.Equal (15, scene.Ball.velocity.magnitude, 1); // Ele conduz...
		Assert.True (scene.Match.IsPassPending); // ... e o passe segue pendente para o usuário.
	}

	[Fact]
	public void APendingShotGoesAtTheAimPointNearestTheStickAt50 () {
		MatchScene scene = Match.Start ();
		PlayerController shooter = scene.Match.HomeTeamPlayers [9];
		// The stick is set to the flat offset toward aim point 2, unnormalised. The shot must go
		// toward that same point.
		Vector3 aim = scene.Match.AwayGoalTransform [2].position;
		Vector3 stick = Match.Flat (aim - shooter.transform.position);
		UltimateJoystick.SetAxes ("General", stick.x, stick.z);
		shooter.StartCoroutine (shooter.ShootPending ()); // O botão de chute.
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		Match.Toward (aim - shooter.transform.position, scene.Ball.velocity, 1);
		// Only the flat part of the velocity is compared, so any lift on the shot does not count
		// toward the 50.
		Assert.Equal (50, Match.Flat (scene.Ball.velocity).magnitude, 1);
		Assert.False (scene.Match.IsShootPending);
	}

	[Fact]
	public void AFirstTouchPassGoesToTheSetTeammate () {
		MatchScene scene = Match.Start (); // O usuário passa para o jogador 1.
		PlayerController user = scene.Match.HomeTeamPlayers [9];
		// Nothing is moved here. The kickoff alone brings the ball to this player, and after the
		// pass the flag must be cleared.
		user.PassOnFirstTouch = true;
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		Match.Toward (scene.Match.HomeTeamPlayers [1].transform.position - user.transform.position, scene.Ball.velocity, 3);
		Assert.False (user.PassOnFirstTouch);

		scene = Match.Start (); // A CPU passa para um dos jogadores 5 a 7.
		PlayerController cpu = scene.Match.AwayTeamPlayers [9];
		cpu.PassOnFirstTouch = true;
		Match.Place (scene.Match.BallTransform, cpu.transform.position.x - 0.5f, cpu.transform.position.z);
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		// Skip(5).Take(3) gives away players 5, 6 and 7. Any one of them within 3° of the ball's
		// flat direction passes.
		Assert.Contains (scene.Match.AwayTeamPlayers.Skip (5).Take (3), mate => Vector3.Angle (Match.Flat (mate.transform.position - cpu.transform.position), Match.Flat (scene.Ball.velocity)) < 3);

		scene = Match.Start (); // O goleiro passa para o jogador 5.
		PlayerController keeper = scene.Match.HomeTeamPlayers [0];
		keeper.PassOnFirstTouch = true;
		Match.Place (scene.Match.BallTransform, keeper.transform.position.x + 0.5f, keeper.transform.position.z);
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		Match.Toward (scene.Match.HomeTeamPlayers [5].transform.position - keeper.transform.position, scene.Ball.velocity, 3);
	}

	[Fact]
	public void TheCpuShootsNearGoalPassesAfterTouchesAndOtherwiseDribbles () {
		MatchScene scene = Match.Start ();
		PlayerController cpu = scene.Match.AwayTeamPlayers [9];
		// Each call counts as exactly one touch: the ball is stopped at the player's foot and the
		// engine steps until he sends it off.
		System.Action touch = () => { // A bola parada no pé dele, até ele tocá-la.
			scene.Ball.velocity = Vector3.zero;
			Match.Place (scene.Match.BallTransform, cpu.transform.position.x - 0.5f, cpu.transform.position.z);
			Assert.True (Match.RunUntil (() => Match.Moving (scene), 1));
		};
		Match.Place (cpu.transform, -45, 0); // A 15 do gol que ataca.
		Match.Run (0.3f);
		touch ();
		Vector3 shot = scene.Ball.velocity;
		Assert.True (shot.x < -40); // Um chute forte...
		// This traces the ball's straight line to x = -60: current z plus z-speed times the x
		// still to travel over x-speed. For example, a ball at (-46, 0) moving (-50, 0, 5) crosses
		// at 0 + 5 * (-14) / (-50) = 1.4.
		float crossing = scene.Match.BallTransform.position.z + shot.z * (-60 - scene.Match.BallTransform.position.x) / shot.x;
		Assert.InRange (crossing, -3, 3); // ... que cruza a linha de fundo no gol.

		scene = Match.Start ();
		cpu = scene.Match.AwayTeamPlayers [9];
		Match.Place (cpu.transform, -10, 0); // A 50 do gol: dribla.
		Match.Run (0.3f);
		touch ();
		Assert.Equal (15, scene.Ball.velocity.magnitude, 1); // A condução da CPU.
		Assert.Equal (1, cpu.BallTouches);
		Transform other = scene.Match.HomeTeamPlayers [1].transform; // Outro toca na bola, longe dele...
		Match.Place (scene.Match.BallTransform, other.position.x + 0.5f, other.position.z);
		scene.Ball.velocity = Vector3.zero;
		// 195 steps keep the count at 1. The next 5 steps bring the total to 200 steps, or 4 s,
		// where it must drop to 0.
		Match.Run (3.9f);
		Assert.Equal (1, cpu.BallTouches);
		Match.Run (0.1f);
		Assert.Equal (0, cpu.BallTouches); // ... e os toques zeram 4 s depois do dele.

		scene = Match.Start ();
		cpu = scene.Match.AwayTeamPlayers [9];
		Match.Place (cpu.transform, -10, 0);
		Match.Run (0.3f);
		touch ();
		touch ();
		// The freest teammate is taken before the third touch, while the passer still holds the
		// ball, so the pass direction can be checked against him.
		PlayerController freest = scene.Match.FreestPlayerFromOpponents (false, cpu, false);
		Assert.NotEqual (cpu, freest);
		touch (); // Depois de mais de um toque, passa para o mais livre.
		Match.Toward (freest.transform.position - cpu.transform.position, scene.Ball.velocity, 3);
		// The pass also resets the touch count.
		Assert.Equal (0, cpu.BallTouches);
	}

	[Fact]
	public void ContactTacklesKnocksDownAndPushesApart () {
		MatchScene scene = Match.Start (); // Quem toma a bola a menos de 5 derruba quem a tinha.
		PlayerController winner = scene.Match.HomeTeamPlayers [5], loser = scene.Match.AwayTeamPlayers [9];
		scene.Match.LastPlayerTouch = loser;
		scene.Match.IsHomeBall = false;
		// The former holder stands 4 units away, inside the tackle reach, while the winner gets
		// the ball half a unit ahead.
		Match.Place (loser.transform, winner.transform.position.x + 4, winner.transform.position.z);
		Match.Place (scene.Match.BallTransform, winner.transform.position.x + 0.5f, winner.transform.position.z);
		Assert.True (Match.RunUntil (() => scene.Match.LastPlayerTouch == winner, 1));
		Assert.True (loser.Tackled);
		// 49 steps after the touch he is still down, and two more make 51. That brackets the
		// 50-step fall.
		Match.Run (0.98f);
		Assert.True (loser.Tackled);
		Match.Run (0.04f);
		Assert.False (loser.Tackled); // Um segundo no chão.

		scene = Match.Start (); // Dois que se tocam se afastam por 0,5 s.
		PlayerController home = scene.Match.HomeTeamPlayers [5], away = scene.Match.AwayTeamPlayers [5];
		// The players are 0.6 apart, close enough to touch. After one step each must push along
		// the flat unit vector pointing away from the other.
		Match.Place (away.transform, home.transform.position.x + 0.6f, home.transform.position.z);
		Match.Run (0.02f);
		Assert.Equal (Match.Flat (home.transform.position - away.transform.position).normalized, home.CollidingDirection);
		Assert.Equal (Match.Flat (away.transform.position - home.transform.position).normalized, away.CollidingDirection);
		Assert.True (Match.RunUntil (() => home.CollidingDirection == Vector3.zero, 1.5f));
		// When the push ends, within 75 steps, they must be more than a unit apart.
		Assert.True (Match.Flat (home.transform.position - away.transform.position).magnitude > 1);

		scene = Match.Start (); // Ao lado da bola com o adversário com ela, a CPU dá o carrinho.
		PlayerController owner = scene.Match.HomeTeamPlayers [9], tackler = scene.Match.AwayTeamPlayers [9];
		Match.Run (0.3f);
		Match.Place (scene.Match.BallTransform, 0, 20);
		Match.Place (owner.transform, -2, 20);
		Match.Place (tackler.transform, 0.3f, 20);
		// The tackler goes down one step before the owner, so with equal fall times he rises
		// first.
		tackler.StartCoroutine (tackler.TackledCoroutine ()); // Caído ao lado da bola...
		Match.Run (0.02f);
		owner.StartCoroutine (owner.TackledCoroutine ());
		Assert.True (Match.RunUntil (() => tackler.Tackling, 1.1f)); // ... levanta e dá o carrinho.
		Vector3 toBall = (scene.Match.BallTransform.position - tackler.transform.position).normalized; // Em 3D, como ele mede a bola.
		Vector3 velocity = Match.Velocity (tackler);
		Match.Toward (toBall, velocity);
		// The player sits at height 1.1 and the ball at 0.3, so the 3D unit vector to the ball has
		// a flat length below 1. The expected speed scales by that length.
		Assert.Equal (Match.Flat (toBall).magnitude * tackler.PlayerSpeed * 2.5f, velocity.magnitude, 0.1f); // Duas vezes e meia a velocidade.
		Match.Run (0.04f);
		Assert.False (tackler.Tackling); // 0,06 s: três passos.
	}

	[Fact]
	public void PressingSendsTheSelectedAndAtLevelTwoTheSecondNearestAtTheBallWithALead () {
		MatchScene scene = Match.Start ();
		MatchController match = scene.Match;
		PlayerController selected = match.HomeTeamPlayers [9];
		Match.Run (0.3f);
		Match.Place (match.BallTransform, -5, -35); // O adversário conduz a bola longe do controlado.
		scene.Ball.velocity = new Vector3 (10, 0, 0);
		match.IsHomeBall = false;
		match.LastPlayerTouch = match.AwayTeamPlayers [9];
		match.PressureLevel = 1;
		Match.Run (0.12f);
		// The lead point is one step of ball travel plus velocity times 0.03 times speed. At (10,
		// 0, 0) that is 0.2 + 10 * 0.3 = 3.2 units ahead of the ball.
		System.Func<PlayerController, Vector3> lead = player => match.BallTransform.position + scene.Ball.velocity * 0.02f + scene.Ball.velocity * (scene.Ball.velocity.magnitude * 0.03f) - player.transform.position;
		PlayerController second = match.SecondClosestPlayerFromBall (true);
		Vector3 toLead = lead (selected), secondToLead = lead (second);
		Vector3 selectedVelocity = Match.Velocity (selected), secondVelocity = Match.Velocity (second);
		Match.Toward (toLead, selectedVelocity);
		Assert.Equal (selected.PlayerSpeed * 1.3f, selectedVelocity.magnitude, 2);
		// At level 1 the second-nearest must not be running at the lead point: his heading stays
		// more than 20° off it.
		Assert.True (Vector3.Angle (secondToLead, secondVelocity) > 20); // Só com pressão dupla.

		match.PressureLevel = 2;
		// After five steps the second-nearest is looked up again, because everyone has moved.
		Match.Run (0.1f);
		second = match.SecondClosestPlayerFromBall (true);
		secondToLead = lead (second);
		Match.Toward (secondToLead, Match.Velocity (second), 3);
	}

	[Fact]
	public void TheKeeperCatchesASlowBallHoldsItTwoSecondsAndThrowsItToADefender () {
		MatchScene scene = Match.Start ();
		PlayerController keeper = scene.Match.HomeTeamPlayers [0];
		scene.Match.IsHomeBall = false;
		scene.Match.LastPlayerTouch = scene.Match.AwayTeamPlayers [9];
		Match.Place (scene.Match.BallTransform, keeper.transform.position.x + 2, keeper.transform.position.z);
		// A ball 2 units in front of the keeper, moving at 20 toward him, is slow enough to be
		// caught. RunUntil allows 25 steps.
		scene.Ball.velocity = new Vector3 (-20, 0, 0);
		Assert.True (Match.RunUntil (() => scene.Match.IsGoalkeeperBall, 0.5f));
		Match.Run (1.9f);
		Assert.True (Vector3.Distance (keeper.GoalkeeperBallParent.position, scene.Match.BallTransform.position) < 0.1f); // A bola segue a mão, um quadro atrás.
		// The catch plus 1.9 s, then up to 10 more steps, places the throw about 2 s after the
		// catch.
		Assert.True (Match.RunUntil (() => Match.Moving (scene), 0.2f));
		Assert.Equal (40, scene.Ball.velocity.magnitude, 2);
		// Players 1 to 4 are the candidates. The angle here is taken in 3D, not flattened, and
		// must be under 1°.
		Assert.Contains (scene.Match.HomeTeamPlayers.Skip (1).Take (4), defender => Vector3.Angle (defender.transform.position - keeper.transform.position, scene.Ball.velocity) < 1);
	}

	[Fact]
	public void TheKeeperDivesAcrossAFastShotToTheSideOrJumpsUp () {
		foreach (float across in new float[] { 12, 0 }) {
			MatchScene scene = Match.Start ();
			PlayerController keeper = scene.Match.HomeTeamPlayers [0];
			scene.Match.IsHomeBall = false;
			scene.Match.LastPlayerTouch = scene.Match.AwayTeamPlayers [9];
			Match.Place (scene.Match.LastPlayerTouch.transform, -45, 0); // Quem chutou.
			Match.Place (scene.Match.BallTransform, -51, 0);
			scene.Ball.velocity = new Vector3 (-30, 0, across);
			if (across == 0) { // Um chute nele: pula para cima.
				Assert.True (Match.RunUntil (() => keeper.IsGoalkeeperUpJumping, 0.2f));
				continue;
			}
			Assert.True (Match.RunUntil (() => keeper.IsGoalkeeperSideJumping, 0.2f));
			// From x -51 the ball needs 6 units at 30 per second, or 0.2 s, to reach -57. In that
			// time the 12 sideways speed carries it to z 2.4.
			Assert.Equal (-57, keeper.DefenseHitPoint.x, 1); // Onde o chute cruza a linha de pulo.
			Assert.Equal (2.4f, keeper.DefenseHitPoint.z, 1);
			Match.Run (0.3f);
			// After 15 steps the keeper must stand within 0.2 of that point on the ground plane.
			Assert.True (Vector3.Distance (keeper.DefenseHitPoint, Match.Flat (keeper.transform.position)) < 0.2f); // Chegou ao ponto.
		}
	}

	[Fact]
	public void APenaltyRunUpEndsInAShotAt40AtTheChosenAimPoint () {
		foreach (bool user in new bool[] { true, false }) {
			MatchScene scene = Match.Start ();
			MatchController match = scene.Match;
			PlayerController taker = user ? match.HomeTeamPlayers [9] : match.AwayTeamPlayers [9];
			match.PlayingMatch = false;
			match.IsPenaltyShooting = true;
			// Different targets for user and CPU let the final check tell which of the two IDs was
			// used.
			match.PenaltyPlayerTargetID = 3;
			match.PenaltyCPUTargetID = 4;
			Match.Place (match.BallTransform, -49, 0); // A marca do pênalti.
			// The taker stands 5 units behind the ball, along x.
			Match.Place (taker.transform, -44, 0);
			taker.IsShootingPenalty = true;
			Match.Run (0.12f);
			Vector3 toBall = (match.BallTransform.position - taker.transform.position).normalized;
			// The same height gap is at work here: 5 across and 0.8 down give a flat length of
			// about 5 / 5.06 ≈ 0.99.
			Assert.Equal (taker.PlayerSpeed / 1.5f * Match.Flat (toBall).magnitude, Match.Velocity (taker).magnitude, 0.05f); // Dois terços da velocidade.
			Assert.True (Match.RunUntil (() => Match.Moving (scene), 3));
			// A user taker must shoot at goal point 3 and a CPU taker at goal point 4, matching
			// the two target IDs.
			Match.Toward (match.HomeGoalTransform [user ? 3 : 4].position - taker.transform.position, scene.Ball.velocity, 1);
			Assert.Equal (40, Match.Flat (scene.Ball.velocity).magnitude, 0.5f);
			Assert.False (taker.IsShootingPenalty);
		}
	}

	[Fact]
	public void PlayersWalkToTheirBenchOrToTheExit () {
		MatchScene scene = Match.Start ();
		MatchController match = scene.Match;
		match.GoToBanch = true;
		// Five steps to turn everyone toward the bench.
		Match.Run (0.1f);
		foreach (PlayerController player in match.HomeTeamPlayers.Concat (match.AwayTeamPlayers)) {
			Vector3 bench = (player.HomePlayer ? match.HomeBanchTransform : match.AwayBanchTransform).position;
			Match.Toward (bench - player.transform.position, Match.Velocity (player), 1);
		}
		match.GoToBanch = false;
		// The engine does not run between the switch and the loop. Each Match.Velocity call steps
		// once, so even the first player sampled must already head for the exit.
		match.GoToExit = true;
		foreach (PlayerController player in match.HomeTeamPlayers.Concat (match.AwayTeamPlayers)) {
			Match.Toward (match.ExitTransform.position - player.transform.position, Match.Velocity (player), 1);
		}
	}

	[Fact]
	public void TheCommandButtonsShowAttackWithTheBallAndDefenceWithout () {
		MatchScene scene = Match.Start ();
		MatchController match = scene.Match;
		// Up to 250 steps for the away side to win the ball, using the defending button labels.
		Assert.True (Match.RunUntil (() => !match.LastPlayerTouch.HomePlayer, 5));
		Assert.Equal (new string[] { "Carrinho", "Pressão", "Pressão dupla" }, match.TextCommandButtons.Select (button => button.text));
		PlayerController mate = match.HomeTeamPlayers [5];
		Match.Place (match.BallTransform, mate.transform.position.x + 0.5f, mate.transform.position.z);
		scene.Ball.velocity = Vector3.zero;
		Assert.True (Match.RunUntil (() => match.LastPlayerTouch == mate, 1));
		// Once a home player touches the ball, the same three buttons must show the attacking
		// labels.
		Assert.Equal (new string[] { "Passe", "Chute", "Drible" }, match.TextCommandButtons.Select (button => button.text));
	}
}
