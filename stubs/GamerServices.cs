// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (the Xbox LIVE sign-in and
// marketplace service), which MonoGame does not have. Only the members the game calls are here.
// The game is always in trial mode: it has not been paid for, and nothing here can change that.
namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>A game component that starts no service and does nothing.</summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        /// <summary>Always true: the game counts as unpaid.</summary>
        public static bool IsTrialMode
        {
            get { return true; }
        }
    }
}
