/*
 * Holds one player's state: position, health, cash, character name, two weapon slots with their
 * prices, four melee facings and the controller it reads. Draw looks up the character texture by
 * name in the dictionary passed to the constructor, DrawWeapon chooses a texture by Equipped, and
 * DrawHUD writes health and cash at the HUD position also fixed at construction.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace nightofthefred
{
    class Player
    {
        public Vector2 Position;
        public int Health = 300;
        public int Cash, Cash2;
        public string CurrentCharacter = "BigGuy";
        /// <summary>The slot in hand: 4 the first weapon, 2 the second, 3 the melee weapon.</summary>
        public int Equipped = 4;
        public Weapon CurrentWeapon, SecondWeapon;
        public int CurrentPrice, SecondPrice;
        public Melee MeleeWeaponE, MeleeWeaponW, MeleeWeaponN, MeleeWeaponS;
        /// <summary>The controller this player reads, and its state for this frame.</summary>
        public PlayerIndex PlayerNumber;
        public GamePadState gamePad;
        public bool Shooting;

        readonly Dictionary<string, Texture2D> characters;
        readonly Vector2 hudPosition;

        /// <summary>
        /// The dictionary is kept, not copied, so it must hold a key for every CurrentCharacter
        /// value, or Draw throws KeyNotFoundException.
        /// </summary>
        public Player(PlayerIndex playerNumber, Dictionary<string, Texture2D> characters, Vector2 hudPosition)
        {
            PlayerNumber = playerNumber;
            this.characters = characters;
            this.hudPosition = hudPosition;
        }

        // Depths stay inside 0..1, or the depth-sorted batch that draws players leaves them out.
        public void Draw(SpriteBatch spriteBatch)
        {
            // Layer depth 0.5 is below the weapon's 0.6, so the two sort in a fixed order within
            // the same batch.
            spriteBatch.Draw(characters[CurrentCharacter], Position, null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0.5f);
        }

        public void DrawWeapon(SpriteBatch spriteBatch)
        {
            // Starting from the east melee texture means any Equipped value other than 4 or 2,
            // such as 3, draws the melee weapon.
            Texture2D weapon = MeleeWeaponE.Texture;
            if (Equipped == 4)
            {
                weapon = CurrentWeapon.Character;
            }
            if (Equipped == 2)
            {
                weapon = SecondWeapon.Character;
            }
            // The weapon sits 40 pixels right of and 60 below the player's top-left corner.
            spriteBatch.Draw(weapon, new Vector2(Position.X + 40, Position.Y + 60), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0.6f);
        }

        public void DrawHUD(SpriteBatch spriteBatch, SpriteFont font)
        {
            spriteBatch.DrawString(font, "Health: " + Health, hudPosition, Color.White);
            // The cash line sits 40 pixels below the health line.
            spriteBatch.DrawString(font, "$" + Cash, new Vector2(hudPosition.X, hudPosition.Y + 40), Color.White);
        }
    }
}
