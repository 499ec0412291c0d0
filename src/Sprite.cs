/*
 * Loads a texture laid out as a horizontal strip of equal-width frames and draws one frame into
 * rect, which is the on-screen destination.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public class Sprite
    {
        Texture2D texture;
        public Rectangle rect;
        List<Rectangle> rects;
        int currentFrame = 0;
        public Sprite(string Filename, int sizeX)
        {
            SetTexture(Filename);
            // Integer division drops any leftover columns. A texture 20 pixels wide with size 8
            // gives 2 frames.
            int numFrames = texture.Width / sizeX;
            rects = new List<Rectangle>();
            for (int i = 0; i < numFrames; i++)
            {
                rects.Add(new Rectangle(sizeX * i, 0, sizeX, texture.Height));
            }
            rect = new Rectangle(0, 0, sizeX, texture.Height);
        }
        public void SetTexture(string Filename)
        {
            // Loads through Globals.game's content manager, so Globals.game must be set before any
            // Sprite is built.
            texture = Globals.game.Content.Load<Texture2D>("Texture\\Sprites\\" + Filename);
        }
        public void Draw()
        {
            Globals.spriteBatch.Draw(texture, rect, rects[currentFrame], Color.White);
        }
    }
}
