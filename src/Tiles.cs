using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace nightofthefred
{
    /// <summary>
    /// One weapon tile in the shop. Position is a field so the shop can scroll it in place.
    /// </summary>
    class Tiles
    {
        public Texture2D Texture;
        public Vector2 Position;
        public int alpha;
        public string Name;
        public int Price;

        public Tiles(Texture2D texture, Vector2 position, string name, int price)
        {
            Texture = texture;
            Position = position;
            Name = name;
            Price = price;
        }
    }
}
