using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

// The engine's scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Loads the example's first level afresh for each test and keeps what it prints.
    /// </summary>
    public abstract class LevelTest : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter printed = new StringWriter();

        protected LevelTest()
        {
            Console.SetOut(printed);
            Level.test = false;
            Level.Register();
            Scene.Load(0);
        }

        protected string Printed
        {
            get { return printed.ToString(); }
        }

        protected static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        protected static void Play(int frames, params string[] held)
        {
            Program.Play(frames, held);
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }
    }
}
