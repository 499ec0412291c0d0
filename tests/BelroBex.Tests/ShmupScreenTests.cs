/*
 * These tests drive ShmupScreen frame by frame with chosen keys. They check movement, shooting,
 * enemies, damage, the shield, powerups, scrolling borders and level pacing against exact
 * coordinates and counts. Most start from NewGame; one runs a full Game1 frame on the screen made
 * at startup.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BelroBex.Tests.TestGame;

namespace BelroBex.Tests
{
    public class ShmupScreenTests
    {
        [Fact]
        public void StartedGameRunsAFrameWithTheHud() => Run(() =>
        {
            // The startup screen is made current again, since earlier tests may have replaced it.
            ScreenManager.shmupScreen = Started;
            Globals.game.RunOneFrame();
            // A full frame keeps the same screen and the starting Health of 20.
            Assert.Same(Started, ScreenManager.shmupScreen);
            Assert.Equal(20, Started.player.Health);
        });

        [Fact]
        public void ArrowsMoveThePlayerInsideTheColumn() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            // Moving one pixel a frame for three frames takes X from 74 to 71 and Y from 116 to
            // 113.
            Frames(screen, 3, Keys.Left, Keys.Up);
            Assert.Equal(71, screen.player.sprite.rect.X);
            Assert.Equal(113, screen.player.sprite.rect.Y);
            Frames(screen, 120, Keys.Left, Keys.Up);
            // Held longer, the keys stop the player at the left border's inner edge, X 32, and at
            // the top, Y 0.
            Assert.Equal(32, screen.player.sprite.rect.X);
            Assert.Equal(0, screen.player.sprite.rect.Y);
            Frames(screen, 150, Keys.Right, Keys.Down);
            // Both stop at 116; on the X axis, 116 plus the sprite width of 12 reaches 128, where
            // the right border starts.
            Assert.Equal(116, screen.player.sprite.rect.X);
            Assert.Equal(116, screen.player.sprite.rect.Y);
        });

        [Fact]
        public void SpaceFiresAShotEachFourFramesThatFliesUpAndExpires() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            Frames(screen, 8, Keys.Space);
            // Eight frames with Space held give two shots, one every four frames.
            Assert.Equal(2, screen.Projectiles.Count);
            Assert.True(screen.Projectiles[0].BelongsToPlayer);
            int y = screen.Projectiles[0].sprite.rect.Y;
            Frames(screen, 1);
            // Player shots rise 4 pixels a frame.
            Assert.Equal(y - 4, screen.Projectiles[0].sprite.rect.Y);
            Frames(screen, 100);
            // After 100 more frames, every shot has expired and left the list.
            Assert.Empty(screen.Projectiles);
        });

        [Fact]
        public void EnemiesComeFromTheTopFireDownAndDieWithoutPointsAtTheHud() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            // At level 1 the first enemy spawns on frame 180, and after that frame's update it
            // still sits at Y -8.
            Frames(screen, 180);
            ShipEntity enemy = screen.Ships.Find(ship => ship is Enemy || ship is Enemy2);
            Assert.Equal(-8, enemy.sprite.rect.Y);
            Frames(screen, 100);
            // By now the enemy has fired, and its shots fall 2 pixels a frame.
            Projectile shot = screen.Projectiles.Find(projectile => !projectile.BelongsToPlayer);
            int y = shot.sprite.rect.Y;
            Frames(screen, 1);
            Assert.Equal(y + 2, shot.sprite.rect.Y);

            // An enemy placed at Y 120 is gone after one frame and adds nothing to Score.
            Enemy low = new Enemy("Enemy", 8, 40, 120);
            screen.Ships.Add(low);
            Frames(screen, 1);
            Assert.DoesNotContain(low, screen.Ships);
            Assert.Equal(0, screen.Score);
        });

        [Fact]
        public void PlayerShotKillsAnEnemyForItsPoints() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            Enemy2 enemy = new Enemy2("Enemy2", 8, 76, 60);
            screen.Ships.Add(enemy);
            // One shot from the start position kills the Enemy2 at X 76 within 20 frames, for 50
            // points.
            Frames(screen, 1, Keys.Space);
            Frames(screen, 20);
            Assert.DoesNotContain(enemy, screen.Ships);
            Assert.Equal(50, screen.Score);
        });

        [Fact]
        public void EnemyShotsAndContactCostHealthOutsideTheInvulnerabilityWindow() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            Player player = screen.player;
            // An enemy shot placed on the player costs 1 Health.
            screen.Projectiles.Add(new Projectile("Shot2", 3, 80, 122, false, 0, 0));
            Frames(screen, 1);
            Assert.Equal(19, player.Health);
            screen.Projectiles.Add(new Projectile("Shot2", 3, 80, 122, false, 0, 0));
            // A second hit on the next frame costs nothing, because the player is still inside the
            // invulnerability window.
            Frames(screen, 1);
            Assert.Equal(19, player.Health);
            screen.Projectiles.Clear();
            // Contact with an enemy over 20 frames costs one more Health once the window has
            // passed.
            screen.Ships.Add(new Enemy2("Enemy2", 8, 76, 110));
            Frames(screen, 20);
            Assert.Equal(18, player.Health);

            // At Health 0, the next frame swaps in a new game with Score 0 and Health 20.
            player.Health = 0;
            Frames(screen, 1);
            Assert.NotSame(screen, ScreenManager.shmupScreen);
            Assert.Equal(0, ScreenManager.shmupScreen.Score);
            Assert.Equal(20, ScreenManager.shmupScreen.player.Health);
        });

        [Fact]
        public void ShieldNeedsChargeStopsDamageAndDrainsToZero() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            Player player = screen.player;
            // Without charge, Shift leaves the shield off.
            Frames(screen, 1, Keys.LeftShift);
            Assert.False(player.ShieldActive);
            player.ShieldRemaining = 2;
            Frames(screen, 1, Keys.LeftShift);
            Assert.True(player.ShieldActive);
            screen.Projectiles.Add(new Projectile("Shot2", 3, 80, 122, false, 0, 0));
            // With the shield up, a shot on the player costs no Health.
            Frames(screen, 1);
            Assert.Equal(20, player.Health);
            // Seventeen frames with the shield up use up 2 units of charge and switch it off.
            Frames(screen, 16);
            Assert.Equal(0, player.ShieldRemaining);
            Assert.False(player.ShieldActive);
        });

        [Fact]
        public void PowerupOverThePlayerIsCollectedAndCapped() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            screen.player.Health = 18;
            screen.player.ShieldRemaining = 18;
            // A powerup placed over the player is collected on the first frame.
            screen.Powerups.Add(new Powerup(76, 110));
            Frames(screen, 1);
            Assert.Empty(screen.Powerups);
            // The total rises from 36 to 38 and the larger of the two stays at 20, so the gain of
            // 2 did not push either past 20.
            Assert.Equal(38, screen.player.Health + screen.player.ShieldRemaining);
            Assert.Equal(20, System.Math.Max(screen.player.Health, screen.player.ShieldRemaining));
        });

        [Fact]
        public void BorderScrollsDownAndLeavesAtTheBottom() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            // The tile that started at Y 112 moves 16 pixels in 8 frames.
            ShipEntity tile = screen.Ships.Find(ship => ship is Border && ship.sprite.rect.Y == 112);
            int count = screen.Ships.Count;
            Frames(screen, 8);
            Assert.Equal(128, tile.sprite.rect.Y);
            Frames(screen, 8);
            // Eight more frames carry the tile off the bottom, and it is removed; the pair added
            // every 8 frames keeps the count of Ships unchanged.
            Assert.DoesNotContain(tile, screen.Ships);
            Assert.Equal(count, screen.Ships.Count);
        });

        [Fact]
        public void LevelFollowsScoreAndBringsEnemiesSooner() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            // At level 1 the first enemy comes on frame 180, so none exists after 140 frames.
            Frames(screen, 140);
            Assert.DoesNotContain(screen.Ships, ship => ship is Enemy || ship is Enemy2);
            screen = NewGame();
            // Level 3 shortens the enemy interval to 140 frames, so an enemy appears by frame 140.
            screen.Score = 2999;
            Assert.Equal(3, screen.GetLevel());
            Frames(screen, 140);
            Assert.Contains(screen.Ships, ship => ship is Enemy || ship is Enemy2);
        });
    }
}
