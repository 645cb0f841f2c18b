/*
 * Keeps a value in memory and writes it through the save delegate under prefsName on every set.
 * The typed subclasses bind the matching CPlayerPrefsX getter and setter together with a default.
 * Reads return the cached value and never go back to storage.
 */
using System;
using JetBrains.Annotations;

namespace SolvoTix
{
    public class CPersistentField<T>
    {
        private readonly string        prefsName;
        private readonly Func<string, T, bool> saveFunc;

        private T value;

        protected CPersistentField(string pPrefsName, Func<string, T, bool> pSaveFunc, [CanBeNull] Func<string, T, T> pLoadFunc = null, T pDefaultValue = default(T))
        {
            prefsName = pPrefsName;
            saveFunc    = pSaveFunc;

            if (pLoadFunc != null)
            {
                // Assigning through Value writes the loaded or default value straight back with
                // saveFunc; without a load delegate the value stays default(T) and pDefaultValue
                // is not used.
                Value = pLoadFunc(prefsName, pDefaultValue);
            }
        }

        public string PrefsName
        {
            get { return prefsName; }
        }

        public T Value
        {
            get { return value; }
            set
            {
                // The cached value changes whatever saveFunc returns.
                this.value = value;
                saveFunc(prefsName, value);
            }
        }

        public static implicit operator T(CPersistentField<T> pField)
        {
            // Converting a null field throws a NullReferenceException.
            return pField.Value;
        }

        public T Get()
        {
            return value;
        }

        public void Set(T pValue)
        {
            value = pValue;
            saveFunc(prefsName, pValue);
        }

        public virtual void Remove()
        {
            // Only the stored key is deleted; the cached value stays and is still returned by Get
            // and Value.
            CPlayerPrefsX.DeleteKey(prefsName);
        }

        public virtual void Save()
        {
            // Saves through CPlayerPrefsX as a whole, not just this key.
            CPlayerPrefsX.Save();
        }


        public override string ToString()
        {
            return value.ToString();
        }
    }

    public sealed class CPersistentInt : CPersistentField<int>
    {
        public CPersistentInt(string prefsName, int defaultValue = 0) : base(prefsName, CPlayerPrefsX.SetInt, CPlayerPrefsX.GetInt, defaultValue)
        {
        }
    }

    public sealed class CPersistentBool : CPersistentField<bool>
    {
        public CPersistentBool(string prefsName, bool defaultValue = false) : base(prefsName, CPlayerPrefsX.SetBool, CPlayerPrefsX.GetBool, defaultValue)
        {
        }
    }

    public sealed class CPersistentString : CPersistentField<string>
    {
        public CPersistentString(string prefsName, string defaultValue = "") : base(prefsName, CPlayerPrefsX.SetString, CPlayerPrefsX.GetString, defaultValue)
        {
        }
    }

    public sealed class CPersistentFloat : CPersistentField<float>
    {
        public CPersistentFloat(string prefsName, float defaultValue = 0f) : base(prefsName, CPlayerPrefsX.SetFloat, CPlayerPrefsX.GetFloat, defaultValue) { }
    }

    public sealed class CPersistentVector3 : CPersistentField<UnityEngine.Vector3>
    {
        /// <summary>
        /// Uses CVector3.zero as the default.
        /// </summary>
        public CPersistentVector3(string prefsName) : this(prefsName, CVector3.zero)
        {
        }

        public CPersistentVector3(string prefsName, UnityEngine.Vector3 defaultValue) : base(prefsName, CPlayerPrefsX.SetVector3, CPlayerPrefsX.GetVector3, defaultValue)
        {
        }
    }
}
