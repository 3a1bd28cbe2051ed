// Stand-in for the Unity engine's UI, SceneManagement, AI, Playables and Timeline modules and for
// Cinemachine's brain: plain replacements written for this project, with only the members the scripts call.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = string.Empty;

        public string text
        {
            get => value;
            set
            {
                if (this.value != value) Host.Show(name + " reads \"" + value + "\"");
                this.value = value;
            }
        }
    }

    public class Image : Behaviour
    {
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => Host.Show(name + " fades to " + alpha + " in " + duration + " s");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// A load ends the frame's scene; Host then builds the registered scene again.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.Request(Host.SceneName(sceneBuildIndex));
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
        public static void LoadSceneAsync(string sceneName) => Host.Request(sceneName);
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeBuildIndex };
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its transform straight toward the destination at its speed each frame.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasPath;

        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            float step = speed * Time.deltaTime, left = remainingDistance;
            if (!hasPath || left == 0) return;
            transform.position = left <= step ? destination : transform.position + (destination - transform.position) * (step / left);
        }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableAsset : Object
    {
        public double duration { get; set; }
    }

    public class PlayableDirector : Behaviour
    {
        PlayableAsset asset;
        public double time { get; set; }
        public double duration => asset == null ? 0 : asset.duration;

        public void Play(PlayableAsset playable)
        {
            asset = playable;
            time = 0;
            Host.Show(name + " plays " + playable.name);
        }

        void Update()
        {
            if (asset != null && time < duration) time += Time.deltaTime;
        }
    }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset { }
}

namespace Cinemachine
{
    public class CinemachineBrain : Behaviour { }
}
