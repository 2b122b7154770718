/*
 * Drives the player scripts by hand, calling Start, Update and the trigger handlers directly on
 * objects that SceneTest builds, then checks positions, flags and played sounds. Running, jumping
 * and ceiling hits are traced frame by frame using the 0.02 s deltaTime the base class sets.
 * Deaths are finished by advancing Time.time and resuming the waiting coroutines.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
	[Fact]
	public void RunsJumpsAndFallsOnTheGround() {
		var player = Player();
		var move = player.GetComponent<scriptMoveDotC>();
		var controller = player.GetComponent<CharacterController>();
		move.Start();
		controller.isGrounded = true;
		Input.axes["Horizontal"] = 1;
		move.Update();
		// With axis 1 and a grounded controller, one frame moves right by 18 x 0.02 and down by a
		// step of 160 x 0.02 x 0.02.
		Assert.Equal(new Vector3(18 * 0.02f, -160 * 0.02f * 0.02f, 0), player.transform.position);

		Input.buttonsDown.Add("Jump");
		// The frame starts at z 3 and is expected to end at z 0, so movement keeps the player on
		// the z = 0 plane, while x and y are measured from zero again.
		player.transform.position = new Vector3(0, 0, 3);
		move.Update();
		Assert.Equal(new Vector3(0.36f, (72 - 3.2f) * 0.02f, 0), player.transform.position);
		Assert.Equal(new[] { player.audio.clip }, AudioSource.played);

		Input.buttonsDown.Clear();
		Input.buttonsUp.Add("Jump");
		// Position is reset but vertical speed is not: the y result still builds on the 72 - 3.2
		// of the jump frame, and airborne x uses 27 rather than 18.
		controller.isGrounded = false;
		player.transform.position = Vector3.zero;
		move.Update();
		Assert.Equal(new Vector3(27 * 0.02f, (68.8f - 16 - 3.2f) * 0.02f, 0), player.transform.position);
	}

	[Fact]
	public void DiesOnATrapAndComesBackASecondLater() {
		var player = Player(2, 3);
		var respawn = player.GetComponent<scriptDotCRespawn>();
		// Start runs before the move to (9, 1), so the respawn point stays at the spawn position
		// (2, 3), which is where the death sends him.
		respawn.Start();
		player.transform.position = new Vector3(9, 1, 0);
		Make().AddComponent<scriptTraps>().OnTriggerEnter(player.collider);
		Assert.False(player.renderer.enabled);
		Assert.False(player.collider.enabled);
		Assert.False(player.GetComponent<scriptMoveDotC>().isAlive);
		Assert.Equal(new Vector3(2, 3, 0), player.transform.position);
		Assert.Equal(new[] { respawn.death }, AudioSource.played);

		// Setting the clock to one second and resuming coroutines completes the wait, and that
		// re-enables the renderer, the collider and movement.
		Time.time = 1;
		MonoBehaviour.ResumeCoroutines();
		Assert.True(player.renderer.enabled);
		Assert.True(player.collider.enabled);
		Assert.True(player.GetComponent<scriptMoveDotC>().isAlive);
	}

	[Fact]
	public void AHitAboveStopsTheRiseADeadPlayerStaysAndPseudo3DMovesTheCamera() {
		var player = Player();
		var move = player.GetComponent<scriptMoveDotC>();
		player.GetComponent<CharacterController>().collisionFlags = CollisionFlags.Above;
		move.Update();
		// With a hit above, the y step is (-2 - 3.2) x 0.02 rather than the -3.2 x 0.02 of the
		// first test's grounded frame.
		Assert.Equal(new Vector3(0, (-2 - 3.2f) * 0.02f, 0), player.transform.position);
		// Once isAlive is false, the same input no longer moves him.
		move.isAlive = false;
		Input.axes["Horizontal"] = 1;
		move.Update();
		Assert.Equal(new Vector3(0, (-2 - 3.2f) * 0.02f, 0), player.transform.position);

		Camera.main = Make("MainCamera", 1, 2).AddComponent<Camera>();
		// Start is called again after setting the pref, which takes the camera from x 1 to -4 and
		// turns it 15 degrees about y.
		PlayerPrefs.SetInt("Camera", 1);
		move.Start();
		Assert.Equal(new Vector3(-4, 2, 0), Camera.main.transform.position);
		Assert.Equal(15, Camera.main.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void CheckpointsMoveTheRespawnPoint() {
		var player = Player(1, 2);
		var respawn = player.GetComponent<scriptDotCRespawn>();
		respawn.checkpointSound = new AudioClip();
		respawn.Start();
		// posX and posY are taken from the player's position when Start runs.
		Assert.Equal((1f, 2f), (respawn.posX, respawn.posY));
		respawn.OnTriggerEnter(Make("Checkpoint", 5, 3).AddComponent<Collider>());
		Assert.Equal((5f, 3f), (respawn.posX, respawn.posY));
		Assert.Equal(new[] { respawn.checkpointSound }, AudioSource.played);
	}

	[Fact]
	public void AnEnemyKillsThePlayerAndTurnsOnAnythingElseButAPlayerCube() {
		var player = Player(2, 0);
		player.GetComponent<scriptDotCRespawn>().Start();
		player.transform.position = new Vector3(6, 0, 0);
		var enemy = Make("Enemy").AddComponent<scriptEnemyMove>();
		enemy.OnTriggerEnter(player.collider);
		Assert.False(player.GetComponent<scriptMoveDotC>().isAlive);
		Assert.Equal(new Vector3(2, 0, 0), player.transform.position);
		Time.time = 1;
		MonoBehaviour.ResumeCoroutines();
		Assert.True(player.GetComponent<scriptMoveDotC>().isAlive);
		Assert.Equal(0, enemy.state);

		var wall = Make("Wall").AddComponent<Collider>();
		var cube = Make("PlayerCube").AddComponent<Collider>();
		// Each hit on a Wall flips state, first to 1 and then back to 0, while a PlayerCube leaves
		// it unchanged.
		foreach(int state in new[] { 1, 0 }) {
			enemy.OnTriggerEnter(wall);
			Assert.Equal(state, enemy.state);
			enemy.OnTriggerEnter(cube);
			Assert.Equal(state, enemy.state);
		}
	}
}
