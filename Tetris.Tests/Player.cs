using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tetris.Tests
{
    /// <summary>
    /// The game as a player drives it, one Update and one Draw per frame: the mouse through real X
    /// input (xdotool), the keys through the key list that Keyboard.GetState reads. Each drawn
    /// frame is kept in Shot before it is presented.
    /// </summary>
    sealed class Player : Game1
    {
        public static readonly Point ContinueTab = new Point(490, 230), NewGameTab = new Point(490, 310),
            CreditsTab = new Point(490, 390), ExitTab = new Point(490, 470), Away = new Point(1000, 740);
        public static readonly Color BoardColor = new Color(28, 42, 72), BlockColor = Color.White;
        static readonly string[] PieceFields = { "piece2", "piece1", "piece3", "piece4", "piece5", "piece6", "piece7" };
        static readonly List<Keys> keys = new List<Keys>();
        public Color[] Shot = new Color[1024 * 768];

        public Player()
        {
            FreshSound();
            IsFixedTimeStep = false;
            InactiveSleepTime = TimeSpan.Zero;
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { keys });
        }

        /// <summary>
        /// MonoGame closes OpenAL when a game is disposed but keeps its note that sound is set up,
        /// so the next game in this process would have none: let it open OpenAL again. Its static
        /// pool keeps the last game's sound instances, and a collected one stops its source number
        /// on whatever device is open by then: drop them and finalize them while none is open.
        /// </summary>
        public static void FreshSound()
        {
            var pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            foreach (var list in new[] { "_playingInstances", "_pooledInstances" })
                ((System.Collections.IList)pool.GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
        }

        /// <summary>The first frame loads the game; the pointer then rests off the menu.</summary>
        public Player Open()
        {
            Frames(1);
            // Game.Run shows the window before its first frame; RunOneFrame leaves it hidden.
            Sdl("Window", "Show", Window.Handle);
            Mouse(Away, false);
            Frames(1);
            return this;
        }

        protected override void EndDraw()
        {
            GraphicsDevice.GetBackBufferData(Shot);
            base.EndDraw();
        }

        /// <summary>The keys that Keyboard.GetState reports down from now on.</summary>
        public static void Hold(params Keys[] held)
        {
            keys.Clear();
            keys.AddRange(held);
        }

        public void Frames(int count, params Keys[] held)
        {
            Hold(held);
            for (int i = 0; i < count; i++)
                RunOneFrame();
            Hold();
        }

        /// <summary>Moves the X pointer to a point of the game's screen and sets the left button.</summary>
        public void Mouse(Point at, bool pressed)
        {
            var screen = Window.ClientBounds.Location + at;
            Xdotool($"mousemove {screen.X - 1} {screen.Y - 1} mousemove_relative 1 1 {(pressed ? "mousedown" : "mouseup")} 1");
            for (int i = 0; i < 400; i++)
            {
                Sdl(null, "PumpEvents");
                var state = Microsoft.Xna.Framework.Input.Mouse.GetState();
                if (state.Position == at && (state.LeftButton == ButtonState.Pressed) == pressed)
                    return;
                Thread.Sleep(5);
            }
            throw new TimeoutException("the X pointer did not reach the game");
        }

        public void Click(Point tab)
        {
            Mouse(tab, true);
            Frames(1);
            Mouse(Away, false);
            Frames(1);
        }

        /// <summary>Calls MonoGame's binding of an SDL function, as its own run loop does.</summary>
        static void Sdl(string group, string function, params object[] args)
        {
            var type = typeof(Game).Assembly.GetType(group == null ? "Sdl" : "Sdl+" + group);
            ((Delegate)type.GetField(function).GetValue(null)).DynamicInvoke(args);
        }

        static void Xdotool(string args)
        {
            using var process = Process.Start("xdotool", args);
            process.WaitForExit();
        }

        public static T Get<T>(Game1 game, string field) => (T)Field(field).GetValue(game);
        public T Get<T>(string field) => Get<T>(this, field);
        public void Set(string field, object value) => Field(field).SetValue(this, value);
        static FieldInfo Field(string name) => typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

        public int[] Board => Get<int[]>("FreezedBlocks");
        public LineChecker Line => Get<LineChecker>("line");
        public dynamic Piece => Get<object>(PieceFields[Get<int>("lastone") - 1]);

        public Color Pixel(Point p) => Shot[p.Y * 1024 + p.X];
        /// <summary>Centre of a board cell, cell = column * 20 + row + 1.</summary>
        public static Point CellCentre(int cell) => new Point((cell - 1) / 20 * 31 + 341, (cell - 1) % 20 * 31 + 65);
        /// <summary>Centre of a preview cell, cell = column * 4 + row + 1.</summary>
        public static Point PreviewCentre(int cell) => new Point((cell - 1) / 4 * 20 + 70, (cell - 1) % 4 * 20 + 60);

        public static List<Cue> Cues(AudioEngine engine) =>
            (List<Cue>)typeof(AudioEngine).GetField("ActiveCues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
        public static int Playing(AudioEngine engine, string cue) => Cues(engine).Count(c => c.Name == cue && c.IsPlaying);
        public int Playing(string cue) => Playing(Get<AudioEngine>("engine"), cue);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Xdotool("mouseup 1");
            base.Dispose(disposing);
        }
    }
}
