// Stand-in for the engine's video player (UnityEngine.Video): prepared a frame after Prepare; plays
// nothing, it only keeps the state the game asks about.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        [System.NonSerialized] int preparedAt = -1;
        [System.NonSerialized] bool playing;

        public bool isPrepared { get { return preparedAt >= 0 && Time.frameCount > preparedAt; } }

        public bool isPlaying { get { return playing; } }

        public void Prepare() { if (preparedAt < 0) preparedAt = Time.frameCount; }

        public void Play() { playing = true; }

        public void Stop() { playing = false; preparedAt = -1; }

        public void Pause() { playing = false; }
    }
}
