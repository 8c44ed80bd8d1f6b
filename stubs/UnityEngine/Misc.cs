/*
 * Stand-in for smaller Unity engine types: JsonUtility (handed on to Newtonsoft.Json),
 * WaitForSeconds, WWWForm, Canvas, AudioSource (playback state only; there is no sound device),
 * ScriptableObject and the script attributes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft also fills public properties and dictionaries, which Unity's JsonUtility
        /// skips.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value)
        {
            fields[fieldName] = value;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        private bool _playing;
        private float _startTime;

        /// <summary>
        /// Volume is not clamped here, whereas Unity keeps AudioSource.volume between 0 and 1.
        /// </summary>
        public float volume { get; set; } = 1;

        public bool mute { get; set; }

        /// <summary>
        /// True from the delayed start until Stop or Pause.
        /// </summary>
        public bool isPlaying => _playing && Time.time >= _startTime;

        public void Play() => PlayDelayed(0);

        public void PlayDelayed(float delay)
        {
            _playing = true;
            _startTime = Time.time + delay;
        }

        public void Stop() => _playing = false;

        public void Pause() => _playing = false;

        public void UnPause() => _playing = true;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    public class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
