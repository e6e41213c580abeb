// Stand-in for the Unity engine: only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        public string name;

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            return new T();
        }
    }

    public static class Time
    {
        public static float realtimeSinceStartup
        {
            get { return (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds; }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only for this process in this stub, unlike Unity, which saves
        /// PlayerPrefs to persistent storage.
        /// </summary>
        static readonly Dictionary<string, int> m_ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return m_ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            m_ints[key] = value;
        }
    }
}
