/*
 * Shared base for the ships. Each frame, Update clamps the ship to the play area, counts down the
 * invulnerability and shot timers, applies projectile hits and then advances Life. FireProjectile
 * depends on the ShotDelay that Update counts down. Hits pass into the virtual TakeDamage, which
 * adds PointValue to the score when a non-player ship reaches 0 health.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public class ShipEntity
    {
        public bool IsPlayer;
        public bool IsBlock;
        public int PointValue;
        public Sprite sprite;
        public int FormationID = -1;
        public bool Disappearing;
        public int PointMultiplier = 1;
        public int ShotDelay;
        public int ShotVelocityX;
        public int ShotVelocityY;
        public int Health = 5;
        public int Speed = 2;
        public string ShotName;
        public int TimeToLive = 16;
        public int Life;
        public int ShotFrequency = 8;
        public int ShotSizeX = 3;
        public int ShotSound = 3;
        public int InvulnerabilityRemaining;
        public int InvulnerabilityTimer = 20;
        public bool Collides;
        public void Load(string filename, int sizeX)
        {
            sprite = new Sprite(filename, sizeX);
        }
        public void MoveLeft()
        {
            sprite.rect.X -= Speed;
        }
        public void MoveRight()
        {
            sprite.rect.X += Speed;
        }
        public void MoveUp()
        {
            sprite.rect.Y -= Speed;
        }
        public void MoveDown()
        {
            sprite.rect.Y += Speed;
        }
        /// <summary>
        /// Does nothing while invulnerable or already dead. Otherwise it subtracts the damage,
        /// restarts the invulnerability countdown, clamps Health at 0, and plays sound 8 for the
        /// player or 7 for others.
        /// </summary>
        public virtual void TakeDamage(int value)
        {
            if (InvulnerabilityRemaining <= 0 && Health > 0)
            {
                Health -= value;
                InvulnerabilityRemaining = InvulnerabilityTimer;
                if (Health < 0)
                {
                    Health = 0;
                }
                if (IsPlayer == false && Health == 0)
                {
                    ScreenManager.shmupScreen.Score += PointValue;
                }
                if (IsPlayer == true)
                {
                    AudioManager.PlaySE(8);
                }
                else
                {
                    AudioManager.PlaySE(7);
                }
            }
        }
        public void CheckForProjectileHits(List<Projectile> Projectiles)
        {
            bool Hit = false;
            if (InvulnerabilityRemaining <= 0)
            {
                for (int i = 0; i < Projectiles.Count; i++)
                {
                    // Player shots hurt only non-players, and other shots hurt only the player.
                    if (Projectiles[i].BelongsToPlayer && !IsPlayer && sprite.rect.Intersects(Projectiles[i].sprite.rect))
                    {
                        TakeDamage(1);
                        Hit = true;
                    }
                    if (!Projectiles[i].BelongsToPlayer && IsPlayer && sprite.rect.Intersects(Projectiles[i].sprite.rect))
                    {
                        TakeDamage(1);
                        Hit = true;
                    }
                    if (Hit == true)
                    {
                        // Nulling the slot and then removing null takes out the first null in the
                        // list, which is this slot unless an earlier null exists. The i-- then
                        // re-checks the element that moved into index i. Overlapping projectiles
                        // keep being removed after the first hit, even though TakeDamage ignores
                        // them.
                        Projectiles[i] = null;
                        Projectiles.Remove(Projectiles[i]);
                        Hit = false;
                        i--;
                    }
                }
            }
        }
        public virtual void FireProjectile(List<Projectile> ProjectileList)
        {
            // Fires only when the delay has run out, the ship is alive and it is below the top
            // edge, then restarts the delay from ShotFrequency.
            if (ShotDelay <= 0 && Health > 0 && sprite.rect.Y > 0)
            {
                ProjectileList.Add(new Projectile(ShotName, ShotSizeX, sprite.rect.Center.X, sprite.rect.Center.Y, IsPlayer, ShotVelocityX, ShotVelocityY));
                ShotDelay = ShotFrequency;
                AudioManager.PlaySE(ShotSound);
            }
        }
        public void Disappear()
        {
            if (Disappearing == false)
            {
                Disappearing = true;
                // TimeToLive grows with the column. For example, X 48 gives 4 * 6 = 24.
                TimeToLive = 4 * (sprite.rect.X / 8);
            }
        }
        public virtual void Update(List<Projectile> Projectiles, List<ShipEntity> Ships)
        {
            // Only the player is stopped at the top edge, while every ship is held inside X 32 to
            // 128 - Width and above 128 - Height.
            if (sprite.rect.X < 32)
                sprite.rect.X = 32;
            if (sprite.rect.X >= 128 - sprite.rect.Width)
                sprite.rect.X = 128 - sprite.rect.Width;
            if (sprite.rect.Y < 0 && IsPlayer)
                sprite.rect.Y = 0;
            if (sprite.rect.Y >= 128 - sprite.rect.Height)
                sprite.rect.Y = 128 - sprite.rect.Height;
            InvulnerabilityRemaining--;
            ShotDelay--;
            CheckForProjectileHits(Projectiles);
            Life++;
        }
        public virtual void Draw()
        {
            if (IsBlock == false)
            {
                // InvulnerabilityRemaining keeps falling below 0, and C#'s % keeps the sign, so -3
                // % 4 is -3. The blink therefore happens only during the countdown.
                if (Health > 0 && InvulnerabilityRemaining % 4 != 1)
                {
                    sprite.Draw();
                }
            }
            else
            {
                // A block at 0 health is drawn only on even TimeToLive values, which makes it
                // flash.
                if (Health == 0)
                {
                    if (TimeToLive % 2 == 0)
                    {
                        sprite.Draw();
                    }
                }
                else if (Health > 0 && InvulnerabilityRemaining % 4 != 1)
                {
                    sprite.Draw();
                }
            }
        }
    }
}
