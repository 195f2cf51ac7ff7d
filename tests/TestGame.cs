using System;
using System.IO;
using System.Reflection;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nightofthefred.Tests
{
    /// <summary>
    /// Game1 with made-up devices: every frame its Update is handed no keys and Pads, the four
    /// controllers by PlayerIndex. Each game saves under a folder of its own unless given one.
    /// </summary>
    class TestGame : Game1
    {
        public GamePadState[] Pads = new GamePadState[4];
        public readonly string SaveFolder;

        public TestGame(string saveFolder = null)
        {
            SaveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "nightofthefred-tests", Guid.NewGuid().ToString());
            Global.SaveDevice = new FolderSaveDevice(SaveFolder);
            IsFixedTimeStep = false;
        }

        // Disposing a game shuts OpenAL down but leaves MonoGame's sound system marked as
        // started, and the next game in this process then fails to load a sound. Marking it not
        // started lets the next game start it again.
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            FieldInfo state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.Parse(state.FieldType, "NotInitialized"));
        }

        protected override void Update(GameTime gameTime)
        {
            Update(gameTime, new KeyboardState(), (GamePadState[])Pads.Clone());
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(this);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(this, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>Whether the game has called Exit.</summary>
        public bool Exited
        {
            get { return (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }

        public int State
        {
            get { return Get<int>("gameState"); }
        }

        public Player Player1
        {
            get { return Get<Player>("Player1"); }
        }

        public Shop Shop
        {
            get { return Get<Shop>("shop"); }
        }

        /// <summary>Controller One holds these buttons for one frame, Update only.</summary>
        public void Step(params Buttons[] buttons)
        {
            Pads[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
            Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0)), new KeyboardState(), (GamePadState[])Pads.Clone());
        }

        /// <summary>A press and a release: one frame with the buttons held, one without.</summary>
        public void Press(params Buttons[] buttons)
        {
            Step(buttons);
            Step();
        }

        /// <summary>Holds the buttons for a number of frames.</summary>
        public void Hold(int frames, params Buttons[] buttons)
        {
            for (int i = 0; i < frames; i++)
            {
                Step(buttons);
            }
        }

        /// <summary>Starts the game and runs it through loading, the logo and the start screen.</summary>
        public TestGame ToMainMenu()
        {
            RunOneFrame();
            for (int i = 0; i < 10 && !Get<bool>("loadGame"); i++)
            {
                Tick();
            }
            for (int i = 0; i < 1000 && State != 11; i++)
            {
                Step();
            }
            Press(Buttons.Start);
            return this;
        }

        /// <summary>From the main menu through map select (level 1) and character select.</summary>
        public TestGame ToRound()
        {
            // The main menu takes A once its enterWait has passed 15 frames.
            Hold(20);
            Press(Buttons.A);
            Press(Buttons.A);
            Press(Buttons.A);
            return this;
        }
    }
}
