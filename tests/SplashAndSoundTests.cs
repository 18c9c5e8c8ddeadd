/*
 * Tests the splash timing and the music manager's tracks by advancing the engine clock in fixed
 * steps. Each splash event is bracketed between two runs: the jingle starts between 0.9 and 1.1
 * seconds, and Menu loads between 3.9 and 4.0 seconds.
 */
using UnityEngine;
using Xunit;

public class SplashAndSoundTests : GameTest
{
	[Fact]
	public void SplashFadesInPlaysTheJingleAtOneSecondAndLoadsTheMenuAfterDelay()
	{
		Open(Scenes.Splash);
		Engine.Run(0.9f);
		Assert.False(Played("Audio/Music/PromoJalnoRel"));
		// At 0.9 seconds the fade-in must be partway, with alpha between 0.15 and 0.25.
		Assert.InRange(Find<UISprite>("Splash").alpha, 0.15f, 0.25f);
		Engine.Run(0.2f);
		Assert.True(Played("Audio/Music/PromoJalnoRel"));
		Engine.Run(2.8f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MusicLoopsAQuietTrackInLevelsButNotOnTheMenuAndPlaysEffectsOnTheirTracks()
	{
		Open("Level3");
		Assert.True(MusicManager.MusicPlay.isPlaying);
		Assert.True(MusicManager.MusicPlay.loop);
		// This is an exact float comparison with the level's music volume.
		Assert.Equal(0.05f, MusicManager.MusicPlay.volume);
		Assert.StartsWith("Audio/Music/", MusicManager.MusicPlay.clip.name);
		MusicManager.BrokeCube();
		Assert.Equal("Audio/Experiment/BundleOfLumber", MusicManager.track3.clip.name);
		MusicManager.ButtonPressed();
		Assert.Equal("Audio/Sounds/MenuButtonPressedVoice", MusicManager.track4.clip.name);
		MusicManager.StarsCumm();
		MusicManager.NewStar();
		// Both star methods are called before the volume on track 5 is checked.
		Assert.Equal(0.1f, MusicManager.track5.volume);

		Open("Menu");
		Assert.False(MusicManager.MusicPlay.isPlaying);
	}
}
