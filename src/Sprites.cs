using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace nightofthefred
{
    /// <summary>
    /// Something in the world that Draw places by its Position. Enemies count checkSpawn up from
    /// the moment they spawn; Draw hides them until it passes 60.
    /// </summary>
    class Sprite
    {
        public Vector2 Position;
        public Texture2D Texture;
        public int checkSpawn;

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position, Color.White);
        }
    }

    class Zombie : Sprite { public float Distance; }
    class Spitter : Sprite { }
    class Scream : Sprite { }
    class Large : Sprite { }
    class Boom : Sprite { }
    class Regen : Sprite { }
    class Infect : Sprite { }
    class Tank : Sprite { }
    class Stick : Sprite { }
    class Exile : Sprite { public bool teleport; }
    class Limbs : Sprite { public int shadowCast; }
    class Gems : Sprite { }
    class HealthR : Sprite { }
    class Vending : Sprite { public bool Used; }
    class Splat : Sprite { public int Type; }
    class DamageText : Sprite { public int number; }
    class Explosion : Sprite { }

    class Spit
    {
        public Texture2D Avatar;
        public Vector2 Position;
        public float Rotation;
    }

    class Bullet : Spit
    {
        public int time;
        public bool invisible, fire, Rainbow;
    }

    class SpitPool : Goo { }

    /// <summary>The objects of one level, or of its walls.</summary>
    class Level : List<Sprite>
    {
        public void draw(SpriteBatch spriteBatch)
        {
            foreach (Sprite sprite in this)
            {
                sprite.Draw(spriteBatch);
            }
        }
    }

    class ParticleEngine : Level
    {
        public void Draw(SpriteBatch spriteBatch)
        {
            draw(spriteBatch);
        }
    }
}
