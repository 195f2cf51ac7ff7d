// Stand-in for the Xbox 360 controller, a device these machines lack. Where controller One is
// not connected, the keyboard plays it: the arrows are the left stick and the D-pad, Enter is A,
// Escape is B, X is X, Y is Y, Space is Start and Tab is Back. A connected controller, and every
// other controller, is read as it is.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace nightofthefred
{
    static class KeyboardGamePad
    {
        public static GamePadState GetState(PlayerIndex index, KeyboardState keys)
        {
            GamePadState pad = GamePad.GetState(index);
            if (pad.IsConnected || index != PlayerIndex.One)
            {
                return pad;
            }
            Buttons buttons = 0;
            Add(ref buttons, keys, Keys.Up, Buttons.DPadUp);
            Add(ref buttons, keys, Keys.Down, Buttons.DPadDown);
            Add(ref buttons, keys, Keys.Left, Buttons.DPadLeft);
            Add(ref buttons, keys, Keys.Right, Buttons.DPadRight);
            Add(ref buttons, keys, Keys.Enter, Buttons.A);
            Add(ref buttons, keys, Keys.Escape, Buttons.B);
            Add(ref buttons, keys, Keys.X, Buttons.X);
            Add(ref buttons, keys, Keys.Y, Buttons.Y);
            Add(ref buttons, keys, Keys.Space, Buttons.Start);
            Add(ref buttons, keys, Keys.Tab, Buttons.Back);
            Vector2 stick = new Vector2(
                (keys.IsKeyDown(Keys.Right) ? 1 : 0) - (keys.IsKeyDown(Keys.Left) ? 1 : 0),
                (keys.IsKeyDown(Keys.Up) ? 1 : 0) - (keys.IsKeyDown(Keys.Down) ? 1 : 0));
            return new GamePadState(new GamePadThumbSticks(stick, Vector2.Zero), new GamePadTriggers(0, 0), new GamePadButtons(buttons),
                new GamePadDPad(State(buttons, Buttons.DPadUp), State(buttons, Buttons.DPadDown), State(buttons, Buttons.DPadLeft), State(buttons, Buttons.DPadRight)));
        }

        static void Add(ref Buttons buttons, KeyboardState keys, Keys key, Buttons button)
        {
            if (keys.IsKeyDown(key))
            {
                buttons |= button;
            }
        }

        static ButtonState State(Buttons buttons, Buttons button)
        {
            return (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
