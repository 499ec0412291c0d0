using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;

namespace BelroBex.Tests
{
    /// <summary>
    /// MonoGame's GL calls must stay on the thread that made the Game, so one Game1 is made once,
    /// on a thread of its own, and every test body runs there.
    /// </summary>
    static class TestGame
    {
        public static ShmupScreen Started;
        static readonly BlockingCollection<Action> Work = StartThread();
        static BlockingCollection<Action> StartThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true }.Start();
            return work;
        }
        public static void Run(Action test)
        {
            ExceptionDispatchInfo error = null;
            using ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    if (Globals.game == null)
                    {
                        new Game1().RunOneFrame();
                        Started = ScreenManager.shmupScreen;
                    }
                    test();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }
        /// <summary>A new game, made the current one as Game1 does.</summary>
        public static ShmupScreen NewGame()
        {
            ScreenManager.shmupScreen = new ShmupScreen();
            return ScreenManager.shmupScreen;
        }
        public static void Frames(ShmupScreen screen, int count, params Keys[] keys)
        {
            for (int i = 0; i < count; i++)
                screen.Update(new KeyboardState(keys));
        }
    }
}
