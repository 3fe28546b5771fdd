// Does the Unity editor's part: builds the level, feeds the input read from standard input
// frame by frame, and prints what happens.
using System;
using System.Globalization;
using System.Linq;
using Project.Effects;
using Project.Sound;
using Project.World;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Each line is "frames [Name[=value] ...]": buttons or axes held for that many frames,
        /// then released. A status line follows. "test" as an argument ticks Tester.test.
        /// </summary>
        public static void Main(string[] args)
        {
            Level.test = args.Contains("test");
            Level.Register();
            Scene.Load(0);
            int frame = 0;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                int frames = int.Parse(words[0]);
                Play(frames, words.Skip(1).ToArray());
                frame += frames;
                Console.WriteLine(Status(frame));
            }
        }

        /// <summary>
        /// Holds the buttons named, or the axes given as Name=value, for that many frames, then
        /// releases them.
        /// </summary>
        public static void Play(int frames, params string[] held)
        {
            var names = held.Select(h => h.Split('=')).ToArray();
            foreach (var name in names)
            {
                if (name.Length > 1)
                {
                    Input.SetAxis(name[0], float.Parse(name[1], CultureInfo.InvariantCulture));
                }
                else
                {
                    Input.SetButton(name[0], true);
                }
            }
            for (int i = 0; i < frames; i++)
            {
                Scene.Step();
            }
            foreach (var name in names)
            {
                Input.SetAxis(name[0], 0f);
                Input.SetButton(name[0], false);
            }
        }

        private static int Count<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectsOfType<T>().Length;
        }

        private static string Status(int frame)
        {
            var enemy = GameObject.Find("Enemy");
            var loadables = UnityEngine.Object.FindObjectsOfType<Loadable>();
            return "frame " + frame + " | level " + Application.loadedLevel
                + " | player " + GameObject.Find("Player").transform.position
                + " | enemy " + (enemy == null ? "gone" : enemy.transform.position.ToString())
                + " | tiles loaded " + loadables.Count(l => l.loaded)
                + ", risen " + loadables.Count(l => l.transform.position.Equals(l.GetStartPosition())) + " of " + loadables.Length
                + " | rings " + Count<SoundRingEffect>() + ", notes " + Count<SongNoteEffect>() + ", steam " + Count<SteamBurstEffect>()
                + " | " + GameObject.Find("Wounds Text").GetComponent<Text>().text
                + " | dialog: " + GameObject.Find("Dialog Text").GetComponent<Text>().text;
        }
    }
}
