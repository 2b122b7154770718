/*
 * Drives the level scripts one call at a time, as the host would each frame, and checks where
 * objects end up, what shows and which sounds play. Each test builds its objects through the
 * shared Make and Player helpers and sets Time.deltaTime or Input.axes by hand. It then calls
 * FixedUpdate, Start, OnTriggerEnter, OnTriggerStay or OnGUI directly, so no frame loop runs.
 * Removal is checked through the implicit bool of UnityEngine.Object, which turns false once
 * Destroy has marked an object.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {
	[Fact]
	public void EnemiesMoveAlongTheirAxisAndBackwardsInState1() {
		var enemy = Make("Enemy").AddComponent<scriptEnemyMove>();
		enemy.speed = 2;
		// At speed 2 and a quarter second per step, one FixedUpdate moves the enemy 2 × 0.25 = 0.5
		// along x.
		Time.deltaTime = 0.25f;
		enemy.FixedUpdate();
		Assert.Equal(new Vector3(0.5f, 0, 0), enemy.transform.position);
		// With direction 1 and state 1, the same 0.5 step goes to negative y instead, while x
		// stays at 0.5.
		enemy.direction = 1;
		enemy.state = 1;
		enemy.FixedUpdate();
		Assert.Equal(new Vector3(0.5f, -0.5f, 0), enemy.transform.position);
	}

	[Fact]
	public void PlatformsGoRightToTheirLimitThenLeft() {
		var platform = Make("Platform").AddComponent<scriptMovingBlocks>();
		platform.speed = 1;
		platform.limitRight = 0.5f;
		// Each step moves 1 × 0.25: right to the limit 0.5, back down to 0, then right again.
		Time.deltaTime = 0.25f;
		foreach(float x in new[] { 0.25f, 0.5f, 0.25f, 0, 0.25f }) {
			platform.FixedUpdate();
			Assert.Equal(x, platform.transform.position.x);
		}
	}

	[Fact]
	public void BlinkingBlocksShowAfterTheirOffsetThenTakeTurns() {
		var block = Make("Block").AddComponent<scriptDisappearBlocks>();
		block.gameObject.AddComponent<Renderer>();
		block.gameObject.AddComponent<Collider>();
		block.offset = 0.5f;
		block.timeOn = 0.75f;
		block.timeOff = 0.25f;
		// Checked before each 0.25 s step, the block is hidden at 0 and 0.25 (before the 0.5
		// offset). It is then shown for three checks (0.75 s on), hidden for one (0.25 s off) and
		// shown again, with renderer and collider switching together.
		Time.deltaTime = 0.25f;
		block.Start();
		foreach(bool shown in new[] { false, false, true, true, true, false, true }) {
			Assert.Equal((shown, shown), (block.renderer.enabled, block.collider.enabled));
			block.FixedUpdate();
		}
	}

	[Fact]
	public void VanishingObjectsGoWhenThePlayerTouchesThem() {
		var thing = Make().AddComponent<scriptDisappear>();
		// A collider on an Enemy object leaves the thing in place, while the player's collider
		// destroys it.
		thing.OnTriggerEnter(Make("Enemy").AddComponent<Collider>());
		Assert.True(thing.gameObject);
		thing.OnTriggerEnter(Player().collider);
		Assert.False(thing.gameObject);
	}

	[Fact]
	public void ButtonsOpenTheirDoors() {
		var button = Make("Button").AddComponent<scriptButton>();
		button.linkedDoor = Make("Door");
		button.doorSound = new AudioClip();
		button.OnTriggerEnter(Player().collider);
		// The door and the button itself are both destroyed, so the OR of their implicit bools is
		// false.
		Assert.False(button.linkedDoor || button.gameObject);

		var plate = Make("Button").AddComponent<scriptButton3>();
		plate.linkedDoor = Make("Door");
		plate.doorSound = new AudioClip();
		// Here the script sits on the PlayerCube and receives the plate's collider, which removes
		// the plate and its door.
		Make("PlayerCube").AddComponent<scriptButton2>().OnTriggerEnter(plate.gameObject.AddComponent<Collider>());
		Assert.False(plate.linkedDoor || plate.gameObject);
		// The two door sounds are the only clips played, in the order the buttons fired.
		Assert.Equal(new[] { button.doorSound, plate.doorSound }, AudioSource.played);
	}

	[Fact]
	public void CoinsBuildTheBridge() {
		var bridge = Make("Bridge").AddComponent<scriptCoinMove>();
		var collector = Player().AddComponent<scriptCoin>();
		collector.allCoins = bridge.gameObject;
		collector.coinSound = new AudioClip();
		// Each collected coin is moved onto the bridge at the current posX (10, then 11) at height
		// 121 and stops being a trigger; posX ends at 12 after two coins.
		foreach(float x in new[] { 10f, 11f }) {
			var coin = Make("Coin", 3, 4).AddComponent<Collider>();
			coin.isTrigger = true;
			collector.OnTriggerEnter(coin);
			Assert.Equal(new Vector3(x, 121, 0), coin.transform.position);
			Assert.False(coin.isTrigger);
		}
		Assert.Equal(12, bridge.posX);
		Assert.Equal(new[] { collector.coinSound, collector.coinSound }, AudioSource.played);
	}

	[Fact]
	public void CoinsLowerTheGateUntilTheLastRemovesIt() {
		var gate = Make("Gate", 0, 5).AddComponent<scriptCoinRemove>();
		gate.transform.localScale = new Vector3(1, 2, 1);
		var collector = Player().AddComponent<scriptCoin2>();
		collector.CoinDestroyer = gate.gameObject;
		collector.coinSound = new AudioClip();
		var coin = Make("Coin").AddComponent<Collider>();
		// One coin is destroyed and lowers the gate from y 5 to 4.5 and its y scale from 2 to 1,
		// but the gate survives; the next coin removes it.
		collector.OnTriggerStay(coin);
		Assert.False(coin.gameObject);
		Assert.Equal(new Vector3(0, 4.5f, 0), gate.transform.position);
		Assert.Equal(new Vector3(1, 1, 1), gate.transform.localScale);
		Assert.True(gate.gameObject);
		collector.OnTriggerStay(Make("Coin").AddComponent<Collider>());
		Assert.False(gate.gameObject);
		Assert.Equal(new[] { collector.coinSound, collector.coinSound }, AudioSource.played);
	}

	// a portal with two parts that take its colour
	static GameObject Portal(float x) {
		var portal = Make("Portal", x, 1);
		for(int i = 0; i < 2; i++)
			Make("part").AddComponent<Renderer>().transform.parent = portal.transform;
		return portal;
	}

	[Fact]
	public void PortalsSendThePlayerBesideTheGoalAsHeRunsAndColourBothOnTheFirstEntry() {
		var portal = Portal(0).AddComponent<scriptPortals>();
		var goal = Portal(20).AddComponent<scriptPortals>();
		portal.goalPortal = goal.gameObject;
		portal.portalColor = new Material();
		var player = Player();
		Input.axes["Horizontal"] = 1;
		// Running right (axis 1), the player lands 1.5 right of the goal at x 20, so at 21.5,
		// keeping y 1. The goal's firstIn becomes 1, and all four parts take the entering portal's
		// material.
		portal.OnTriggerEnter(player.collider);
		Assert.Equal(new Vector3(21.5f, 1, 0), player.transform.position);
		Assert.Equal(1, goal.firstIn);
		foreach(Transform part in portal.transform)
			Assert.Same(portal.portalColor, part.renderer.material);
		foreach(Transform part in goal.transform)
			Assert.Same(portal.portalColor, part.renderer.material);

		var firstColor = portal.portalColor;
		// A fresh material on the second entry must not recolour the entering portal's parts.
		portal.portalColor = new Material();
		// Running left (axis -1) puts the player 1.5 left of the goal: 20 − 1.5 = 18.5.
		Input.axes["Horizontal"] = -1;
		portal.OnTriggerEnter(player.collider);
		Assert.Equal(new Vector3(18.5f, 1, 0), player.transform.position);
		foreach(Transform part in portal.transform)
			Assert.Same(firstColor, part.renderer.material);

		var plain = Make("Portal").AddComponent<scriptPortals1>();
		plain.goalPortal = portal.gameObject;
		// The plain portal's goal sits at x 0, and the axis is still -1, so the player lands at 0
		// − 1.5 = -1.5.
		plain.OnTriggerEnter(player.collider);
		Assert.Equal(new Vector3(-1.5f, 1, 0), player.transform.position);

		var sound = player.AddComponent<scriptPortalSound>();
		sound.portalSound = new AudioClip();
		sound.OnTriggerEnter(Make("Portal").AddComponent<Collider>());
		Assert.Equal(new[] { sound.portalSound }, AudioSource.played);
	}

	[Fact]
	public void HintsShowTheirTextBoxWhenThePlayerEntersUntilTheOffTrigger() {
		var box = Make("TextBox").AddComponent<scriptTextBox>();
		box.text = "JUMP WITH SPACE";
		box.posx = 10;
		box.posy = 20;
		box.width = 300;
		box.height = 35;
		var hint = Make().AddComponent<scriptInstructions>();
		hint.textbox = box.gameObject;
		hint.hintSound = new AudioClip();
		// Start hides the text box until the player enters the hint trigger.
		hint.Start();
		Assert.False(box.gameObject.activeSelf);
		var player = Player().collider;
		hint.OnTriggerEnter(player);
		Assert.True(box.gameObject.activeSelf);
		Assert.Equal(new[] { hint.hintSound }, AudioSource.played);
		box.OnGUI();
		// The box draws its text as one label in the rect built from posx, posy, width and height.
		Assert.Equal((new Rect(10, 20, 300, 35), "JUMP WITH SPACE"), GUI.drawn[0]);
		var off = Make().AddComponent<scriptInstructionsOff>();
		off.textBox = box.gameObject;
		off.OnTriggerEnter(player);
		Assert.False(box.gameObject.activeSelf);
	}
}
