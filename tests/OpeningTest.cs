/*
 * Checks the opening scene: the object from Opening.Build starts its jingle on the first frame,
 * Home loads at three seconds, and that object survives as BG with its music.
 */
using UnityEngine;
using Xunit;

public class OpeningTest : GameTest
{
	[Fact]
	public void LoadsHomeAfterThreeSecondsKeepingBGAndItsMusic()
	{
		var sound = Opening.Build();
		Engine.Frame(0.02f);
		Assert.True(sound.audio_NPT.isPlaying);
		// After the 0.02 s frame, 2.9 s more is still under three seconds, so no level has loaded
		// yet; 0.2 s more passes it.
		Engine.Run(2.9f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(sound.gameObject, GameObject.Find("BG"));
		Assert.True(sound.audioBG.isPlaying);
	}

	[Fact]
	public void PlaysNeitherJingleNorMusicWithSoundOff()
	{
		PlayerPrefs.SetInt("IsSound", 1);
		var sound = Opening.Build();
		Engine.Run(3.1f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.False(sound.audio_NPT.isPlaying);
		Assert.False(sound.audioBG.isPlaying);
	}
}
