// Plain stand-in for the SDK's facade (not the SDK's code): the film and the news panel only print, and the film hands the screen back.
using System;
using UnityEngine;

namespace TelvelixGrowTool
{
    public static class Facade
    {
        public static void OnApplicationStart()
        {
        }

        /// <summary>The film takes the screen and gives it back: the app is paused, then resumed.</summary>
        public static void PlayIntroMovie(string clip)
        {
            Console.WriteLine("movie: " + clip);
            Player.Pause(true);
            Player.Pause(false);
        }

        public static void ShowGUI(bool animated, bool modal)
        {
            Console.WriteLine("news panel shown");
        }

        public static void HideGUI(bool animated)
        {
            Console.WriteLine("news panel hidden");
        }
    }
}
