// Part of the SDK stand-ins (no engine counterpart): a shared object that lives for one start of the
// program; it is made when first asked for and forgotten on Engine.ResetHooks.
using System;

namespace UnityEngine
{
    internal sealed class PerStart<T> where T : class
    {
        readonly Func<T> create;
        T value;

        internal PerStart(Func<T> create)
        {
            this.create = create;
            Engine.ResetHooks += () => value = null;
        }

        internal bool IsMade { get { return value != null; } }

        internal T Value
        {
            get
            {
                if (value == null) value = create();
                return value;
            }
            set { this.value = value; }
        }
    }
}
