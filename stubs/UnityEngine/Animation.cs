// Stand-in for the engine's Animator: it keeps the current state's name and its normalized time, which
// runs with scaled time (one second of a state is normalized time 1); nothing is animated.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [System.NonSerialized] string state = "Default";
        [System.NonSerialized] float startTime;
        [System.NonSerialized] double playedAt = Time.timeAsDouble;

        /// <summary>Without a time, a different state starts at 0 and the current one runs on, as in the engine.</summary>
        public void Play(string stateName)
        {
            if (stateName != state) Play(stateName, 0, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            startTime = normalizedTime;
            playedAt = Time.timeAsDouble;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state, startTime + (float)(Time.timeAsDouble - playedAt));
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            this.name = name;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string stateName) { return stateName == name; }
    }
}
