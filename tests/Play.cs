using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Views;
using Blood_West_Tom_Revenge;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // The game as Activity1 joins it (the game activity, its view with the touch stand-in), on a
    // thread of its own, stepped frame by frame through Game1's Update and Draw; the tests play the mouse.
    public static class Play
    {
        static Game1 game;
        static Thread thread;
        static MouseState pointer;
        static TimeSpan clock;
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly MethodInfo update = typeof(Game1).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo draw = typeof(Game1).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance);

        public static Game1 Game
        {
            get { On(() => { }); return game; }
        }

        public static void On(Action action)
        {
            if (thread == null)
            {
                // settings.xml goes to a folder of the tests' own.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
                thread = new Thread(() => { foreach (Action next in work.GetConsumingEnumerable()) next(); }) { IsBackground = true };
                thread.Start();
                Run(() =>
                {
                    var activity = new AndroidGameActivity();
                    activity.Create(null);
                    game = new Game1();
                    activity.SetContentView(game.Services.GetService(typeof(View)) as View);
                    ((View)activity.ContentView).Pointer = () => pointer;
                    game.RunOneFrame();
                });
            }
            Run(action);
        }

        static void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e); }
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }

        // n frames of ms milliseconds each.
        public static void Frames(int n = 1, int ms = 16)
        {
            On(() =>
            {
                for (int i = 0; i < n; i++)
                {
                    clock += TimeSpan.FromMilliseconds(ms);
                    GameTime time = new GameTime(clock, TimeSpan.FromMilliseconds(ms));
                    update.Invoke(game, new object[] { time });
                    draw.Invoke(game, new object[] { time });
                }
            });
        }

        // Frames until the condition holds, or fails after the seconds of game time (the game's
        // own threads get a third of that in real time).
        public static void Until(Func<bool> condition, int seconds = 10)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Frames(1, 100);
                Thread.Sleep(30);
            }
            Assert.True(condition());
        }

        public static void Press(Point at)
        {
            pointer = new MouseState(at.X, at.Y, 0, ButtonState.Pressed, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            Frames(2);
        }

        public static void Release()
        {
            pointer = new MouseState(pointer.X, pointer.Y, 0, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            Frames(2);
        }

        public static void Tap(int x, int y)
        {
            Press(new Point(x, y));
            Release();
        }

        // The upper part: the revolver can stand over the lower part of a spawn point.
        public static void Tap(Rectangle at)
        {
            Tap(at.Center.X, at.Y + at.Height / 4);
        }

        // Back to the main menu, as a finished game leaves it.
        public static void Menu()
        {
            On(() =>
            {
                if (!game.inthemenu || Game1.chosenmode != "")
                    game.Restart();
            });
            Game1.showsplash = false;
            Game.inthegamemode = Game1.inthesettings = Game.inthehightscores = false;
            Frames();
        }

        // From the menu: Play, the mode, Start.
        public static void Start(int modeX)
        {
            Menu();
            Tap(400, 315);
            Tap(modeX, 250);
            Tap(550, 415);
        }

        public const int StandardX = 240, SurvivalX = 410, StoryX = 580;
    }
}
