/*
 * Android starts the game here: it builds Game1, puts the view it registered as a service on
 * screen, starts the splash timer and runs the loop. The view is read only after Game1 exists.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework;

namespace Blood_West_Tom_Revenge
{
    [Activity(Label = "Game1", MainLauncher = true)]
    public class Activity1 : AndroidGameActivity
    {
        private Game1 _game;
        private View _view;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _game = new Game1();
            _view = _game.Services.GetService(typeof(View)) as View;
            SetContentView(_view);

            // The splash closes by itself after about three seconds.
            Game1.WaitSplashTime(18f);
            _game.Run();
        }
    }
}
