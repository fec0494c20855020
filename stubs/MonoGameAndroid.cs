// Stand-ins for what MonoGame's Android build has and its desktop build lacks: the game activity,
// the static Game.Activity, and the (empty) GamerServices namespace.
using System.Reflection;
using Android.OS;
using Android.Views;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Game.Activity = this;
        }

        // On Android the game makes its view when it is created; the desktop game has none, so
        // one is made here for the game being started.
        public override void SetContentView(View view)
        {
            Game game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Android's GL settles for what the phone has when multisampling is preferred; SDL
            // asks for 32 samples and fails where there are fewer, so it asks for none.
            ((GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager))).PreparingDeviceSettings +=
                (sender, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 0;
            base.SetContentView(view ?? new View(game));
        }
    }

    public static class AndroidGame
    {
        static AndroidGameActivity activity;

        extension(Game)
        {
            public static AndroidGameActivity Activity
            {
                get { return activity; }
                set { activity = value; }
            }
        }
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
}
