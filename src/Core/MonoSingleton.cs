/*
 * Gives each subclass one lazily made instance: the first Instance read adds it to a new
 * GameObject named after the type and runs Init once.
 */
using UnityEngine;

namespace Core {
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new() {
        static T m_instance;

        public static T Instance {
            get {
                if (m_instance == null) {
                    m_instance = new GameObject (typeof (T).Name).AddComponent<T> ();
                    m_instance.Init ();
                }
                return m_instance;
            }
        }

        protected virtual void Init () {
        }
    }
}
