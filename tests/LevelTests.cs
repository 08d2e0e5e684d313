/*
 * Runs the level scenes through the shared harness and checks the results. Tests load a scene with
 * Start or Host.Load, then drive it with Run commands: "wait" advances time, "key" holds a key for
 * a span, "call" invokes a method and "send" delivers a contact message. They then read found
 * objects, static fields of the game's classes and PlayerPrefs. Where a test changes static
 * variables after loading, it reloads with Host.Load and runs one Host.Frame before asserting,
 * because the values set in the base constructor were already read by then.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	/// <summary>
	/// Looked up afresh on every call, so after a Host.Load it reads the GameManager of the newly
	/// loaded level.
	/// </summary>
	static int Target() {
		return Find("GameManager").GetComponent<GameManager>().LevelTarget;
	}

	static Controller Shark() {
		return Find("Shark").GetComponent<Controller>();
	}

	[Fact]
	public void LevelStartsWithADrawnTargetAndItsTimer() {
		Start("LevelSelection");
		// Picking level one on the selection screen loads Level1; the 0.1 s wait lets that load
		// happen at the end of a frame.
		Run("call Buttons Level1", "wait 0.1");
		Assert.Equal("Level1", Scene);
		Assert.Equal(1, Pref("Level"));
		Assert.InRange(Target(), 3, 4);
		Assert.Equal("0/" + Target(), Text("CounterText"));
		// The timer's start depends on the drawn target, 65 s for 3 and 75 s for 4, and the
		// InRange allows for the 0.1 s already waited.
		float time = Target() == 3 ? 65f : 75f;
		Assert.InRange(TimeManager.guiTime, time - 0.2f, time);
		// The text shows whole seconds left: with a target of 3, 65 - 0.1 = 64.9 reads as 01:04.
		Assert.Equal(Target() == 3 ? "01:04" : "01:14", Text("TimerText"));
		Run("wait 1");
		Assert.InRange(TimeManager.guiTime, time - 1.2f, time - 1f);
		Assert.Equal(113f, Find("HealthCroc").GetComponent<GUITexture>().pixelInset.width);
		Assert.Equal(0, Pref("LevelScore"));
		Assert.Contains("Collect 4 RINGS", Text("TaskText"));
	}

	[Fact]
	public void KillTargetDrawRestartsPastTwelveAndARetryKeepsIt() {
		// Preset before Start so the level reads them when it loads. A stored task of 7 is kept as
		// the target, sets 80 s on the timer and raises _limitInc from 8 to 9.
		StaticVariables._presentKillTask = 7;
		StaticVariables._limitInc = 8;
		Start("Level1");
		Assert.Equal(7, Target());
		Assert.InRange(TimeManager.guiTime, 79.9f, 80f);
		Assert.Equal(9, StaticVariables._limitInc);
		// With a stored task of 12, the level draws a fresh target of 3 or 4, as on a first start.
		StaticVariables._presentKillTask = 12;
		StaticVariables._limitInc = 5;
		Host.Load("Level1");
		Host.Frame();
		Assert.InRange(Target(), 3, 4);
		// With _retryMission set, the stored 9 is kept as is, here in Level2.
		StaticVariables._retryMission = true;
		StaticVariables._presentKillTask = 9;
		Host.Load("Level2");
		Host.Frame();
		Assert.Equal(9, Target());
	}

	[Fact]
	public void SharkSwimsTurnsAndJumps() {
		Start("Level1");
		Transform shark = Find("Shark").transform;
		Animation animation = shark.GetComponent<Animation>();
		// Holds the key until it is released, unlike "key", which releases it after the given
		// seconds.
		Host.Hold(KeyCode.UpArrow, true);
		Run("wait 1");
		Assert.True(shark.position.z > 5f);
		Assert.True(animation.IsPlaying("Quick Swim"));
		Assert.True(Find("SwimShark").GetComponent<AudioSource>().isPlaying);
		Host.Hold(KeyCode.UpArrow, false);
		Run("key LeftArrow 1");
		// Turning left makes the yaw negative, which eulerAngles reports as 360 minus the turn, so
		// 300 to 340 means a turn of 20 to 60 degrees in one second.
		Assert.InRange(shark.eulerAngles.y, 300f, 340f);
		Run("key Space");
		Assert.True(Shark().Jumping && Controller.Attacking);
		Assert.True(animation.IsPlaying("Jump"));
		Assert.True(shark.GetComponent<Rigidbody>().velocity.y > 0f);
		Assert.Equal(1, Count("sound SHARK JUMP"));
		// Jumping and attacking end within 2.1 s, and the jump button alone sets attacking again.
		Run("wait 2.1");
		Assert.False(Shark().Jumping || Controller.Attacking);
		Run("call Shark JumpBtn");
		Assert.True(Controller.Attacking);
	}

	[Fact]
	public void SharkContactsTrackWaterAndGroundAndThrowObjects() {
		Start("Level1");
		Run("send Shark OnCollisionStay Sea");
		Assert.True(Shark().inWater && !Shark().onGround);
		// A Sand contact clears inWater, so the two flags never hold together here.
		Run("send Shark OnCollisionStay Sand");
		Assert.True(Shark().onGround && !Shark().inWater);
		Run("wait 0.5");
		Assert.InRange(Controller.Health, 90f, 95f);
		Run("send Shark OnCollisionExit Sand", "wait 0.5");
		// The same 90 to 95 band after another half second off the sand expects little or no
		// further loss once the contact ends.
		Assert.InRange(Controller.Health, 90f, 95f);
		Run("send Shark OnTriggerStay water_plane_top");
		Assert.True(Controller.StillInWater);
		Run("send Shark OnTriggerExit water_plane_top");
		Assert.False(Controller.StillInWater);
		Run("send Shark OnCollisionEnter Box");
		Assert.True(Find("Box").GetComponent<Rigidbody>().velocity.y > 0f);
		Assert.Equal(1, Count("sound HitBox"));
	}

	[Fact]
	public void TouchedPeopleScreamBleedAndScore() {
		Start("Level1");
		Run("send Person1 OnTriggerEnter Shark");
		Assert.Equal(1, Count("sound GuyScream"));
		Assert.True(Find("2ndCamBlood").GetComponent<ParticleSystem>().isPlaying);
		// On the frame of contact the person still exists; it is gone within 0.1 s, and by then it
		// has scored 100 and counted one target.
		Assert.True(Find("Person1"));
		Run("wait 0.1");
		Assert.Null(Find("Person1"));
		Assert.Equal(100, Pref("LevelScore"));
		Assert.Equal(1, GameManager.TargetsFinished);
		// Camera angle 3 switches the blood effect from 2ndCamBlood to BloodParticle for the
		// second victim.
		StaticVariables._selectedCamAngle = 3;
		Run("send Person2 OnTriggerEnter Shark", "wait 0.2");
		Assert.Equal(1, Count("sound GirlScream"));
		Assert.True(Find("BloodParticle").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal("200", Text("ScoreHUD"));
	}

	[Fact]
	public void KillingTheTargetWinsTheLevel() {
		Start("LevelSelection");
		Run("call Buttons Level1", "wait 0.1");
		int target = Target();
		// Assumes the scene holds Person1 up to PersonN for a drawn target of 3 or 4.
		for (int i = 1; i <= target; i++) {
			Run("send Person" + i + " OnTriggerEnter Shark");
		}
		Run("wait 0.2");
		Assert.True(Find("WinMusic").GetComponent<AudioSource>().isPlaying);
		Assert.False(Shown("HealthBarObjs"));
		Run("wait 1.7");
		Assert.False(Shown("Controlls") || Shown("InGameCanvas"));
		// By then the win page has slid into place at local x 0.
		Assert.Equal(0f, Find("LevelWinPage").transform.localPosition.x);
		Assert.Equal(2, Pref("TotalLevelsUnlocked"));
		Assert.Equal(2, Pref(SharkGameEnum._islandUnlocked));
		// A level score of 300 or 400 sits in the lowest cash tier, which pays 500.
		Assert.Equal(500, Pref(SharkGameEnum._inGameCash));
		Assert.Equal((target * 100).ToString(), Text("ScoreText"));
		Assert.Contains(Text("BonusScore"), new[] { "40", "50" });
		Assert.Equal(Pref("TotalScore").ToString(), Text("TotalScore"));
		Run("wait 1");
		Assert.Equal(1, Count("calling add in LEVEL COMP"));
	}

	[Fact]
	public void WinCashFollowsTheScoreTier() {
		Start();
		// Each row pairs a LevelScore with the expected cash. For example, 499 pays 500 and 500
		// pays 750, so each tier starts at the score that first reaches it.
		int[,] tiers = { { 499, 500 }, { 500, 750 }, { 1000, 900 }, { 2999, 1000 }, { 3000, 1250 } };
		for (int i = 0; i < tiers.GetLength(0); i++) {
			PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 0);
			Host.Load("Level2");
			Host.Frame();
			PlayerPrefs.SetInt("LevelScore", tiers[i, 0]);
			// Forcing 20 finished targets wins the level at once; the cash is reset beforehand so
			// each row reads one award alone.
			GameManager.TargetsFinished = 20;
			Run("wait 1.1");
			Assert.Equal(tiers[i, 1], Pref(SharkGameEnum._inGameCash));
		}
		// One buySharks popup per win, and the loop wins five times.
		Assert.Equal(5, Count("Calling buySharks popup"));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel() {
		Start("Level1");
		int target = Target();
		// With 0.5 s left, one second is enough to run out; the timer stops at 0 and does not go
		// negative.
		TimeManager.guiTime = 0.5f;
		Run("wait 1");
		Assert.True(Shown("LevelFailPage"));
		Assert.False(Shown("HealthBarObjs") || Shown("Controlls"));
		Assert.True(Find("LevelFailMusic").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0f, TimeManager.guiTime);
		// The failed level stores its target, so a retry can keep it.
		Assert.Equal(target, StaticVariables._presentKillTask);
		Run("wait 1");
		Assert.Equal(1, Count("calling add in LEVEL FAIL"));
	}

	[Fact]
	public void BulletsDrainHealthUntilTheLevelFails() {
		Start("Level1");
		Run("call Buttons ShootBtnAction", "send Shark OnCollisionEnter Bullet(Clone)");
		// One bullet takes 20 from 100, and the collision removes the bullet.
		Assert.Equal(80f, Controller.Health);
		Assert.Null(Find("Bullet(Clone)"));
		// Four more hits take health from 80 to 0, which fails the level.
		for (int i = 0; i < 4; i++) {
			Run("call Buttons ShootBtnAction", "send Shark OnCollisionEnter Bullet(Clone)");
		}
		Assert.True(Shown("LevelFailPage"));
		Assert.False(Shown("HealthBarObjs"));
		Assert.True(TimeManager.LevelFailed);
	}

	[Fact]
	public void QuitPopUpPausesAndYesFails() {
		Start("Level1");
		Run("call GameManager QuitLevelPopUp");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("HealthBarObjs") || Shown("Controlls"));
		float left = TimeManager.guiTime;
		Run("wait 1");
		// A timeScale of 0 freezes the countdown for the whole second.
		Assert.Equal(left, TimeManager.guiTime);
		Run("call GameManager NoQuitLevel");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("HealthBarObjs") && Shown("Controlls"));
		Run("call GameManager YesQuitLevel");
		Assert.True(Shown("LevelFailPage"));
		Assert.True(TimeManager.LevelFailed);
	}

	[Fact]
	public void ShooterFiresAtThePlayerInRange() {
		Start("Level1");
		Run("wait 2");
		Assert.Null(Find("Bullet(Clone)"));
		// About one second forward brings the shark near enough that a shot follows within 1.3 s.
		// The bullet travels toward -z, back at the shark, and is gone a second later.
		Run("key UpArrow 1", "wait 1.3");
		Assert.True(Find("Bullet(Clone)").GetComponent<Rigidbody>().velocity.z < 0f);
		Assert.True(Find("Shooter").transform.forward.z < -0.9f);
		Assert.Equal(1, Count("sound Gun"));
		Run("wait 1");
		Assert.Null(Find("Bullet(Clone)"));
	}

	[Fact]
	public void SwitchSwapsBodiesAndShootFiresFromTheActiveOne() {
		PlayerPrefs.SetInt("SelectedShark", 3);
		PlayerPrefs.SetInt("SelectedRobot", 2);
		Start("Level1");
		Assert.True(Shown("ShootButton") && Shown("Shark"));
		Run("key UpArrow 0.5", "key LeftArrow 0.5", "wait 0.5", "call Buttons SwitchBtn");
		Transform shark = Find("Shark").transform, robot = Find("Robot2").transform;
		Assert.True(Shown("Robot2"));
		Assert.False(Shown("Shark") || Shown("SharkCamera") || Shown("Robot1"));
		// The robot takes the shark's place 1.8 units higher with the same rotation; switching
		// back mirrors this.
		Assert.True(robot.position == shark.position + new Vector3(0f, 1.8f, 0f));
		Assert.Equal(shark.rotation, robot.rotation);
		Run("call Buttons ShootBtnAction");
		Rigidbody bullet = Find("Bullet(Clone)").GetComponent<Rigidbody>();
		Assert.True(bullet.velocity == robot.forward * 100f);
		// The bullet moves 100 units a second along the robot's forward and has already taken one
		// 0.02 s step past BulletSpawn, 2 units.
		Assert.True(bullet.transform.position == GameObject.Find("BulletSpawn").transform.position + bullet.velocity * 0.02f);
		Run("wait 2.1");
		Assert.Null(Find("Bullet(Clone)"));
		Run("call Buttons SwitchBtn");
		Assert.True(Shown("Shark") && Shown("SharkCamera") && !Shown("Robot2"));
		Assert.True(shark.position == robot.position + new Vector3(0f, 1.8f, 0f));
	}

	[Fact]
	public void UnknownRobotFallsBackAndSharkOneCannotShoot() {
		PlayerPrefs.SetInt("SelectedShark", 1);
		// Robot 9 does not exist, so switching falls back to Robot1, and shark 1 gets no shoot
		// button.
		PlayerPrefs.SetInt("SelectedRobot", 9);
		Start("Level1");
		Assert.False(Shown("ShootButton"));
		Run("call Buttons ShootBtnAction");
		Assert.Null(Find("Bullet(Clone)"));
		Run("call Buttons SwitchBtn");
		Assert.True(Shown("Robot1"));
	}

	[Fact]
	public void RobotWalksTurnsAndBacksOffObjects() {
		Start("Level1");
		Run("call Buttons SwitchBtn");
		Transform robot = Find("Robot1").transform;
		Vector3 at = robot.position;
		Run("key UpArrow 0.5");
		Assert.True(robot.position.z > at.z + 2f);
		Assert.Equal("state Walk", robot.GetComponent<Animator>().ToString());
		Run("wait 0.5");
		Assert.Equal("state Idle", robot.GetComponent<Animator>().ToString());
		Run("key LeftArrow 0.5");
		Assert.InRange(robot.eulerAngles.y, 330f, 350f);
		at = robot.position;
		Run("send Robot1 OnCollisionEnter Rock");
		// Hitting a rock pushes the robot back by 0.1 to 0.2 units and blocks it for a while;
		// after half a second it can walk again.
		Assert.InRange(Vector3.Distance(at, robot.position), 0.1f, 0.2f);
		at = robot.position;
		Run("key UpArrow 0.2");
		Assert.True(robot.position == at);
		Run("wait 0.5", "key UpArrow 0.2");
		Assert.False(robot.position == at);
		// A near-zero cross product means the move ran along the robot's own forward.
		Assert.True(Vector3.Cross(robot.position - at, robot.forward).magnitude < 0.01f);
		Vector3 forward = robot.forward;
		// Tilts the robot by 30 and -20 degrees; within half a second it stands upright again and
		// keeps its heading.
		robot.rotation = Quaternion.Euler(30f, robot.eulerAngles.y, -20f);
		Run("wait 0.5");
		Assert.True(Vector3.Distance(robot.rotation * Vector3.up, Vector3.up) < 0.001f);
		Assert.True(Vector3.Distance(robot.forward, forward) < 0.001f);
	}

	[Fact]
	public void CameraFollowsTheSharkAndWalkersPace() {
		Start("Level1");
		Run("key UpArrow 0.5", "key RightArrow 0.5", "wait 1");
		Transform camera = Find("SharkCamera").transform, target = Find("CamLookAt").transform;
		// The camera is expected about 10 units behind CamLookAt along the shark's forward, within
		// 0.5 in x and z and 4 to 5.1 units above.
		Vector3 behind = target.position - Find("Shark").transform.forward * 10f;
		Assert.InRange(camera.position.x - behind.x, -0.5f, 0.5f);
		Assert.InRange(camera.position.z - behind.z, -0.5f, 0.5f);
		Assert.InRange(camera.position.y - target.position.y, 4f, 5.1f);
		Transform walker = Find("Person1").transform;
		// The walker covers about two units in six seconds.
		Assert.InRange(walker.position.x, -19.5f, -18.5f);
		Run("wait 6");
		Assert.InRange(walker.position.x, -17.5f, -16.5f);
	}

	[Fact]
	public void IntroShowsShootAndSwitchThenPlays() {
		// Loaded directly without Boot, so the intro runs on the harness's fresh state.
		Host.Load("IntroScene");
		Run("wait 1.6");
		Assert.False(Shown("EnemyRobo1") || Shown("EnemyRobo2") || Shown("StartPopup"));
		Run("wait 1");
		Assert.True(Shown("StartPopup"));
		Run("call Intro ShootBtnAction");
		Assert.True(Find("ShootEffect").GetComponent<ParticleSystem>().isPlaying);
		Run("wait 2.1");
		Assert.True(Shown("SwitchPopup"));
		Run("call Intro SwitchRoboBtnAction", "wait 0.5");
		// Within 0.5 s of pressing switch, the robot stands at (0, 2, 7).
		Assert.True(Find("RoboAnim").transform.position == new Vector3(0f, 2f, 7f));
		Run("wait 3");
		Assert.True(Shown("Shark") && Shown("SharkCamera") && Shown("PlayPopup"));
		Assert.False(Shown("RoboAnim") || Shown("RoboCam"));
		Assert.Equal(1, StaticVariables._sharkSelected);
		Assert.False(Shown("WinText"));
		// Forcing 20 finished targets shows the win text within 2.1 s, even in the intro.
		GameManager.TargetsFinished = 20;
		Run("wait 2.1");
		Assert.True(Shown("WinText"));
		Run("call Intro PlayGameBtnAction", "wait 0.1");
		Assert.Equal("Level1", Scene);
	}
}
