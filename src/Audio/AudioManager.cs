/*
 * Puts a persistent singleton component in front of an audio service from the AudioManager library
 * and logs any error result other than NONE. Init must run before any playback. It builds audio
 * source wrappers from the settings asset, registers a DefaultAudioManager with the service
 * locator and keeps the service it gets back. The private Play records the last music name that
 * played without error, so PlayMusic skips a repeat of it and the current-music methods act on it;
 * StopCurrentMusic clears it. Sound effects, delays, pause, mute and stop pass straight through by
 * name.
 */
using System;
using AudioManager.Core;
using AudioManager.Helper;
using AudioManager.Locator;
using AudioManager.Logger;
using AudioManager.Service;
using Launcher.Scripts.Saving;

namespace Audio
{
    using UnityEngine;
    using System.Collections.Generic;

    public class AudioManager : MonoBehaviour
    {
        [Header("audio source settings")]
        [SerializeField]
        private AudioSourceSettingScriptableObject audioSourceSetting;

        [Tooltip("音樂淡出持續時間")]
        [SerializeField]
        private float fadeOutDuration = 0.2f;

        [SerializeField]
        [Header("Logger Settings:")]
        [Tooltip("依據不同的 logger 等級打印出不同的訊息")]
        private LoggingLevel loggingLevel;

        /// <summary>
        /// This stays null until Init, so any playback call before then throws
        /// NullReferenceException.
        /// </summary>
        private IAudioManager _audioManager;

        private string _currentMusic;

        public static AudioManager Instance { get; protected set; }

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                // The first instance survives scene loads; any later one destroys itself
                // immediately in the else branch.
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                DestroyImmediate(gameObject);
            }
        }

        public void Init()
        {
            SettingsHelper.SetupSounds(out IDictionary<string, AudioSourceWrapper> audioSourceWrappers,
                audioSourceSetting.AudioSourceSettings, this.gameObject);
            ServiceLocator.RegisterService(new DefaultAudioManager(audioSourceWrappers, this.gameObject));
            _audioManager = ServiceLocator.GetService();
        }

        public void PlayMusic(string soundName)
        {
            if (string.IsNullOrEmpty(_currentMusic))
            {
                // 沒有音樂
                Play(soundName);
            }
            else
            {
                // string.Equals is ordinal and case-sensitive, so only the exact same name counts
                // as the current track.
                if (_currentMusic.Equals(soundName))
                {
                    // 播放音樂是一樣的，就不做動作
                }
                else
                {
                    // 音樂換了
                    AudioError error = _audioManager.LerpVolume(_currentMusic, 0, fadeOutDuration);
                    if (error != AudioError.NONE)
                    {
                        Debug.LogError(error);
                    }

                    Play(soundName);
                }
            }
        }

        public void PlaySoundEffect(string soundName)
        {
            AudioError error = _audioManager.PlayOneShot(soundName);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
            }
        }

        public void PlayDelayed(string soundName, float seconds)
        {
            AudioError error = _audioManager.PlayDelayed(soundName, seconds);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
            }
        }

        public void Pause(string soundName)
        {
            AudioError error = _audioManager.TogglePause(soundName);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
            }
        }

        public void Mute(string soundName)
        {
            AudioError error = _audioManager.ToggleMute(soundName);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
            }
        }

        public void Stop(string soundName)
        {
            AudioError error = _audioManager.Stop(soundName);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
            }
        }

        public void StopCurrentMusic()
        {
            if (string.IsNullOrEmpty(_currentMusic))
            {
                return;
            }

            Stop(_currentMusic);
            _currentMusic = null;
        }

        public void PauseCurrentMusic()
        {
            if (string.IsNullOrEmpty(_currentMusic))
            {
                return;
            }

            Pause(_currentMusic);
        }

        private void Play(string soundName)
        {
            AudioError error = _audioManager.Play(soundName);
            if (error != AudioError.NONE)
            {
                Debug.LogError(error);
                return;
            }

            _currentMusic = soundName;
        }

        private bool IsLoggingEnabled(LoggingLevel level)
        {
            return level != LoggingLevel.NONE;
        }
    }
}
