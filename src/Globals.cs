/*
 * Static fields give every class the running game, plus the sprite batch, textures and font that
 * Game1 fills in.
 */
using Microsoft.Xna.Framework.Graphics;

namespace BelroBex
{
    public static class Globals
    {
        public static Game1 game;
        public static SpriteBatch spriteBatch;
        public static Texture2D HUDBackground;
        public static Texture2D BarFill;
        public static Texture2D Bar;
        public static Texture2D HUD;
        public static SpriteFont English;
    }
}
