// Plain stand-in for the Unity engine's Time, Screen, Debug and Application (not the engine's code); Player advances time.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>Prints `quit` and tells the player to stop.</summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Player.Quit = true;
        }

        /// <summary>The level loads at the end of the current frame.</summary>
        public static void LoadLevel(string name)
        {
            Player.pendingLevel = name;
        }
    }
}
