using Microsoft.Xna.Framework.Graphics;

namespace nightofthefred
{
    class Weapon
    {
        public Texture2D Character;

        public Weapon(Texture2D character)
        {
            Character = character;
        }
    }

    /// <summary>
    /// One facing (east, west, north or south) of a melee weapon.
    /// </summary>
    class Melee
    {
        public Texture2D Texture;

        public Melee(Texture2D texture)
        {
            Texture = texture;
        }
    }
}
