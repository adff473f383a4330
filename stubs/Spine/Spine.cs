// Stand-in for the Spine runtime (Spine, Spine.Unity, Spine.Unity.Modules): a SkeletonAnimation keeps
// which animation plays on which track and whether it loops; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string AnimationName { get; internal set; }
        public bool Loop { get; set; }
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { AnimationName = animationName, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            tracks.TryGetValue(trackIndex, out TrackEntry entry);
            return entry;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;

        [System.NonSerialized] AnimationState state;

        public AnimationState AnimationState
        {
            get
            {
                if (state == null) Initialize(false);
                return state;
            }
        }

        /// <summary>The animation on track 0; setting it plays that animation with the current loop setting.</summary>
        public string AnimationName
        {
            get { return AnimationState.GetCurrent(0)?.AnimationName; }
            set { AnimationState.SetAnimation(0, value, loop); }
        }

        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite) return;
            state = new AnimationState();
        }
    }
}

namespace Spine.Unity.Modules
{
    internal class Placeholder { }
}
