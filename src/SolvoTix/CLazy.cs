/*
 * Defers building a value until Value is first read, then caches it and drops the factory.
 */
using System;

namespace SolvoTix
{
    public class CLazy<T>
    {
        private bool     inited;
        private Func<T> constructor;
        private T        value;

        public CLazy(Func<T> pConstructor = null)
        {
            constructor = pConstructor;
            inited      = false;
        }

        public bool IsValueCreated => inited;

        public T Value
        {
            get
            {
                if (!inited)
                {
                    InitValue();
                }

                return value;
            }
        }

        public override string ToString()
        {
            // Forces creation; a null value makes this throw a NullReferenceException.
            return Value.ToString();
        }

        private void InitValue()
        {
            // inited is set before the factory runs. A throwing factory therefore leaves
            // default(T) cached with no retry, and a re-entrant read gets default(T); a null
            // factory also yields default(T).
            inited      = true;
            value       = constructor != null ? constructor() : default(T);
            constructor = null;
        }
    }
}
