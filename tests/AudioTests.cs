/*
 * Drives the music and sound controls and players through the engine host, then asserts the state
 * they leave in AppInfo, sliders, audio sources and sprites. Each test builds scene objects
 * inactive, wires their fields and then activates them, so startup code sees the fields already
 * set. Frames or simulated time are advanced before most checks, because the effects are asserted
 * only after EngineHost.Frame or Run. The stored music and sound values in AppInfo are shared by
 * controllers, players and assertions, so a value set by one call reaches objects created later.
 */
using System;
using UnityEngine;
using Xunit;

public class AudioTests : EngineTest {
	[Fact]
	public void TheMusicButtonMutesAndUnmutesWithSliderStoredVolumeAndSprite() {
		// Kept inactive so the controller's startup runs only after the slider and audio source
		// fields below are assigned.
		GameObject controller = Inactive("Music");
		MusicController music = controller.AddComponent<MusicController>();
		music.slider = new GameObject("Slider").AddComponent<UISlider>();
		music.audioSource = new GameObject("Source").AddComponent<AudioSource>();
		GameObject spriteObject = Inactive("Music sprite");
		UISprite sprite = spriteObject.AddComponent<UISprite>();
		MusicSpriteSetter setter = spriteObject.AddComponent<MusicSpriteSetter>();
		setter.enabledSpriteName = "music_on";
		setter.disabledSpriteName = "music_off";
		GameObject button = new GameObject("Music button", typeof(MusicButClick));
		spriteObject.SetActive(true);
		controller.SetActive(true);
		EngineHost.Frame(2);
		Assert.Equal("music_on", sprite.spriteName);

		// One tap is expected to drive three places at once (the slider, the stored value and the
		// source), with the sprite following after two frames.
		EngineHost.Tap(button);
		EngineHost.Frame(2);
		Assert.Equal(0f, music.slider.value);
		Assert.Equal(0f, AppInfo.GetMusicValue());
		Assert.Equal(0f, music.audioSource.volume);
		Assert.Equal("music_off", sprite.spriteName);

		// Nothing was stored before the first tap, and unmuting from that start brings both the
		// stored value and the source to 0.5.
		EngineHost.Tap(button);
		EngineHost.Frame(2);
		Assert.Equal(0.5f, AppInfo.GetMusicValue());
		Assert.Equal(0.5f, music.audioSource.volume);
		Assert.Equal("music_on", sprite.spriteName);

		// A later launch, after the defaults were recorded, starts from the saved volume.
		AppInfo.SetMusicDefaultParamsLoaded();
		// Both calls come before the new controller is activated, and the slider is checked with
		// no frame advanced, so the stored value must be read at activation.
		AppInfo.SetMusicValue(0.2f);
		GameObject next = Inactive("Music");
		MusicController again = next.AddComponent<MusicController>();
		again.slider = new GameObject("Slider").AddComponent<UISlider>();
		next.SetActive(true);
		Assert.Equal(0.2f, again.slider.value);
	}

	[Fact]
	public void TheSoundButtonDoesTheSameForSounds() {
		GameObject controller = Inactive("Sound");
		SoundController sound = controller.AddComponent<SoundController>();
		sound.slider = new GameObject("Slider").AddComponent<UISlider>();
		GameObject spriteObject = Inactive("Sound sprite");
		UISprite sprite = spriteObject.AddComponent<UISprite>();
		SoundSpriteSetter setter = spriteObject.AddComponent<SoundSpriteSetter>();
		setter.enabledSpriteName = "sound_on";
		setter.disabledSpriteName = "sound_off";
		spriteObject.SetActive(true);
		controller.SetActive(true);
		EngineHost.Frame(2);
		// The sound controller has no audio source assigned, so only the stored value and the
		// sprite are checked after the muting tap.
		EngineHost.Tap(new GameObject("Sound button", typeof(SoundButClick)));
		EngineHost.Frame(2);
		Assert.Equal(0f, AppInfo.GetSoundValue());
		Assert.Equal("sound_off", sprite.spriteName);
	}

	[Fact]
	public void PlayersPlayAtTheStoredVolume() {
		// Stored values of 0.4 and 0.5 are set before any player exists, yet both sources are
		// expected at 0.3, so the players do not copy the stored value straight onto the source.
		AppInfo.SetMusicValue(0.4f);
		AppInfo.SetSoundValue(0.5f);
		// Created active, and checked with no frame advanced, so MusicPlay sets its volume and
		// starts playing on creation.
		AudioSource musicSource = new GameObject("Music", typeof(AudioSource), typeof(MusicPlay)).GetComponent<AudioSource>();
		Assert.Equal(0.3f, musicSource.volume, 4);
		Assert.True(musicSource.isPlaying);

		GameObject sounds = Inactive("Sounds");
		sounds.AddComponent<AudioSource>();
		SoundPlay soundPlay = sounds.AddComponent<SoundPlay>();
		soundPlay.bell = new AudioClip { name = "bell" };
		soundPlay.menuIntro = new AudioClip { name = "intro" };
		sounds.SetActive(true);
		EngineHost.Frame();
		// PlayBell is called only after one frame, once SoundPlay has started, and the clip is
		// then expected in the source's played list.
		soundPlay.PlayBell();
		Assert.Equal(0.3f, sounds.GetComponent<AudioSource>().volume, 4);
		Assert.Contains(soundPlay.bell, sounds.GetComponent<AudioSource>().played);

		GameObject player = new GameObject("Music player", typeof(AudioListener), typeof(AudioSource));
		player.AddComponent<MusicPlayer>();
		new GameObject("Auto play", typeof(MenuMusicAutoPlay));
		// Three seconds of simulated time let the auto-play object start the music player and have
		// the sound player play the intro clip.
		EngineHost.Run(3f);
		Assert.True(player.GetComponent<AudioSource>().isPlaying);
		Assert.Contains(soundPlay.menuIntro, sounds.GetComponent<AudioSource>().played);
	}
}
