/*
 * xUnit tests that take a TestGame from the main menu into a round and check its fields by name:
 * the wave countdown and survival timer, a second controller joining, buying from the shop, each
 * pause menu choice, both end screen choices with stats saved across games, and the goo pool.
 * Controller states are set per frame, and waits between presses let the menus' frame delays pass.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace nightofthefred.Tests
{
    public class RoundTests
    {
        /// <summary>
        /// Stats are written to the options file inside the container's subfolder of the game's
        /// save folder.
        /// </summary>
        static string StatsFile(TestGame game)
        {
            return Path.Combine(game.SaveFolder, Global.containerName, Global.fileName_options);
        }

        [Fact]
        public void ABeginsOnlyAfterTheCountdownAndTheSurvivalTimerRollsIntoMinutes()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                // A pressed at once is ignored: the round is still between waves.
                game.Press(Buttons.A);
                Assert.True(game.Get<bool>("betweenWave"));
                // After 960 more frames the countdown is over, so the next A starts the wave with
                // waveTimer back at 0.
                game.Hold(960);
                game.Press(Buttons.A);
                Assert.False(game.Get<bool>("betweenWave"));
                Assert.Equal(0, game.Get<int>("waveTimer"));
                // The test expects 3599 further frames to complete exactly one minute, so seconds
                // has wrapped to 0.
                game.Hold(3599);
                Assert.Equal(1, game.Get<int>("minute"));
                Assert.Equal(0, game.Get<int>("seconds"));
            }
        }

        [Fact]
        public void SecondControllersStartJoinsPlayerTwo()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                // Index 3 is PlayerIndex.Four; Start is held for one frame and then released, and
                // that controller must join as player two without pausing the game.
                game.Pads[3] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.Start);
                game.Step();
                game.Pads[3] = new GamePadState();
                game.Step();
                Assert.True(game.Get<bool>("isCoop"));
                Assert.False(game.Get<bool>("pause"));
                Player player2 = game.Get<Player>("Player2");
                Assert.Equal(PlayerIndex.Four, player2.PlayerNumber);
            }
        }

        [Fact]
        public void BuyingAWeaponTakesTheCashOnceAndPutsItInHand()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                // Back opens the shop.
                game.Press(Buttons.Back);
                Assert.True(game.Get<bool>("inShop"));
                game.Step(Buttons.DPadRight);
                // Scroll down until the magnum tile reaches Y 105 or less, capped at 200 frames so
                // the test cannot loop forever.
                for (int i = 0; i < 200 && game.Shop.Pistol2.Position.Y > 105; i++)
                {
                    game.Step(Buttons.DPadDown);
                }
                // Two A presses with waits around them; the asserts then expect the price taken
                // once from the starting 1000, not twice, and both purchase flags cleared.
                game.Hold(25);
                game.Step(Buttons.A);
                game.Hold(20);
                game.Step(Buttons.A);
                game.Hold(30);

                Player player = game.Player1;
                Assert.Equal(1000 - game.Shop.Pistol2.Price, player.Cash);
                Assert.Same(game.Get<Weapon>("Magnum"), player.CurrentWeapon);
                Assert.Equal(game.Shop.Pistol2.Price, player.CurrentPrice);
                Assert.Equal(1, game.Get<int>("bought"));
                Assert.False(game.Shop.BuyMagnum);
                Assert.False(game.Shop.takeCash);
            }
        }

        [Fact]
        public void PauseMenuResumesRestartsGoesToTheMenuAndExits()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                game.Press(Buttons.Start);
                Assert.True(game.Get<bool>("pause"));
                // An A this soon after Start is ignored, since the menu needs enterWait above 15
                // frames, so only the second A resumes.
                game.Press(Buttons.A);
                Assert.True(game.Get<bool>("pause"));
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.False(game.Get<bool>("pause"));

                // Cash is set to 5 so that the restart's reset back to 1000 can be seen.
                game.Player1.Cash = 5;
                game.Press(Buttons.Start);
                game.Hold(12);
                // One step down selects restart, which returns to state 0 with cash reset.
                game.Step(Buttons.DPadDown);
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.False(game.Get<bool>("pause"));
                Assert.Equal(1000, game.Player1.Cash);
                Assert.Equal(0, game.State);

                game.Press(Buttons.Start);
                game.Hold(12);
                // Two steps down reach the entry that goes back to the main menu (state 1) and
                // writes the stats file.
                game.Step(Buttons.DPadDown);
                game.Hold(12);
                game.Step(Buttons.DPadDown);
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.Equal(1, game.State);
                Assert.True(File.Exists(StatsFile(game)));

                // The file is deleted so the check after exiting proves that exiting saved it
                // again.
                File.Delete(StatsFile(game));
                game.ToRound();
                game.Press(Buttons.Start);
                game.Hold(12);
                // Up from the selection lands on the exit entry.
                game.Step(Buttons.DPadUp);
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.True(File.Exists(StatsFile(game)));
                Assert.True(game.Exited);
            }
        }

        [Fact]
        public void EndScreensFirstOptionRestartsTheRound()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                // Health 0 brings up the end screen; A held over two ticks picks its first entry,
                // which restarts the round with health back at 300.
                game.Player1.Health = 0;
                game.Pads[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.A);
                game.Tick();
                game.Tick();
                Assert.Equal(300, game.Player1.Health);
                Assert.False(game.Get<bool>("pause"));
                Assert.Equal(0, game.State);
            }
        }

        [Fact]
        public void EndScreenGoesToTheMenuWithTheStatsSavedForTheNextGame()
        {
            string folder;
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                folder = game.SaveFolder;
                // bought is set to 3 so the next game can show it was saved.
                game.Set("bought", 3);
                game.Player1.Health = 0;
                // The left stick pushed down (negative Y) for 16 ticks lets the 10-frame move
                // delay pass, moving the end menu to the entry that leads to the main menu.
                game.Pads[0] = new GamePadState(new Vector2(0, -1), Vector2.Zero, 0, 0, new Buttons[0]);
                for (int i = 0; i < 16; i++)
                {
                    game.Tick();
                }
                game.Pads[0] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.A);
                game.Tick();
                game.Pads[0] = new GamePadState();
                game.Tick();
                Assert.Equal(1, game.State);
                Assert.Equal(300, game.Player1.Health);
            }
            // A second game on the same folder must read the saved stats back.
            using (TestGame game = new TestGame(folder).ToMainMenu())
            {
                Assert.Equal(3, game.Get<int>("bought"));
            }
        }

        [Fact]
        public void GooUpdatesEveryFrameAndGoesOnceFadedOut()
        {
            using (TestGame game = new TestGame().ToMainMenu().ToRound())
            {
                // A goo at alpha 1 and time 360 counts as faded out and is gone after one frame,
                // while a fresh one stays and its alpha is updated to 1.
                Goo fading = new Goo { alpha = 1, time = 360 };
                Goo fresh = new Goo();
                game.Get<System.Collections.Generic.List<Goo>>("gooPool").AddRange(new[] { fading, fresh });
                game.Step();
                Assert.DoesNotContain(fading, game.Get<System.Collections.Generic.List<Goo>>("gooPool"));
                Assert.Contains(fresh, game.Get<System.Collections.Generic.List<Goo>>("gooPool"));
                Assert.Equal(1, fresh.alpha);
            }
        }
    }
}
