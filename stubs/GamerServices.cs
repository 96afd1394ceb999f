// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
// Sign-in, the guide and the marketplace are console/online services and are not rebuilt here:
// nobody is ever signed in, the guide is never visible, and the store answers "not paid"
// (IsTrialMode is true; only the tests' own call may set it, to reach the full version's paths).

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    public class SignedInGamerCollection
    {
        // Niemand ist angemeldet.
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
