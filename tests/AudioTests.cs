/*
 * Jobs 6-7: AudioManager over its settings asset, and SoundEffectButton.
 */
using System;
using Audio;
using Audio.Component;
using AudioManager.Settings;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Launcher.Tests
{
    public class AudioTests : PlayerTest
    {
        /// <summary>
        /// Builds the settings asset with three entries, bgm1, bgm2 and click, in that order; the
        /// tests rely on this order matching the AudioSource array, so sources[0] is bgm1,
        /// sources[1] bgm2 and sources[2] click.
        /// </summary>
        private static AudioSourceSettingScriptableObject Settings()
        {
            var settings = ScriptableObject.CreateInstance<AudioSourceSettingScriptableObject>();
            Player.Fill(settings, "audioSourceSettings", new[]
            {
                new AudioSourceSetting { soundName = "bgm1" },
                new AudioSourceSetting { soundName = "bgm2" },
                new AudioSourceSetting { soundName = "click" },
            });
            return settings;
        }

        private static AudioSource[] StartAudio()
        {
            var audio = Add<Audio.AudioManager>("AudioManager", "audioSourceSetting", Settings());
            audio.Init();
            return audio.gameObject.GetComponents<AudioSource>();
        }

        [Fact]
        public void ManagerPlaysAndControlsSounds()
        {
            var sources = StartAudio();
            var audio = Audio.AudioManager.Instance;

            audio.PlayMusic("bgm1");
            // Asking a second time for the music already playing is expected to leave it playing
            // at full volume.
            audio.PlayMusic("bgm1");
            Player.RunFrame(0.1f);
            Assert.Equal((true, 1f), (sources[0].isPlaying, sources[0].volume));

            audio.PlayMusic("bgm2");
            // Three frames of 0.1 s, 0.3 s in all, are expected to be enough for the switch to
            // finish, with bgm1 faded down to 0 and bgm2 up to 1.
            for (int frame = 0; frame < 3; frame++)
            {
                Player.RunFrame(0.1f);
            }
            Assert.Equal((0f, 1f), (sources[0].volume, sources[1].volume));
            Assert.True(sources[1].isPlaying);

            audio.PauseCurrentMusic();
            Assert.False(sources[1].isPlaying);
            // Pause by name on the source that PauseCurrentMusic just paused is expected to set it
            // playing again.
            audio.Pause("bgm2");
            Assert.True(sources[1].isPlaying);
            audio.Mute("bgm2");
            Assert.True(sources[1].mute);
            audio.StopCurrentMusic();
            Assert.False(sources[1].isPlaying);
            audio.PlayMusic("bgm2");
            Assert.True(sources[1].isPlaying);

            audio.PlaySoundEffect("click");
            Assert.True(sources[2].isPlaying);
            audio.Stop("click");
            audio.PlayDelayed("click", 1);
            Assert.False(sources[2].isPlaying);
            // One frame of one second moves Time.time forward by the whole one-second delay, after
            // which click is expected to be playing.
            Player.RunFrame(1);
            Assert.True(sources[2].isPlaying);

            // An unknown name is expected to be logged as an error rather than thrown.
            audio.PlaySoundEffect("missing");
            Assert.Contains("Error: MISSING_WRAPPER", Log);
        }

        [Fact]
        public void FindBySoundName()
        {
            var settings = Settings();

            Assert.Same(settings.AudioSourceSettings[2], settings.Find("click"));
            Assert.Throws<ArgumentNullException>(() => settings.Find("missing"));
        }

        [Fact]
        public void ButtonPlaysEffectOnReleaseAfterPress()
        {
            var click = StartAudio()[2];
            var button = Add<SoundEffectButton>("Button", "soundName", "click");
            Player.RunFrame(1 / 60f);

            // A release with no press before it must not play the effect; only a press followed by
            // a release does.
            button.OnPointerUp(new PointerEventData());
            Assert.False(click.isPlaying);
            button.OnPointerDown(new PointerEventData());
            button.OnPointerUp(new PointerEventData());
            Assert.True(click.isPlaying);
            Assert.DoesNotContain("Error", Log);
        }

        [Fact]
        public void ButtonStartRefusesEmptyNameOrMissingManager()
        {
            Add<SoundEffectButton>("Unnamed");
            Add<SoundEffectButton>("Alone", "soundName", "click");
            Player.RunFrame(1 / 60f);

            Assert.Contains("音效名稱不可以為空", Log);
            Assert.Contains("AudioManager 不存在", Log);
        }
    }
}
