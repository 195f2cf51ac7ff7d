/*
 * xUnit tests of the screens before a round: each main menu entry and the state it opens, Y
 * toggling the update notes, the gore and music options, map and character select, the Konami code
 * flag, and the start screen that gives player one its controller and loads stats, including from
 * a truncated file. Each test builds its own game, and the stats tests each write their own file
 * into a new temporary folder.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace nightofthefred.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void MainMenuOpensEachScreenAndBComesBackAndTheLastEntryExits()
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                // The state each main menu entry opens, in order; B from any of them returns to
                // state 1.
                int[] screens = { 2, 69, 12, 30 };
                for (int entry = 1; entry <= screens.Length; entry++)
                {
                    Assert.Equal(entry, game.Get<Menu>("Mainmenu").screenNumber);
                    // Waiting 20 frames lets enterWait pass 15, so this A is accepted.
                    game.Hold(20);
                    game.Press(Buttons.A);
                    Assert.Equal(screens[entry - 1], game.State);
                    game.Press(Buttons.B);
                    Assert.Equal(1, game.State);
                    // Waiting 12 frames lets Wait2 pass 10, so the next down moves exactly one
                    // entry.
                    game.Hold(12);
                    game.Step(Buttons.DPadDown);
                }
                // The menu has five entries: four moves down reach the fifth, and one more wraps
                // to the first.
                Assert.Equal(5, game.Get<Menu>("Mainmenu").currentSelection);
                game.Hold(12);
                game.Step(Buttons.DPadDown);
                Assert.Equal(1, game.Get<Menu>("Mainmenu").currentSelection);
                game.Hold(12);
                // Up from the first entry wraps to the fifth, which exits the game.
                game.Step(Buttons.DPadUp);
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.True(game.Exited);
            }
        }

        [Fact]
        public void YShowsAndHidesTheUpdateNotes()
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                game.Press(Buttons.Y);
                Assert.True(game.Get<bool>("displayUpdate"));
                game.Press(Buttons.Y);
                Assert.False(game.Get<bool>("displayUpdate"));
            }
        }

        [Fact]
        public void OptionsSetGoreAndMusicAndNoSongPlaysWithMusicOff()
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                game.Hold(12);
                game.Step(Buttons.DPadDown);
                game.Hold(20);
                // The second entry opens options (state 69), and A on its first row sets gore to
                // 1.
                game.Press(Buttons.A);
                Assert.Equal(69, game.State);
                game.Hold(20);
                game.Press(Buttons.A);
                Assert.Equal(1, game.Get<int>("gore"));
                // Up from the first row wraps to the last: music off.
                game.Hold(20);
                game.Step(Buttons.DPadUp);
                game.Hold(20);
                // Pointer Y 390 marks the last row.
                Assert.Equal(390, game.Get<MenuPointer>("Pointeroptionsmenu").Position.Y);
                game.Press(Buttons.A);
                Assert.False(game.Get<bool>("music"));
                game.Press(Buttons.B);
                // Up returns the main menu selection to its first entry before a round starts, and
                // with music off the round's first song must not be playing.
                game.Step(Buttons.DPadUp);
                game.ToRound();
                Assert.Equal(0, game.State);
                Assert.NotEqual(SoundState.Playing, game.Get<SoundEffectInstance>("Song1Instance").State);
            }
        }

        /// <summary>
        /// Each map button picks a level, and the round starts with the player at that level's
        /// spawn; A and Y both lead to level 1, but at different positions.
        /// </summary>
        [Theory]
        [InlineData(Buttons.A, 1, 3155, -4863)]
        [InlineData(Buttons.Y, 1, 8128, -5568)]
        [InlineData(Buttons.X, 2, -1445, -2433)]
        public void MapAndCharacterSelectStartTheRoundAtTheLevelsSpawn(Buttons map, int level, float x, float y)
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                game.Hold(20);
                game.Press(Buttons.A);
                game.Press(map);
                Assert.Equal(20, game.State);
                // Left from the starting character shows Mom, and two rights show Dad.
                game.Press(Buttons.DPadLeft);
                Assert.Equal("Mom", game.Player1.CurrentCharacter);
                game.Press(Buttons.DPadRight);
                game.Press(Buttons.DPadRight);
                Assert.Equal("Dad", game.Player1.CurrentCharacter);
                game.Press(Buttons.A);
                Assert.Equal(0, game.State);
                Assert.Equal(level, game.Get<int>("currentlevel"));
                Assert.Equal(new Vector2(x, y), game.Player1.Position);
                Assert.Equal(1, game.Get<int>("CurrentWave"));
                Assert.True(game.Get<bool>("betweenWave"));
            }
        }

        [Fact]
        public void BGoesBackFromCharacterSelectAndMapSelect()
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                game.Hold(20);
                // A opens map select (state 2) and a second A opens character select; B then steps
                // back to 2 and then to 1.
                game.Press(Buttons.A);
                game.Press(Buttons.A);
                game.Press(Buttons.B);
                Assert.Equal(2, game.State);
                game.Press(Buttons.B);
                Assert.Equal(1, game.State);
            }
        }

        [Fact]
        public void KonamiCodeSetsTheFlagAndAWrongButtonClearsIt()
        {
            using (TestGame game = new TestGame().ToMainMenu())
            {
                Buttons[] code = { Buttons.DPadUp, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.DPadLeft, Buttons.DPadRight, Buttons.B, Buttons.A };
                // A wrong button part way through starts the sequence again.
                game.Press(Buttons.DPadUp);
                game.Press(Buttons.X);
                // The full sequence after the reset sets the flag, because each newly pressed
                // button is checked against the next one in the code.
                foreach (Buttons button in code)
                {
                    game.Press(button);
                }
                Assert.True(game.Get<bool>("konamiCode"));
                // The code's last A also opened the menu's entry; back on the menu, a wrong
                // button clears the flag.
                game.Press(Buttons.B);
                game.Press(Buttons.DPadDown);
                Assert.False(game.Get<bool>("konamiCode"));
            }
        }

        [Fact]
        public void StartScreenGivesThatControllerToPlayerOneAndLoadsTheStats()
        {
            // A new folder for each run, so the game reads only the file this test writes.
            string folder = Path.Combine(Path.GetTempPath(), "nightofthefred-tests", "stats-" + System.Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, Global.containerName));
            File.WriteAllText(Path.Combine(folder, Global.containerName, Global.fileName_options), "11\n22\n33\n4\n0\n0\n5\n6\n7\n");
            using (TestGame game = new TestGame(folder))
            {
                game.RunOneFrame();
                // Run frames until loadGame is set, at most 10.
                for (int i = 0; i < 10 && !game.Get<bool>("loadGame"); i++)
                {
                    game.Tick();
                }
                // Step until the start screen, state 11, at most 1000 frames.
                for (int i = 0; i < 1000 && game.State != 11; i++)
                {
                    game.Step();
                }
                Assert.False(game.Get<bool>("assignGamepad"));
                // A on index 2 (PlayerIndex.Three) makes that controller player one's and opens
                // the main menu.
                game.Pads[2] = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.A);
                game.Step();
                Assert.Equal(1, game.State);
                Assert.Equal(PlayerIndex.Three, game.Player1.PlayerNumber);
                Assert.True(game.Get<bool>("assignGamepad"));
                Assert.Equal(11, game.Get<int>("kills"));
                Assert.Equal(4, game.Get<int>("bought"));
                Assert.Equal(7, game.Get<int>("limbsStats"));
            }
        }

        [Fact]
        public void TruncatedStatsFileLoadsTheLinesBeforeTheBadOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "nightofthefred-tests", "stats-" + System.Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(folder, Global.containerName));
            // The third line is not a number: the line before it still loads (damage 22), and
            // money, set to 99 before loading, keeps its value.
            File.WriteAllText(Path.Combine(folder, Global.containerName, Global.fileName_options), "11\n22\nxx\n");
            using (TestGame game = new TestGame(folder))
            {
                game.Set("money", 99);
                game.ToMainMenu();
                Assert.Equal(22, game.Get<int>("damage"));
                Assert.Equal(99, game.Get<int>("money"));
            }
        }
    }
}
