/*
 * Holds the current game screen, which Game1 updates and draws each frame.
 */
namespace BelroBex
{
    public static class ScreenManager
    {
        public static ShmupScreen shmupScreen;
    }
}
