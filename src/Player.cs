/*
 * The player's ship, which adds a timed shield to the shared ship behaviour. While ShieldActive is
 * set, incoming damage is ignored. ShieldRemaining drains by one every 8 frames until it reaches
 * 0, and then the shield switches off. The shield sprite follows the ship and blinks when drawn.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public class Player : ShipEntity
    {
        private Sprite Shield;
        public int ShieldRemaining;
        public bool ShieldActive;
        public Player(string filename, int sizeX, int PosX, int PosY)
        {
            IsPlayer = true;
            FormationID = -1;
            ShotVelocityX = 0;
            ShotVelocityY = -4;
            ShotFrequency = 4;
            ShotSizeX = 3;
            Load(filename, sizeX);
            Shield = new Sprite("Shield", 12);
            Health = 20;
            ShotName = "Shot";
            sprite.rect.X = PosX;
            sprite.rect.Y = PosY;
            Speed = 1;
        }
        public override void TakeDamage(int value)
        {
            if (ShieldActive == false)
            {
                base.TakeDamage(value);
            }
        }
        public override void Update(List<Projectile> Projectiles, List<ShipEntity> Ships)
        {
            base.Update(Projectiles, Ships);
            // Checked before draining, so an active shield at 0 is switched off instead of being
            // driven below 0.
            if (ShieldRemaining == 0)
            {
                ShieldActive = false;
            }
            if (ShieldActive == true)
            {
                if (Life % 8 == 0)
                {
                    AudioManager.PlaySE(2);
                    ShieldRemaining--;
                }
            }
            Shield.rect.X = sprite.rect.X;
            Shield.rect.Y = sprite.rect.Y;
        }
        /// <summary>
        /// Every overlapping ship with Collides set calls TakeDamage(1). The invulnerability window
        /// started by the first hit makes the later calls in the same frame do nothing.
        /// </summary>
        public void CheckCollisionsWithShips(List<ShipEntity> Ships)
        {
            for (int i = 0; i < Ships.Count; i++)
            {
                if (Ships[i].Collides == true && sprite.rect.Intersects(Ships[i].sprite.rect))
                {
                    TakeDamage(1);
                }
            }
        }
        public override void Draw()
        {
            base.Draw();
            // Life % 8 is 0 to 4 on five of every eight frames, which produces the blink.
            if (ShieldActive == true && Life % 8 <= 4)
            {
                Shield.Draw();
            }
        }
    }
}
