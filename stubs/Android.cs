// Stand-ins for what Android gives the game (Mono.Android): the activity, its attribute, the
// bundle, the view that gets the touches, and the resource id manager. Only the members that the
// game calls.
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        public Android.Views.View ContentView;
        public bool IsFinishing;

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        // Android calls OnCreate when it starts the activity; the launcher stand-in does the same.
        public void Create(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public virtual void SetContentView(Android.Views.View view)
        {
            ContentView = view;
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Widget
{
}

namespace Android.Views
{
    // The game's view: on the phone it gets the touches; here it turns the mouse's left button
    // into touches, once per frame, as Pressed, Moved and Released.
    public class View : GameComponent
    {
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        // What the finger is: the mouse, or a test that plays it.
        public Func<MouseState> Pointer = Mouse.GetState;
        bool down;
        int id;

        public View(Game game) : base(game)
        {
            game.Components.Add(this);
            game.Services.AddService(typeof(View), this);
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Pointer();
            // Window pixels; TouchPanel scales them to its 800x480 display.
            Vector2 position = new Vector2(mouse.X, mouse.Y);
            if (mouse.LeftButton == ButtonState.Pressed)
            {
                if (!down)
                    id++;
                addEvent.Invoke(null, new object[] { id, down ? TouchLocationState.Moved : TouchLocationState.Pressed, position });
                down = true;
            }
            else if (down)
            {
                addEvent.Invoke(null, new object[] { id, TouchLocationState.Released, position });
                down = false;
            }
        }
    }
}
