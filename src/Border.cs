/*
 * A ship entity that moves down by its Speed of 4 every second frame, 2 pixels per frame on
 * average, and sets its own Health to 0 once it passes the bottom.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public class Border : ShipEntity
    {
        public Border(string filename, int sizeX, int PosX, int PosY)
        {
            Health = 1;
            Load(filename, sizeX);
            sprite.rect.X = PosX;
            sprite.rect.Y = PosY;
            Speed = 4;
        }

        public override void Update(List<Projectile> Projectiles, List<ShipEntity> Ships)
        {
            Life++;
            if (Life % 2 == 0)
            {
                MoveDown();
            }
            // Height appears on both sides, so this is simply Y >= 143.
            if (sprite.rect.Y + sprite.rect.Height >= 143 + sprite.rect.Height)
            {
                Health = 0;
            }
        }
    }
}
