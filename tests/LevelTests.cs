/*
 * Checks scene-switching components by stepping the engine at 30 frames a second from a reset
 * world, asserting the level or quit flag just before and just after each expected moment.
 */
using UnityEngine;
using Xunit;

public class LevelTests : WorldTest
{
	[Fact]
	public void PreGameLoadingLoadsOnTheSecondFrame() {
		new GameObject("Loading").AddComponent<PreGameLoading>().m_szSceneToGo = "Game";
		Engine.Frame(1 / 30f);
		Assert.Null(Application.loadedLevelName);
		Engine.Frame(1 / 30f);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void ChartboostIntroGoesOnAfterThreeSeconds() {
		new GameObject("Intro").AddComponent<ChartboostIntro>().m_szSceneToGo = "PreGameLoading";
		// Run(3) steps 90 frames, exactly three seconds, so nothing may load yet; Run(0.1f) adds
		// three frames past the mark.
		Run(3);
		Assert.Null(Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("PreGameLoading", Application.loadedLevelName);
	}

	[Fact]
	public void ChartboostOutroQuitsAfterItsTimeout() {
		new GameObject("Outro").AddComponent<ChartboostOutro>();
		Run(3);
		Assert.False(Engine.QuitAsked);
		Run(0.1f);
		Assert.True(Engine.QuitAsked);
	}
}
