/*
 * An enemy ship that drifts sideways and reverses direction on a random period. It sinks slowly,
 * fires downward shots on its own random cadence and drops its Health to 0 when it reaches the
 * bottom. Update calls base.Update first, which clamps the position and advances Life, and then
 * adds this class's own movement on top.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    class Enemy : ShipEntity
    {
        private bool MovingDirection;
        /// <summary>
        /// Frames between direction flips, set to 16 to 127 in the constructor, so Life % MoveDelay
        /// never divides by zero.
        /// </summary>
        private int MoveDelay;
        private int MoveFrequency = 4;
        public Enemy(string filename, int sizeX, int PosX, int PosY)
        {
            PointValue = 50;
            FormationID = -1;
            ShotSound = 5;
            Health = 2;
            ShotVelocityX = 0;
            ShotVelocityY = 2;
            ShotSizeX = 3;
            Load(filename, sizeX);
            sprite.rect.X = PosX;
            sprite.rect.Y = PosY;
            // The upper bounds of Next are exclusive, so the ship fires every 96 to 191 frames and
            // Speed is 1 or 2.
            ShotFrequency = new Random().Next(96, 192);
            ShotName = "Shot2";
            Speed = new Random().Next(1, 3);
            MoveDelay = new Random().Next(16, 128);
            Collides = true;
        }
        public void ChangeDirection()
        {
            if (MovingDirection == true)
            {
                MovingDirection = false;
            }
            else
            {
                MovingDirection = true;
            }
        }
        public override void Update(List<Projectile> Projectiles, List<ShipEntity> Ships)
        {
            base.Update(Projectiles, Ships);
            FireProjectile(Projectiles);
            if (Life % MoveDelay == 0)
            {
                ChangeDirection();
            }
            if (Life % MoveFrequency == 0)
            {
                if (MovingDirection == true)
                {
                    MoveLeft();
                }
                else
                {
                    MoveRight();
                }
            }
            if (Life % 10 == 0)
            {
                MoveDown();
            }
            if (sprite.rect.X + sprite.rect.Width >= 128)
            {
                sprite.rect.X = 128 - sprite.rect.Width;
            }
            if (sprite.rect.X < 0)
            {
                sprite.rect.X = 0;
            }
            // Reaching the bottom marks the enemy dead instead of stopping it. With the base clamp
            // at 128 - Height plus the MoveDown above, this triggers as soon as the ship touches
            // the bottom.
            if (sprite.rect.Y + sprite.rect.Height >= 128)
            {
                Health = 0;
            }
        }
    }
}
