/*
 * Drives the game end to end through the host: Run boots with Play.Boot and feeds lines to Play.Do
 * just as Main would read them, and each test then looks up scene objects by the names Play.Build
 * gives them. Every number in a line is seconds of 0.02 s steps, and keys or axes on a line are
 * released when it ends. Of, Won and Fade throw when the named object is absent from the current
 * scene.
 */
using UnityEngine;
using Xunit;

// One class: the stand-ins keep static state, which Play.Boot starts afresh.
public class GameTests {
	// From the boot to level2 with instructions and level1 won.
	static string[] toLevel2 = { "0.02", "touch theHub", "1", "touch level1", "1", "touch theHub", "1", "touch level2", "1" };

	static void Run (params string[] lines) {
		Play.Boot();
		foreach (string line in lines) {
			Play.Do(line);
		}
	}

	static T Of<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static bool Won (string level) {
		return Of<GameControl>("GameControl").isLevelWon(level);
	}

	static float Fade () {
		return Of<Renderer>("Screen Fade").material.color.a;
	}

	static void Near (Vector3 v, float x, float y, float z) {
		// Each axis may be off by less than 0.01.
		Assert.Equal(new[] { x, y, z }, new[] { v.x, v.y, v.z }, (a, b) => System.Math.Abs(a - b) < 0.01f);
	}

	[Fact]
	public void BootKeepsControllersAndLoadsInstructions () {
		Play.Boot();
		Assert.Equal("init", Application.loadedLevelName);
		Play.Do("0.1");
		Assert.Equal("instructions", Application.loadedLevelName);
		Assert.True(Of<AudioSource>("Sound Control").isPlaying);
		Assert.False(Won("instructions"));
	}

	[Fact]
	public void BallIsLockedWhileTheScreenFadesInThenEachModeDrives () {
		Run("0.02", "0.5 Horizontal=1");
		Rigidbody ball = Of<Rigidbody>("Player");
		Assert.Equal(0, ball.angularVelocity.x);
		Assert.Same(Of<Movement>("Player").slowMaterial, Of<Collider>("Player").sharedMaterial);
		Assert.Equal(0.5f, Fade(), 2);
		Play.Do("0.52");
		Play.Do("0.02 Horizontal=1");
		// AddTorque adds torque × 0.02 per step, so 3 after one step is a torque of 150; holding G
		// raises that step's gain to 3.3.
		Near(ball.angularVelocity, 3, 0, 0);
		Play.Do("0.02 G Horizontal=1");
		Near(ball.angularVelocity, 6.3f, 0, 0);
		Assert.Same(Of<Movement>("Player").fastMaterial, Of<Collider>("Player").sharedMaterial);
		Play.Do("0.02 F Vertical=1");
		Near(ball.angularVelocity, 0.63f, 0, 10);
	}

	[Fact]
	public void LinkWinsItsLevelFadesOutAndLoadsASecondLaterButOnlyForTheBall () {
		Run("0.02");
		// A collider not on the Player touches the link, and nothing is won.
		GameObject.Find("theHub").SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Play.Do("1.1");
		Assert.False(Won("instructions"));
		Play.Do("touch theHub");
		Assert.True(Won("instructions"));
		Assert.False(Of<Movement>("Player").canMove);
		Play.Do("0.98");
		// Alpha rises 0.98 in 0.98 s, and the scene changes one step later, a second after the
		// touch.
		Assert.Equal(0.98f, Fade(), 2);
		Play.Do("0.02");
		Assert.Equal("theHub", Application.loadedLevelName);
	}

	[Fact]
	public void HubLinkLoadsTheWinScreenOnlyWhenAllFourAreWon () {
		Run(toLevel2);
		Play.Do("touch theHub");
		Play.Do("1");
		Assert.Equal("theHub", Application.loadedLevelName);
		Play.Do("touch level3");
		Play.Do("1");
		Play.Do("touch theHub");
		Play.Do("1");
		Assert.Equal("winScreen", Application.loadedLevelName);
	}

	[Fact]
	public void WinScreenFadesInAndDarkensTheRingsAndThePlane () {
		Run(toLevel2);
		Play.Do("touch theHub");
		Play.Do("1");
		Play.Do("touch level3");
		Play.Do("1");
		Play.Do("touch theHub");
		Play.Do("1.5");
		Assert.Equal(0.5f, Fade(), 2);
		Assert.Equal(0.9f, Of<Renderer>("Ring1").material.color.g, 2);
		Assert.Equal(0.6f, Of<Renderer>("Plane").material.color.a, 2);
	}

	[Fact]
	public void DeathLoadsInstructionsUntilItIsWonThenTheHubOnceADeath () {
		// Drops the ball well below the -10 deathHeight that Course sets.
		Run("1.1", "at 0 -20 0", "0.5");
		Assert.Equal(0.5f, Fade(), 2);
		Play.Do("0.52");
		Assert.Equal("instructions", Application.loadedLevelName);
		// Run boots again, clearing saved wins, before replaying toLevel2.
		Run(toLevel2);
		Play.Do("at 0 -20 0");
		Play.Do("1.02");
		Assert.Equal("theHub", Application.loadedLevelName);
	}

	[Fact]
	public void HubHidesOnlyTheWonLevelsMarkers () {
		Run(toLevel2);
		Play.Do("touch theHub");
		Play.Do("1.02");
		Assert.Null(GameObject.Find("instructionsWin"));
		Assert.Null(GameObject.Find("level2Win"));
		Assert.NotNull(GameObject.Find("level3Win"));
	}

	[Fact]
	public void CameraStandsOffTheBallFacingIt () {
		Run("0.02", "at 1 2 3", "1");
		// The camera ends (10, 10, 10) from the ball at (1, 2, 3), so its facing is (-1, -1, -1)
		// divided by √3.
		Near(GameObject.Find("Main Camera").transform.position, 11, 12, 13);
		Near(GameObject.Find("Main Camera").transform.forward, -0.58f, -0.58f, -0.58f);
	}

	[Fact]
	public void ShadowStandsAboveTheBallFacingIt () {
		Run("0.02", "at 1 2 3", "0.02");
		// The shadow sits 5 above the ball and looks straight down.
		Near(GameObject.Find("Shadow").transform.position, 1, 7, 3);
		Near(GameObject.Find("Shadow").transform.forward, 0, -1, 0);
	}

	[Fact]
	public void SignFacesTheCamera () {
		Run("0.02", "at 1 2 3", "0.1");
		// (0.53, 0.58, 0.62) is (11, 12, 13), the camera spot from the test above, divided by its
		// length 20.83.
		Near(GameObject.Find("Sign").transform.forward, 0.53f, 0.58f, 0.62f);
	}

	[Fact]
	public void FogScrollsWithTime () {
		Run("0.02", "0.5");
		Vector2 offset = Of<Renderer>("Fog").material.mainTextureOffset;
		// After 26 steps Time.time is 0.52 s.
		Assert.Equal(-0.13f, offset.x, 3);
		Assert.Equal(0.13f, offset.y, 3);
	}

	[Fact]
	public void WindmillKeepsItsSpin () {
		Run("0.04");
		// ObjectRotation's yRotation shows up as y spin on the windmill's body.
		Near(Of<Rigidbody>("Windmill").angularVelocity, 0, Of<ObjectRotation>("Windmill").yRotation, 0);
	}

	[Fact]
	public void BallSoundFollowsItsSpin () {
		Run("1.04", "0.2 Horizontal=1");
		Assert.Equal(0.4f, Of<AudioSource>("Player").volume, 2);
		Assert.Equal(0.94f, Of<AudioSource>("Player").pitch, 2);
		Play.Do("1 Horizontal=1");
		Assert.Equal(1, Of<AudioSource>("Player").volume);
	}

	[Fact]
	public void AmbientSoundFadesInAtTheStartAndOutAtTheExitUnlessThereIsNone () {
		Run("0.02", "2.5");
		AudioSource wind = Of<AudioSource>("Wind");
		Assert.Equal(0.5f, wind.volume, 2);
		Play.Do("touch theHub");
		Play.Do("0.5");
		Assert.Equal(0.25f, wind.volume, 2);
		Play.Do("0.5");
		Play.Do("0.02");
		// Turns off Sound with Wind and Water beneath it, so the exit runs with no ambient source,
		// and the level still loads.
		GameObject.Find("Sound").SetActiveRecursively(false);
		Play.Do("touch level1");
		Play.Do("1");
		Assert.Equal("level1", Application.loadedLevelName);
	}
}
