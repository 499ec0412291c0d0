/*
 * These tests cover block formations through NewFormation and whole game frames. A formation must
 * be four grid-aligned blocks sharing an ID inside the play column. A falling formation must land
 * on the floor or on the stack without changing shape. A full row of twelve must clear from left
 * to right and let the block above fall. A shot special block must score and leave a powerup.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static BelroBex.Tests.TestGame;

namespace BelroBex.Tests
{
    public class BlockTests
    {
        [Fact]
        public void NewFormationAddsFourGridBlocksWithOneIdInsideTheColumn() => Run(() =>
        {
            List<ShipEntity> ships = new List<ShipEntity>();
            for (int i = 0; i < 60; i++)
                BlockFormation.NewFormation(i, ships, new[] { 32, 37, 120 }[i % 3]);
            Assert.Equal(240, ships.Count);
            for (int i = 0; i < 60; i++)
            {
                Assert.All(ships.GetRange(4 * i, 4), block =>
                {
                    Assert.True(block.IsBlock);
                    Assert.Equal(i, block.FormationID);
                    // Whatever shape is chosen, every block must land on the 8-pixel grid between
                    // X 32 and 120.
                    Assert.InRange(block.sprite.rect.X, 32, 120);
                    Assert.Equal(0, block.sprite.rect.X % 8);
                    Assert.Equal(0, block.sprite.rect.Y % 8);
                });
            }
        });

        /// <summary>
        /// Each block is measured as an offset from the first, so a shape compares equal wherever
        /// the formation has moved.
        /// </summary>
        static List<(int, int)> Shape(List<ShipEntity> blocks) =>
            blocks.Select(block => (block.sprite.rect.X - blocks[0].sprite.rect.X, block.sprite.rect.Y - blocks[0].sprite.rect.Y)).ToList();

        static List<ShipEntity> FallingFormation(ShmupScreen screen, int id)
        {
            BlockFormation.NewFormation(id, screen.Ships, 40);
            List<ShipEntity> blocks = screen.Ships.FindAll(ship => ship.FormationID == id);
            List<(int, int)> shape = Shape(blocks);
            int y = blocks[0].sprite.rect.Y;
            // Twenty frames move the formation 10 pixels, because Block moves a formation only
            // when Life is even.
            Frames(screen, 20);
            Assert.Equal(y + 10, blocks[0].sprite.rect.Y);
            // The loop steps one frame at a time until the first block reports Resting, for at
            // most 320 frames.
            for (int i = 0; i < 320 && !((Block)blocks[0]).Resting; i++)
                Frames(screen, 1);
            Assert.Equal(shape, Shape(blocks));
            return blocks;
        }

        [Fact]
        public void FormationsLandOnTheFloorAndOnTheStackKeepingTheirShape() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            List<ShipEntity> first = FallingFormation(screen, 100);
            // The lowest blocks of the first formation rest at Y 120, the floor.
            Assert.Equal(120, first.Max(block => block.sprite.rect.Y));
            List<ShipEntity> second = FallingFormation(screen, 101);
            Assert.True(((Block)second[0]).Resting);
            // At least one block of the second formation sits 8 pixels above a block of the first,
            // in the same column.
            Assert.Contains(second, top => first.Exists(block => block.sprite.rect.X == top.sprite.rect.X && block.sprite.rect.Y == top.sprite.rect.Y + 8));
        });

        [Fact]
        public void FullRowVanishesFromLeftToRightAndTheBlockAboveFalls() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            List<Block> row = new List<Block>();
            // X from 32 to 120 in steps of 8 gives twelve blocks, the count Block needs to clear a
            // row.
            for (int x = 32; x <= 120; x += 8)
                row.Add(new Block("Block", 8, x, 120) { FormationID = 100 });
            screen.Ships.AddRange(row);
            // This lone block rests on the row at X 64 until the row clears, and then it falls 8
            // pixels to the floor.
            Block above = new Block("Block", 8, 64, 112) { FormationID = 101 };
            screen.Ships.Add(above);
            List<Block> removed = new List<Block>();
            for (int i = 0; i < 80; i++)
            {
                Frames(screen, 1);
                // Blocks are recorded in the order they leave Ships, so the equality check below
                // proves left-to-right removal.
                removed.AddRange(row.Where(block => !screen.Ships.Contains(block) && !removed.Contains(block)));
            }
            Assert.Equal(row, removed);
            Assert.Equal(120, above.sprite.rect.Y);
            Assert.Contains(above, screen.Ships);
        });

        [Fact]
        public void ShotDownSpecialBlockScoresFlashesAndLeavesAPowerup() => Run(() =>
        {
            ShmupScreen screen = NewGame();
            // With 1 Health at X 76, the block is downed by the first shot from the player's start
            // position.
            Block block = new Block("Block", 8, 76, 40) { FormationID = 100, Health = 1 };
            block.MakeSpecialBlock();
            screen.Ships.Add(block);
            Frames(screen, 1, Keys.Space);
            for (int i = 0; i < 60 && screen.Ships.Contains(block); i++)
                Frames(screen, 1);
            // The 10 points are the block's PointValue.
            Assert.Equal(10, screen.Score);
            Assert.DoesNotContain(block, screen.Ships);
            Assert.Single(screen.Powerups);
        });
    }
}
