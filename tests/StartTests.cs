/*
 * Checks that the first frame starts the loading wait, that ticking finishes loading with waitLoad
 * back at 0 and state 10, and that one more tick starts the logo timer.
 */
using Xunit;

namespace nightofthefred.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstFramesLoadThroughTheLoadingScreenToTheLogo()
        {
            using (TestGame game = new TestGame())
            {
                game.RunOneFrame();
                Assert.True(game.Get<int>("waitLoad") > 0);
                // The 20-tick cap stops a load that never ends from hanging the run, so the
                // asserts below fail instead.
                for (int i = 0; i < 20 && !game.Get<bool>("loadGame"); i++)
                {
                    game.Tick();
                }
                Assert.True(game.Get<bool>("almostDone"));
                Assert.Equal(0, game.Get<int>("waitLoad"));
                Assert.Equal(10, game.State);
                game.Tick();
                Assert.True(game.Get<int>("LogoTimer") > 0);
            }
        }
    }
}
