// What the SDK stand-ins (ads, analytics, Google Play, billing) recorded, in order; the host's log
// command prints it and tests read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class SdkLog
    {
        public static readonly List<string> Lines = new List<string>();

        public static void Add(string line) { Lines.Add(line); }

        static SdkLog() { Engine.ResetHooks += Lines.Clear; }
    }
}
