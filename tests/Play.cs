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
        protected Play()
        {
            PlayerPrefs.DeleteAll();
            Host.Start(false);
        }

        // Each command as typed into the host, a frame after each.
        protected static void Run(params string[] commands)
        {
            foreach (string command in commands) {
                Host.Run(command);
            }
        }

        protected static bool Shows(string name) => Host.Find(name) != null;

        protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

        protected static string TextOf(string name) => Get<Text>(name).text;
    }
}
