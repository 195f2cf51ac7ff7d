using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace nightofthefred
{
    /// <summary>
    /// A list of entries numbered from 1. Update moves currentSelection with the left stick or
    /// D-pad, one step per 10 frames (Wait2), wrapping at both ends, and screenNumber follows it.
    /// A sets EnterPressed once enterWait has counted more than 15 frames since the last A (or
    /// since the caller zeroed it); the caller clears it when it acts.
    /// </summary>
    class Menu
    {
        public int currentSelection = 1;
        public int screenNumber = 1;
        public int Wait2;
        public int enterWait;
        public bool EnterPressed, BPressed;

        readonly int entries;

        public Menu(int entries)
        {
            this.entries = entries;
        }

        public void Update(GamePadState gamePad)
        {
            Wait2++;
            enterWait++;
            bool up = gamePad.IsButtonDown(Buttons.DPadUp) || gamePad.IsButtonDown(Buttons.LeftThumbstickUp);
            bool down = gamePad.IsButtonDown(Buttons.DPadDown) || gamePad.IsButtonDown(Buttons.LeftThumbstickDown);
            if (Wait2 > 10 && (up || down))
            {
                Wait2 = 0;
                currentSelection += up ? -1 : 1;
                if (currentSelection < 1)
                {
                    currentSelection = entries;
                }
                if (currentSelection > entries)
                {
                    currentSelection = 1;
                }
            }
            screenNumber = currentSelection;

            if (gamePad.Buttons.A == ButtonState.Pressed && enterWait > 15)
            {
                EnterPressed = true;
                enterWait = 0;
            }
        }
    }

    /// <summary>The options screen's pointer: a menu over the rows, drawn at Position.</summary>
    class MenuPointer : Menu
    {
        public Texture2D Character;
        public Vector2 Position;

        public MenuPointer(int entries, Texture2D character) : base(entries)
        {
            Character = character;
        }
    }
}
