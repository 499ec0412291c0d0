using Microsoft.Xna.Framework.Graphics;

namespace BelroBex
{
    public static class Globals
    {
        public static Game1 game;
        public static SpriteBatch spriteBatch;
        public static Texture2D texture;
        public static Texture2D texture1;
        public static Texture2D Bar;
        public static Texture2D HUD;
        public static SpriteFont English;
    }
}
