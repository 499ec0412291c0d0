/*
 * A pickup that falls one pixel per update and, on touching the player, restores 5 health or 5
 * shield, each capped at 20. Its kind is picked at random with equal odds. It sets Collected but
 * never removes itself.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace BelroBex
{
    public class Powerup
    {
        private Sprite sprite;
        private int Type;
        public bool Collected;
        public Powerup(int posX, int posY)
        {
            // Next(0, 2) gives 0 or 1: 0 means health and 1 means shield.
            Type = new Random().Next(0, 2);
            if (Type == 0)
            {
                sprite = new Sprite("HealthPowerup", 8);
            }
            else
            {
                sprite = new Sprite("ShieldPowerup", 8);
            }
            sprite.rect.X = posX;
            sprite.rect.Y = posY;
        }
        public void Update()
        {
            sprite.rect.Y = sprite.rect.Y + 1;
            if (sprite.rect.Intersects(ScreenManager.shmupScreen.player.sprite.rect))
            {
                if (Type == 0)
                {
                    // Example: health 18 becomes 23 and is cut back to 20.
                    ScreenManager.shmupScreen.player.Health += 5;
                    if (ScreenManager.shmupScreen.player.Health > 20)
                    {
                        ScreenManager.shmupScreen.player.Health = 20;
                    }
                }
                else
                {
                    ScreenManager.shmupScreen.player.ShieldRemaining += 5;
                    if (ScreenManager.shmupScreen.player.ShieldRemaining > 20)
                    {
                        ScreenManager.shmupScreen.player.ShieldRemaining = 20;
                    }
                }
                Collected = true;
            }
        }
        public void Draw()
        {
            sprite.Draw();
        }
    }
}
