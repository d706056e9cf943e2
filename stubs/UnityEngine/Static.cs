// Stand-in of the Unity engine (UnityEngine, Unity 4 API): the static services that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetKey(KeyCode key) { return Engine.Keys.Contains(key); }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        // Carried out at the end of the frame, as Unity does.
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Print("quit");
        }

        public static void OpenURL(string url) { Engine.Print("open " + url); }
    }

    public static class Screen
    {
        public static bool showCursor = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(Convert.ToString(message)); }
    }

    public static class Random
    {
        static System.Random random = new System.Random(1);
        internal static void Reset() { random = new System.Random(1); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    // Every asset is a blank placeholder, known by the last part of its path.
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (!assets.TryGetValue(name, out var asset))
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = name;
                assets[name] = asset;
            }
            return asset;
        }
    }
}
