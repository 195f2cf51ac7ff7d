using System;
using Microsoft.Xna.Framework.Input;

namespace nightofthefred
{
    public delegate void CodeEnteredEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Watches a controller for Up Up Down Down Left Right Left Right B A. Each newly pressed
    /// button is checked against the next one in the sequence: the last one raises
    /// CodeEnteredRight, any other button raises CodeEnteredWrong and starts the sequence again.
    /// </summary>
    class KonamiCode
    {
        public event CodeEnteredEventHandler CodeEnteredRight;
        public event CodeEnteredEventHandler CodeEnteredWrong;

        static readonly Buttons[] sequence =
        {
            Buttons.DPadUp, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadDown,
            Buttons.DPadLeft, Buttons.DPadRight, Buttons.DPadLeft, Buttons.DPadRight,
            Buttons.B, Buttons.A
        };
        static readonly Buttons[] watched =
        {
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y
        };

        int next;
        GamePadState previous;

        public void Update(GamePadState gamePad)
        {
            foreach (Buttons button in watched)
            {
                if (gamePad.IsButtonDown(button) && previous.IsButtonUp(button))
                {
                    if (button == sequence[next])
                    {
                        next++;
                        if (next == sequence.Length)
                        {
                            next = 0;
                            if (CodeEnteredRight != null)
                            {
                                CodeEnteredRight(this, EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        next = 0;
                        if (CodeEnteredWrong != null)
                        {
                            CodeEnteredWrong(this, EventArgs.Empty);
                        }
                    }
                }
            }
            previous = gamePad;
        }
    }
}
