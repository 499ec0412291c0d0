/*
 * Spawns one piece of four 8-pixel blocks just above the top of the play area. NewFormation rounds
 * the requested column onto the 8-pixel grid and clamps it. It then picks one of twenty cell
 * layouts at random and slides the whole piece sideways until its cells lie between X 32 and 120.
 * Finally it gives all four cells one formation number, may make one of them special, and appends
 * them to the shared ship list. Every cell starts at a negative Y, above the visible area.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    public static class BlockFormation
    {
        /// <summary>
        /// All four new blocks get FormationCount as their FormationID, and they are added at the
        /// end of Ships. xPos is the anchor column in pixels that the layouts are offset from.
        /// </summary>
        public static void NewFormation(int FormationCount, List<ShipEntity> Ships, int xPos)
        {
            // Rounds xPos up to the next multiple of 8 so the cells line up on the grid, and
            // leaves a value already on the grid unchanged. For example, 45 steps to 48. For -5
            // the loop also ends, at 0, because -5 % 8 is -5 in C# and the loop keeps counting up
            // until the remainder is 0.
            while (xPos % 8 != 0)
            {
                xPos++;
            }
            // Clamps after rounding, and both limits are multiples of 8, so the grid alignment
            // survives. For example, 5 becomes 8 and then 32, and 130 becomes 136 and then 112.
            if (xPos < 32)
            {
                xPos = 32;
            }
            else if (xPos > 112)
            {
                xPos = 112;
            }
            // The upper bound of Next is exclusive, so Shape is 0 to 19 and each listed layout is
            // equally likely.
            int Shape = new Random().Next(0, 20);
            Block Block1;
            Block Block2;
            Block Block3;
            Block Block4;
            // Each case places four cells by offsets from xPos, with columns from xPos - 8 to xPos
            // + 16 and rows from -8 up to -32. Case 6 stacks four cells in one column at Y -8,
            // -16, -24 and -32, while case 7 lays them in one row from xPos - 8 to xPos + 16.
            switch (Shape)
            {
                case 0:
                    Block1 = new Block("Block", 8, xPos + 8, -16);
                    Block2 = new Block("Block", 8, xPos + 8, -8);
                    Block3 = new Block("Block", 8, xPos, -8);
                    Block4 = new Block("Block", 8, xPos + 16, -8);
                    break;
                case 1:
                    Block1 = new Block("Block", 8, xPos, -16);
                    Block2 = new Block("Block", 8, xPos + 8, -16);
                    Block3 = new Block("Block", 8, xPos, -8);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 2:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -16);
                    break;
                case 3:
                    Block1 = new Block("Block", 8, xPos - 8, -16);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 4:
                    Block1 = new Block("Block", 8, xPos + 8, -8);
                    Block2 = new Block("Block", 8, xPos + 8, -16);
                    Block3 = new Block("Block", 8, xPos, -16);
                    Block4 = new Block("Block", 8, xPos, -24);
                    break;
                case 5:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos + 8, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -24);
                    break;
                case 6:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos, -24);
                    Block4 = new Block("Block", 8, xPos, -32);
                    break;
                case 7:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos + 8, -8);
                    Block4 = new Block("Block", 8, xPos + 16, -8);
                    break;
                case 8:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos - 8, -16);
                    Block3 = new Block("Block", 8, xPos, -8);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 9:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos + 8, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 10:
                    Block1 = new Block("Block", 8, xPos, -24);
                    Block2 = new Block("Block", 8, xPos + 8, -24);
                    Block3 = new Block("Block", 8, xPos + 8, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 11:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos, -24);
                    Block4 = new Block("Block", 8, xPos + 8, -24);
                    break;
                case 12:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos, -24);
                    Block4 = new Block("Block", 8, xPos + 8, -24);
                    break;
                case 13:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos, -24);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 14:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos + 8, -8);
                    Block3 = new Block("Block", 8, xPos + 8, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -24);
                    break;
                case 15:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos + 8, -8);
                    Block4 = new Block("Block", 8, xPos + 8, -16);
                    break;
                case 16:
                    Block1 = new Block("Block", 8, xPos - 8, -8);
                    Block2 = new Block("Block", 8, xPos - 8, -16);
                    Block3 = new Block("Block", 8, xPos, -8);
                    Block4 = new Block("Block", 8, xPos + 8, -8);
                    break;
                case 17:
                    Block1 = new Block("Block", 8, xPos + 8, -8);
                    Block2 = new Block("Block", 8, xPos + 8, -16);
                    Block3 = new Block("Block", 8, xPos + 8, -24);
                    Block4 = new Block("Block", 8, xPos, -16);
                    break;
                case 18:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos, -24);
                    Block4 = new Block("Block", 8, xPos + 8, -16);
                    break;
                case 19:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -16);
                    Block3 = new Block("Block", 8, xPos - 8, -16);
                    Block4 = new Block("Block", 8, xPos + 8, -16);
                    break;
                default:
                    Block1 = new Block("Block", 8, xPos, -8);
                    Block2 = new Block("Block", 8, xPos, -8);
                    Block3 = new Block("Block", 8, xPos, -8);
                    Block4 = new Block("Block", 8, xPos, -8);
                    break;
            }
            // Left correction: if any cell's X exceeds 120, which with 8-wide cells puts a right
            // edge past 128, the whole piece moves 8 pixels left together so its shape is kept.
            // Example: case 7 at xPos 112 has cells at 104 to 128, and one shift moves them to 96
            // to 120.
            bool MovedLeft = false;
            if (Block1.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block2.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block3.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block4.sprite.rect.X > 120)
                MovedLeft = true;
            if (MovedLeft)
            {
                // rect is a public field of the struct type Rectangle, so assigning X through
                // sprite.rect changes the block's stored position directly.
                Block1.sprite.rect.X = Block1.sprite.rect.X - 8;
                Block2.sprite.rect.X = Block2.sprite.rect.X - 8;
                Block3.sprite.rect.X = Block3.sprite.rect.X - 8;
                Block4.sprite.rect.X = Block4.sprite.rect.X - 8;
            }
            // A second identical check lets a piece that is up to 16 pixels too far right be
            // pulled back. It changes nothing when the first pass already brought every cell to
            // 120 or less.
            MovedLeft = false;
            if (Block1.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block2.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block3.sprite.rect.X > 120)
                MovedLeft = true;
            if (Block4.sprite.rect.X > 120)
                MovedLeft = true;
            if (MovedLeft)
            {
                Block1.sprite.rect.X = Block1.sprite.rect.X - 8;
                Block2.sprite.rect.X = Block2.sprite.rect.X - 8;
                Block3.sprite.rect.X = Block3.sprite.rect.X - 8;
                Block4.sprite.rect.X = Block4.sprite.rect.X - 8;
            }
            // Mirrors the left correction against the lower limit of 32. Case 7 at xPos 32 starts
            // at X 24, the first pass moves the cells to 32 to 56, and the second pass does
            // nothing. This runs after the left passes, so if a piece needed both corrections, the
            // lower limit would be applied last.
            bool MovedRight = false;
            if (Block1.sprite.rect.X < 32)
                MovedRight = true;
            if (Block2.sprite.rect.X < 32)
                MovedRight = true;
            if (Block3.sprite.rect.X < 32)
                MovedRight = true;
            if (Block4.sprite.rect.X < 32)
                MovedRight = true;
            if (MovedRight)
            {
                Block1.sprite.rect.X = Block1.sprite.rect.X + 8;
                Block2.sprite.rect.X = Block2.sprite.rect.X + 8;
                Block3.sprite.rect.X = Block3.sprite.rect.X + 8;
                Block4.sprite.rect.X = Block4.sprite.rect.X + 8;
            }
            MovedRight = false;
            if (Block1.sprite.rect.X < 32)
                MovedRight = true;
            if (Block2.sprite.rect.X < 32)
                MovedRight = true;
            if (Block3.sprite.rect.X < 32)
                MovedRight = true;
            if (Block4.sprite.rect.X < 32)
                MovedRight = true;
            if (MovedRight)
            {
                Block1.sprite.rect.X = Block1.sprite.rect.X + 8;
                Block2.sprite.rect.X = Block2.sprite.rect.X + 8;
                Block3.sprite.rect.X = Block3.sprite.rect.X + 8;
                Block4.sprite.rect.X = Block4.sprite.rect.X + 8;
            }
            // The cells share one FormationID, and that shared value is what marks them as one
            // piece.
            Block1.FormationID = FormationCount;
            Block2.FormationID = FormationCount;
            Block3.FormationID = FormationCount;
            Block4.FormationID = FormationCount;
            // SpecialBlock is 0 to 8, and only 0 to 3 select a cell. So one cell is made special
            // with a chance of 4 in 9, and values 4 to 8 leave the piece plain.
            int SpecialBlock = new Random().Next(0, 9);
            switch (SpecialBlock)
            {
                case 0:
                    Block1.MakeSpecialBlock();
                    break;
                case 1:
                    Block2.MakeSpecialBlock();
                    break;
                case 2:
                    Block3.MakeSpecialBlock();
                    break;
                case 3:
                    Block4.MakeSpecialBlock();
                    break;
            }
            // Cells are appended only after their position, ID and special status are final, in
            // the order Block1 to Block4.
            Ships.Add(Block1);
            Ships.Add(Block2);
            Ships.Add(Block3);
            Ships.Add(Block4);
        }
    }
}
