/*
 * A frame runs in a fixed order: input acts on the player, timers add border tiles, enemies and
 * block formations, then the player, every ship and every projectile update against the shared
 * lists, followed by the powerups. After the player's contact check, dead ships are swept out and
 * any special block among them becomes a powerup. Spawn intervals shrink as the level rises with
 * Score.
 */
using System;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace BelroBex
{
    /// <summary>
    /// The game itself: reads the keys, spawns borders, enemies and block formations, updates and
    /// draws everything, and starts a new game when the player's Health reaches 0.
    /// </summary>
    public class ShmupScreen
    {
        public Player player;
        public int Score;
        public List<ShipEntity> Ships = new List<ShipEntity>();
        public List<Projectile> Projectiles = new List<Projectile>();
        public List<Powerup> Powerups = new List<Powerup>();
        private int Frame;
        private int FormationCount;
        private Random random = new Random();
        public ShmupScreen()
        {
            player = new Player("Player", 12, 74, 116);
            // This fills both strips at start with ten rows of tiles, 16 pixels apart, from Y -16
            // to 128.
            for (int y = -16; y <= 128; y += 16)
            {
                AddBorders(y);
            }
        }
        public int GetLevel()
        {
            // Each 1000 points adds a level; for example, a Score of 2999 gives 1 + 2 = 3.
            return 1 + Score / 1000;
        }
        private void AddBorders(int y)
        {
            // Tiles sit at X 0 and X 128, and every spawn X from 32 to 120 falls between them.
            Ships.Add(new Border("Border", 32, 0, y));
            Ships.Add(new Border("Border", 32, 128, y));
        }
        public void Update(KeyboardState keys)
        {
            if (keys.IsKeyDown(Keys.Left))
                player.MoveLeft();
            if (keys.IsKeyDown(Keys.Right))
                player.MoveRight();
            if (keys.IsKeyDown(Keys.Up))
                player.MoveUp();
            if (keys.IsKeyDown(Keys.Down))
                player.MoveDown();
            if (keys.IsKeyDown(Keys.Space))
                player.FireProjectile(Projectiles);
            // The shield turns on only while charge remains.
            if (keys.IsKeyDown(Keys.LeftShift) && player.ShieldRemaining > 0)
                player.ShieldActive = true;
            // New border tiles enter every 8 frames, as the strips scroll 16 pixels in that time.
            Frame++;
            if (Frame % 8 == 0)
            {
                AddBorders(-16);
            }
            // The enemy interval is 200 - 20 × level frames, never under 40: level 1 gives 180,
            // level 3 gives 140, and level 8 or higher gives 40. Enemy and Enemy2 are equally
            // likely, and both start just above the screen.
            if (Frame % Math.Max(40, 200 - 20 * GetLevel()) == 0)
            {
                if (random.Next(0, 2) == 0)
                    Ships.Add(new Enemy("Enemy", 8, random.Next(32, 121), -8));
                else
                    Ships.Add(new Enemy2("Enemy2", 8, random.Next(32, 121), -8));
            }
            // The formation interval is 400 - 40 × level frames, never under 120. FormationCount
            // gives each formation a new ID, which Block uses to move its blocks together.
            if (Frame % Math.Max(120, 400 - 40 * GetLevel()) == 0)
            {
                BlockFormation.NewFormation(FormationCount++, Ships, random.Next(32, 121));
            }
            player.Update(Projectiles, Ships);
            for (int i = 0; i < Ships.Count; i++)
            {
                Ships[i].Update(Projectiles, Ships);
            }
            // Projectile.Update removes an expired shot from the list, so the same index is
            // visited again.
            for (int i = 0; i < Projectiles.Count; i++)
            {
                int count = Projectiles.Count;
                Projectiles[i].Update(Projectiles);
                if (Projectiles.Count < count)
                    i--;
            }
            foreach (Powerup powerup in Powerups)
            {
                powerup.Update();
            }
            player.CheckCollisionsWithShips(Ships);
            // The loop walks backwards so RemoveAt never shifts an unchecked ship. A block leaves
            // when its TimeToLive runs out, after its countdown; any other ship leaves at Health
            // 0.
            for (int i = Ships.Count - 1; i >= 0; i--)
            {
                ShipEntity ship = Ships[i];
                if (ship.IsBlock ? ship.TimeToLive <= 0 : ship.Health == 0)
                {
                    // A special block leaves a powerup whether it was shot or cleared in a full
                    // row.
                    if (ship is Block block && block.IsSpecial)
                        Powerups.Add(new Powerup(ship.sprite.rect.X, ship.sprite.rect.Y));
                    Ships.RemoveAt(i);
                }
            }
            Powerups.RemoveAll(powerup => powerup.Collected);
            // Losing replaces the current screen with a fresh game at Score 0, and Game1 picks up
            // the new screen on the next frame.
            if (player.Health == 0)
            {
                ScreenManager.shmupScreen = new ShmupScreen();
            }
        }
        public void Draw()
        {
            // Deferred sorting draws in call order, so the player and then the HUD end up on top.
            foreach (ShipEntity ship in Ships)
                ship.Draw();
            foreach (Projectile projectile in Projectiles)
                projectile.Draw();
            foreach (Powerup powerup in Powerups)
                powerup.Draw();
            player.Draw();
            HUD.Draw();
        }
    }
}
