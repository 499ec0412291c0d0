/*
 * Draws the 16-pixel status strip along the bottom of the 160-pixel-wide screen, with health and
 * shield bars on the left and score and level on the right. Draw reads the player, score and level
 * from ScreenManager.shmupScreen on every call, and it must run between the sprite batch's Begin
 * and End.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace BelroBex
{
    public static class HUD
    {
        private static Rectangle Rect = new Rectangle(0, 128, 160, 16);
        private static Rectangle HealthRect = new Rectangle(56, 128, 0, 7);
        private static Rectangle ShieldRect = new Rectangle(56, 136, 0, 7);
        private static Rectangle HealthBarRect = new Rectangle(56, 128, 40, 8);
        private static Rectangle ShieldBarRect = new Rectangle(56, 136, 40, 8);
        private static Vector2 HealthStringPos = new Vector2(1, 129);
        private static Vector2 ShieldStringPos = new Vector2(1, 136);
        private static Vector2 LevelStringPos = new Vector2(97, 136);
        private static Vector2 ScoreStringPos = new Vector2(97, 129);
        public static void Draw()
        {
            Globals.spriteBatch.Draw(Globals.HUDBackground, Rect, Color.White);
            // Each point is 2 pixels wide, so 20 points, the cap that Powerup applies, fill the
            // 40-pixel bar frame exactly.
            HealthRect.Width = 2 * ScreenManager.shmupScreen.player.Health;
            ShieldRect.Width = 2 * ScreenManager.shmupScreen.player.ShieldRemaining;
            Globals.spriteBatch.Draw(Globals.BarFill, HealthRect, Color.White);
            Globals.spriteBatch.Draw(Globals.BarFill, ShieldRect, Color.White);
            Globals.spriteBatch.DrawString(Globals.English, "Health:", HealthStringPos, Color.White);
            // Right-aligns the score assuming 8 pixels per digit. A score of 1234 starts at 160 -
            // 4 * 8 = 128.
            ScoreStringPos.X = 160 - ScreenManager.shmupScreen.Score.ToString().Length * 8;
            Globals.spriteBatch.DrawString(Globals.English, "" + ScreenManager.shmupScreen.Score, ScoreStringPos, Color.White);
            Globals.spriteBatch.DrawString(Globals.English, "Level: " + ScreenManager.shmupScreen.GetLevel(), LevelStringPos, Color.White);
            Globals.spriteBatch.DrawString(Globals.English, "Shield:", ShieldStringPos, Color.White);
            Globals.spriteBatch.Draw(Globals.Bar, HealthBarRect, Color.White);
            Globals.spriteBatch.Draw(Globals.Bar, ShieldBarRect, Color.White);
            // Drawn last so the HUD overlay sits on top of the bars and text.
            Globals.spriteBatch.Draw(Globals.HUD, Rect, Color.White);
        }
    }
}
