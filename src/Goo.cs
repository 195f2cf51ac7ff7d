/*
 * Fades a positioned, typed object in, then out, one step per Update call.
 */
using System;
using Microsoft.Xna.Framework;

namespace nightofthefred
{
    class Goo
    {
        public Vector2 Position { get; set; }
        public int Type { get; set; }

        public int alpha;
        public int time;
        
        /// <summary>
        /// Alpha rises one per call until capped at 200; once time reaches 360, it drops one per
        /// call.
        /// </summary>
        public void Update(GameTime gametime)
        {
            if(time < 360)
            {
                if(alpha < 200)
                    alpha++;
            }
            else
            {
                alpha--;
            }

            time++;
        }
    }
}
