/*
 * Holds two sound effect instances for the game's songs.
 */
using Microsoft.Xna.Framework.Audio;

namespace nightofthefred
{
    class Music
    {
        public SoundEffectInstance Song1Instance, Song2Instance;
    }
}
