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
		Assert.Equal(new Vector3(18 * 0.02f, -160 * 0.02f * 0.02f, 0), player.transform.position);

		Input.buttonsDown.Add("Jump");
		player.transform.position = new Vector3(0, 0, 3);
		move.Update();
		Assert.Equal(new Vector3(0.36f, (72 - 3.2f) * 0.02f, 0), player.transform.position);
		Assert.Equal(new[] { player.audio.clip }, AudioSource.played);

		Input.buttonsDown.Clear();
		Input.buttonsUp.Add("Jump");
		controller.isGrounded = false;
		player.transform.position = Vector3.zero;
		move.Update();
		Assert.Equal(new Vector3(27 * 0.02f, (68.8f - 16 - 3.2f) * 0.02f, 0), player.transform.position);
	}

	[Fact]
	public void DiesOnATrapAndComesBackASecondLater() {
		var player = Player(2, 3);
		var respawn = player.GetComponent<scriptDotCRespawn>();
		respawn.Start();
		player.transform.position = new Vector3(9, 1, 0);
		Make().AddComponent<scriptTraps>().OnTriggerEnter(player.collider);
		Assert.False(player.renderer.enabled);
		Assert.False(player.collider.enabled);
		Assert.False(player.GetComponent<scriptMoveDotC>().isAlive);
		Assert.Equal(new Vector3(2, 3, 0), player.transform.position);
		Assert.Equal(new[] { respawn.death }, AudioSource.played);

		Time.time = 1;
		MonoBehaviour.ResumeCoroutines();
		Assert.True(player.renderer.enabled);
		Assert.True(player.collider.enabled);
		Assert.True(player.GetComponent<scriptMoveDotC>().isAlive);
	}
}
