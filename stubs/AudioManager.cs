/*
 * Stand-in for the AudioManager library: one wrapper per configured sound over an AudioSource on
 * the manager's GameObject, and a service whose calls change those sources' playback state.
 * Volume fades run as coroutines on the first MonoBehaviour of that GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AudioManager.Core;
using AudioManager.Service;
using UnityEngine;

namespace AudioManager.Settings
{
    [Serializable]
    public class AudioSourceSetting
    {
        public string soundName;
    }
}

namespace AudioManager.Logger
{
    public enum LoggingLevel
    {
        NONE
    }
}

namespace AudioManager.Core
{
    public enum AudioError
    {
        NONE,
        MISSING_WRAPPER
    }

    public class AudioSourceWrapper
    {
        public AudioSourceWrapper(AudioSource source)
        {
            Source = source;
        }

        public AudioSource Source { get; }

        public bool Paused { get; set; }
    }
}

namespace AudioManager.Helper
{
    using AudioManager.Settings;

    public static class SettingsHelper
    {
        public static void SetupSounds(out IDictionary<string, AudioSourceWrapper> sounds, AudioSourceSetting[] settings, GameObject parent)
        {
            sounds = new Dictionary<string, AudioSourceWrapper>();
            foreach (var setting in settings)
            {
                sounds[setting.soundName] = new AudioSourceWrapper(parent.AddComponent<AudioSource>());
            }
        }
    }
}

namespace AudioManager.Locator
{
    public static class ServiceLocator
    {
        private static IAudioManager _service;

        public static void RegisterService(IAudioManager service) => _service = service;

        public static IAudioManager GetService() => _service;
    }
}

namespace AudioManager.Service
{
    public interface IAudioManager
    {
        AudioError Play(string name);
        AudioError PlayOneShot(string name);
        AudioError PlayDelayed(string name, float delay);
        AudioError LerpVolume(string name, float endValue, float duration);
        AudioError TogglePause(string name);
        AudioError ToggleMute(string name);
        AudioError Stop(string name);
    }

    public class DefaultAudioManager : IAudioManager
    {
        private readonly IDictionary<string, AudioSourceWrapper> _sounds;
        private readonly MonoBehaviour _runner;

        public DefaultAudioManager(IDictionary<string, AudioSourceWrapper> sounds, GameObject parent)
        {
            _sounds = sounds;
            _runner = parent.GetComponent<MonoBehaviour>();
        }

        public AudioError Play(string name) => With(name, w => w.Source.Play());

        /// <summary>
        /// PlayOneShot calls Play here, so unlike Unity's AudioSource.PlayOneShot it restarts the
        /// source rather than layering a second sound over it.
        /// </summary>
        public AudioError PlayOneShot(string name) => With(name, w => w.Source.Play());

        public AudioError PlayDelayed(string name, float delay) => With(name, w => w.Source.PlayDelayed(delay));

        public AudioError LerpVolume(string name, float endValue, float duration) =>
            With(name, w => _runner.StartCoroutine(Fade(w.Source, endValue, duration)));

        public AudioError TogglePause(string name) => With(name, w =>
        {
            if (w.Paused)
            {
                w.Source.UnPause();
            }
            else
            {
                w.Source.Pause();
            }
            w.Paused = !w.Paused;
        });

        public AudioError ToggleMute(string name) => With(name, w => w.Source.mute = !w.Source.mute);

        public AudioError Stop(string name) => With(name, w => w.Source.Stop());

        private AudioError With(string name, Action<AudioSourceWrapper> action)
        {
            if (!_sounds.TryGetValue(name, out var wrapper))
            {
                return AudioError.MISSING_WRAPPER;
            }
            action(wrapper);
            return AudioError.NONE;
        }

        private static IEnumerator Fade(AudioSource source, float endValue, float duration)
        {
            float startValue = source.volume;
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                source.volume = startValue + (endValue - startValue) * elapsed / duration;
                yield return null;
            }
            source.volume = endValue;
        }
    }
}
