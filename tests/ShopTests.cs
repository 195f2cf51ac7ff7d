/*
 * Each test builds a TestGame, walks it through loading, the main menu and map and character
 * select into a round, then opens the shop with Back and feeds controller One buttons frame by
 * frame. Results are read from private fields of Shop and Game1 by reflection. The purchase tests
 * share OnTheTiles as their start, and the category tests open the shop themselves. Each game is
 * disposed at the end of its test so the next one can start.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace nightofthefred.Tests
{
    /// <summary>The shop's own rules, run through a round's shop as the game opens it.</summary>
    public class ShopTests
    {
        /// <summary>
        /// GetField returns null for a name that does not match exactly, and the call then throws,
        /// so spellings such as "catagory" must stay as the Shop declares them.
        /// </summary>
        static T Field<T>(Shop shop, string name)
        {
            return (T)typeof(Shop).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop);
        }

        static TestGame OnTheTiles()
        {
            // Back is pressed as one held frame and one released frame, then DPadRight for a
            // single frame and 25 idle frames before the caller's own input.
            TestGame game = new TestGame().ToMainMenu().ToRound();
            game.Press(Buttons.Back);
            game.Step(Buttons.DPadRight);
            game.Hold(25);
            return game;
        }

        [Fact]
        public void NoConfirmDialogWhenThePlayerCannotAffordTheTile()
        {
            using (TestGame game = OnTheTiles())
            {
                // One below the price: even with A held for 40 frames, no dialog opens, cash is
                // unchanged and bought stays 0.
                game.Player1.Cash = game.Shop.Pistol1.Price - 1;
                game.Hold(40, Buttons.A);
                Assert.False(Field<bool>(game.Shop, "displaySure"));
                Assert.Equal(game.Shop.Pistol1.Price - 1, game.Player1.Cash);
                Assert.Equal(0, game.Get<int>("bought"));
            }
        }

        [Fact]
        public void BCancelsTheDialogWithoutAPurchase()
        {
            using (TestGame game = OnTheTiles())
            {
                // Starting cash is 1000, as the last checks confirm, and a single frame of A opens
                // the dialog.
                game.Step(Buttons.A);
                Assert.True(Field<bool>(game.Shop, "displaySure"));
                game.Hold(20);
                game.Step(Buttons.B);
                game.Hold(30);
                Assert.False(Field<bool>(game.Shop, "displaySure"));
                Assert.True(game.Get<bool>("inShop"));
                Assert.Equal(1000, game.Player1.Cash);
                Assert.Equal(0, game.Get<int>("bought"));
            }
        }

        [Fact]
        public void CategoryListWrapsBothWays()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                game.Press(Buttons.Back);
                game.Hold(12);
                // Up from the opening category wraps to 11 at Y 540, and Down from 11 wraps to 1
                // at Y 60; the 12 idle frames before each press let the shop take it.
                game.Step(Buttons.DPadUp);
                Assert.Equal(11, Field<int>(game.Shop, "catagory"));
                Assert.Equal(540, Field<Vector2>(game.Shop, "selectionPosition").Y);
                game.Hold(12);
                game.Step(Buttons.DPadDown);
                Assert.Equal(1, Field<int>(game.Shop, "catagory"));
                Assert.Equal(60, Field<Vector2>(game.Shop, "selectionPosition").Y);
            }
        }

        [Fact]
        public void ExitClosesTheShop()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                game.Press(Buttons.Back);
                game.Hold(12);
                // Up from the opening category lands on 11, and A there closes the shop.
                game.Step(Buttons.DPadUp);
                game.Hold(20);
                game.Step(Buttons.A);
                Assert.False(game.Get<bool>("inShop"));
            }
        }
    }
}
