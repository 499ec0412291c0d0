/*
 * A bullet that moves by a fixed velocity each update and expires after 100 updates.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public class Projectile
    {
        public Sprite sprite;
        int VelocityX;
        int VelocityY;
        public bool BelongsToPlayer;
        public int Life = 100;
        public Projectile(string filename, int sizeX, int posX, int posY, bool belongsToPlayer, int velocityX, int velocityY)
        {
            sprite = new Sprite(filename, sizeX);
            // Centres the sprite on the given point, and uses sizeX for the vertical offset as
            // well.
            sprite.rect.X = posX - sizeX / 2;
            sprite.rect.Y = posY - sizeX / 2;
            BelongsToPlayer = belongsToPlayer;
            VelocityX = velocityX;
            VelocityY = velocityY;
        }
        public void Update(List<Projectile> Projectiles)
        {
            sprite.rect.X += VelocityX;
            sprite.rect.Y += VelocityY;
            Life--;
            // Removes itself from the list passed in when Life reaches 0, so a caller looping over
            // that list by index must allow for the element vanishing.
            if (Life == 0)
            {
                Projectiles.Remove(this);
            }
        }
        public void Draw()
        {
            sprite.Draw();
        }
    }
}
