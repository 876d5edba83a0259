/*
 * Runs the registered levels as the console host does, tapping and pressing through
 * Program.Command and stepping engine frames. It checks intro, menu, soundboard, buttons, links
 * and outro by object state and the captured log.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests : WorldTest
{
	StringWriter m_Log = new StringWriter();

	public GameTests() {
		// Debug.Log writes to the console, so this captures what the game logs, such as level
		// loads.
		System.Console.SetOut(m_Log);
		Levels.Register();
	}

	static GameObject Find(string szName) {
		return Engine.Find(szName);
	}

	// the Game level, after its intro
	static Game StartGame() {
		Application.LoadLevel("Game");
		// LoadPendingLevel builds the level now instead of at the end of a frame.
		Engine.LoadPendingLevel();
		Run(3.6f);
		return (Game)Find("Game").GetComponent(typeof(Game));
	}

	[Fact]
	public void IntroRevealsTheMenu() {
		StartGame();
		foreach (string szName in new[] { "Presents", "Creepo", "Garnetia", "Picture", "Circle", "Start" })
			Assert.True(Find(szName).activeSelf, szName);
		Assert.False(Find("Picture2").activeSelf);
		Assert.Equal(1, Find("Circle").transform.localScale.x);
		Assert.Equal(1, Find("Circle").transform.localScale.y);
		Assert.Equal(0, Find("BlackScreen").renderer.material.color.a);
		Assert.Equal(170, Find("Soundboard").transform.position.x);
	}

	[Fact]
	public void IntroLeadsThroughLoadingToTheGame() {
		Application.LoadLevel("ChartboostIntro");
		Engine.LoadPendingLevel();
		// No ad is ever cached, so the intro leaves through its own timeout within 3.04 s, and
		// loading hands on to the game within 0.1 s more.
		Run(3.04f);
		Assert.Equal("PreGameLoading", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(Find("Game").GetComponent(typeof(Game)));
		Assert.False(Find("ChartboostIntro"));
	}

	[Fact]
	public void StartBringsInTheSoundboardOnce() {
		Game game = StartGame();
		Program.Command("tap Start");
		Run(0.6f);
		Assert.Equal(-170, Find("Menu").transform.position.x);
		Assert.Equal(0, Find("Soundboard").transform.position.x);
		Assert.False(game.m_StartButton.controlIsEnabled);
		Assert.Equal(1, game.m_StartButton.transform.localScale.x);
		// The first tap disabled the button, and UIActionBtn invokes nothing while disabled, so
		// the split below finds the start sound logged once.
		Program.Command("tap Start");
		Run(0.6f);
		Assert.Single(m_Log.ToString().Split("play StartSound")[1..]);
	}

	[Fact]
	public void SoundButtonPlaysAndNudges() {
		Game game = StartGame();
		Program.Command("tap ButtonHi");
		Run(0.1f);
		Assert.NotEqual("ButtonHi", game.audio.clip.name);
		Engine.Frame(1 / 30f);
		Assert.Equal("ButtonHi", game.audio.clip.name);
		Assert.Equal(3, Find("ButtonHi").transform.localPosition.x);
		Run(0.5f);
		Assert.Equal(0, Find("ButtonHi").transform.localPosition.x);
	}

	[Fact]
	public void LinksOpenTheirPages() {
		StartGame();
		Program.Command("tap TheGarneTia");
		Program.Command("tap Like");
		// UIActionBtn calls through Invoke, so a frame is run before the log is read.
		Engine.Frame(1 / 30f);
		Assert.Contains("open http://www.youtube.com/user/thegarnetia", m_Log.ToString());
		Assert.Contains("open http://www.facebook.com/pages/Internet-Creepo-Soundboard/", m_Log.ToString());
	}

	[Fact]
	public void PictureButtonToggles() {
		StartGame();
		Program.Command("tap ButtonPicture");
		Engine.Frame(1 / 30f);
		Assert.False(Find("Picture").activeSelf);
		Assert.True(Find("Picture2").activeSelf);
		Program.Command("tap ButtonPicture");
		Engine.Frame(1 / 30f);
		Assert.True(Find("Picture").activeSelf);
		Assert.False(Find("Picture2").activeSelf);
	}

	[Fact]
	public void EscapeLeadsToTheOutroWhichQuits() {
		StartGame();
		// The key is down in the next frame, and the level asked for in that frame loads at its
		// end.
		Program.Command("key Escape");
		Engine.Frame(1 / 30f);
		Assert.Equal("ChartboostOutro", Application.loadedLevelName);
		Run(3.2f);
		Assert.True(Engine.QuitAsked);
	}
}
