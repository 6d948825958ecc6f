// Stand-in for the Unity engine: cameras, audio, materials, resources, saved settings and the
// application. Nothing is rendered or sounded; each keeps what it was told for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastOneShot = oneShot;
        }
    }

    public class Material : Object
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// The host registers each asset under the path that the scripts load.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            return assets.GetValueOrDefault(path);
        }
    }

    /// <summary>
    /// Kept in memory for the run; Engine.Reset clears it.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }
        public static string levelRequested { get; internal set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            levelRequested = name;
        }
    }
}
