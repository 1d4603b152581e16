// Stand-in for Microsoft.Xna.Framework.GamerServices, a sign-in service that MonoGame lacks and
// no package serves. It only lets the game's code run: the component does nothing, and no guide
// overlay exists here, so Guide.IsVisible is always false.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }
    }
}
