/*
 * A weaker enemy with Health 1 that patrols back and forth between fixed side limits instead of
 * flipping at random. It descends only in the upper part of the play area and fires rarely.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    class Enemy2 : ShipEntity
    {
        private bool MovingDirection;
        private int MoveDelay;
        private int MoveFrequency = 4;
        public Enemy2(string filename, int sizeX, int PosX, int PosY)
        {
            PointValue = 50;
            FormationID = -1;
            ShotSound = 5;
            Health = 1;
            ShotVelocityX = 0;
            ShotVelocityY = 2;
            ShotSizeX = 3;
            Load(filename, sizeX);
            sprite.rect.X = PosX;
            sprite.rect.Y = PosY;
            // The ship fires every 192 to 255 frames, since the upper bound of Next is exclusive.
            ShotFrequency = new Random().Next(192, 256);
            ShotName = "Shot2";
            Speed = 1;
            MoveDelay = 1;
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
            // Sinks one Speed step every 10 frames only while Y is under 64, so it stops
            // descending partway down and keeps patrolling there.
            if (Life % 10 == 0 && sprite.rect.Y < 64)
            {
                MoveDown();
            }
            // Reverses past the right limit of 116 or the left limit of 32. Each check also tests
            // the current direction, so a ship already heading back is not flipped again on the
            // next frame.
            if (sprite.rect.X + sprite.rect.Width  > 116 && MovingDirection == false)
            {
                ChangeDirection();
            }
            if (sprite.rect.X < 32 && MovingDirection == true)
            {
                ChangeDirection();
            }
            if (sprite.rect.Y + sprite.rect.Height >= 128)
            {
                Health = 0;
            }
        }
    }
}
