/*
 * A ScriptableObject asset, created from the editor's asset menu, that holds the audio source
 * settings. AudioManager.Init reads the whole array, and Find searches it by sound name.
 */
using System;
using AudioManager.Settings;
using UnityEngine;

namespace Audio
{
    [CreateAssetMenu(fileName = "AudioSourceSettings", menuName = "ScriptableObject/ZALRORA/Audio/AudioSource", order = 1)]
    public class AudioSourceSettingScriptableObject : ScriptableObject
    {
        [SerializeField]
        private AudioSourceSetting[] audioSourceSettings;

        public AudioSourceSetting[] AudioSourceSettings => audioSourceSettings;

        /// <summary>
        /// 透過 SoundName 來查詢 Audio source
        /// </summary>
        public AudioSourceSetting Find(string audioSourceKey)
        {
            // The search is linear and the first match wins when names repeat; matching is ordinal
            // and case-sensitive.
            foreach (AudioSourceSetting setting in audioSourceSettings)
            {
                if (setting.soundName.Equals(audioSourceKey))
                {
                    return setting;
                }
            }

            // A missing key throws instead of returning null.
            throw new ArgumentNullException(nameof(audioSourceKey), "not found by audioSourceName:" + audioSourceKey);
        }
    }
}
