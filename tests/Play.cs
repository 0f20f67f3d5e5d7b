using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GridConnect.Tests
{
    // Each test starts as the host does, on a clean save: the menu scene loaded and its first frame run.
    public abstract class Play
    {
        /// <summary>
        /// Runs before every test. Clearing the save first keeps a previous test's music setting
        /// from reaching this test's start.
        /// </summary>
        protected Play()
        {
            PlayerPrefs.DeleteAll();
            Host.Start(false);
        }

        // Each command as typed into the host, a frame after each; returns what they printed.
        protected static string Run(params string[] commands) => Printed(() => Array.ForEach(commands, c => Host.Run(c)));

        /// <summary>
        /// Console.Out is restored in finally, so a failing action leaves no later output captured.
        /// </summary>
        protected static string Printed(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try {
                action();
            } finally {
                Console.SetOut(console);
            }
            return printed.ToString();
        }

        // From the menu into a game (TwoPlayers or FourPlayers), past the grid animation, then the clicks.
        protected static void PlayGame(string game, string clicks)
        {
            // Clicks during the grid animation are ignored, hence the 7 s wait before the clicks.
            Run("MenuManager.PlayBtn", "MenuManager." + game, "wait 7");
            Run(Clicks(clicks));
        }

        /// <summary>
        /// For example, "0 7" gives "click 0" and "click 7".
        /// </summary>
        protected static string[] Clicks(string slots) => slots.Split(' ').Select(slot => "click " + slot).ToArray();

        protected static bool Shows(string name) => Host.Find(name) != null;

        protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

        protected static string TextOf(string name) => Get<Text>(name).text;

        protected static string SpriteOf(string name) => Get<Image>(name).sprite.name;
    }
}
