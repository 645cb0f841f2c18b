/*
 * Hides a referenced original button when this component wakes and shows it again when this
 * component is disabled; it also offers a reflection helper that copies member values between two
 * components of the same runtime type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CHintButtonCopy : MonoBehaviour
    {
        [SerializeField]
        public GameObject origButton;

        private void Awake()
        {
            origButton.SetActive(false);
        }

        private void OnDisable()
        {
            if(origButton != null)
                origButton.SetActive(true);
        }

        /// <summary>
        /// Returns null when the runtime types differ. DeclaredOnly limits the copy to members
        /// declared on that exact type, so inherited ones are skipped. Writable properties are
        /// copied with any exception swallowed, fields are copied without that guard, and comp
        /// itself is returned.
        /// </summary>
        public static T GetCopyOf<T>(Component comp, T other) where T : Component
        {
            System.Type type = comp.GetType();
            if (type != other.GetType()) return null;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.DeclaredOnly;
            System.Reflection.PropertyInfo[] pinfos = type.GetProperties(flags);

            foreach (var pinfo in pinfos)
            {
                if (pinfo.CanWrite)
                {
                    try
                    {
                        pinfo.SetValue(comp, pinfo.GetValue(other, null), null);
                    }
                    catch { } // In case of NotImplementedException being thrown. For some reason specifing that exception didn't seem to catch it, so I didn't catch anything specific.
                }
            }

            System.Reflection.FieldInfo[] finfos = type.GetFields(flags);

            foreach (var finfo in finfos)
            {
                finfo.SetValue(comp, finfo.GetValue(other));
            }
            return comp as T;
        }
    }
}
