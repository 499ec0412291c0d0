using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace BelroBex
{
    /// <summary>
    /// One 8x8 block of a four-block formation. The blocks of one FormationID fall as one until
    /// one of them rests on the floor (Y 120) or on a block of another formation.
    /// </summary>
    public class Block : ShipEntity
    {
        public bool IsSpecial;
        public bool Resting;
        public Block(string filename, int sizeX, int PosX, int PosY)
        {
            IsBlock = true;
            Collides = true;
            PointValue = 10;
            Load(filename, sizeX);
            sprite.rect.X = PosX;
            sprite.rect.Y = PosY;
            Speed = 1;
        }
        public void MakeSpecialBlock()
        {
            IsSpecial = true;
            sprite.SetTexture("SpecialBlock");
        }
        public override void Update(List<Projectile> Projectiles, List<ShipEntity> Ships)
        {
            // A shot-down or disappearing block stays where it is and counts down to its removal.
            if (Health == 0 || Disappearing)
            {
                TimeToLive--;
                return;
            }
            base.Update(Projectiles, Ships);
            // The first living block of the formation moves the whole formation, once a frame. It
            // lands when one of its blocks sits on the floor or on any block outside it.
            List<ShipEntity> Formation = Ships.FindAll(ship => ship.IsBlock && ship.FormationID == FormationID && ship.Health > 0 && !ship.Disappearing);
            if (Formation.IndexOf(this) == 0)
            {
                bool Landed = Formation.Exists(block => block.sprite.rect.Y >= 120 || Ships.Exists(ship => ship.IsBlock && !Formation.Contains(ship)
                    && ship.sprite.rect.X == block.sprite.rect.X && ship.sprite.rect.Y == block.sprite.rect.Y + 8));
                foreach (Block block in Formation)
                {
                    block.Resting = Landed;
                    if (!Landed && Life % 2 == 0)
                        block.MoveDown();
                }
            }
            if (Resting && Ships.FindAll(ship => ship is Block block && block.Resting && ship.Health > 0 && ship.sprite.rect.Y == sprite.rect.Y).Count == 12)
            {
                Disappear();
            }
        }
    }
}
