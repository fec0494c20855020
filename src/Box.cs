/*
 * Runs the breakable box and the bonus it leaves behind. A shot sets BoxdestroyAnim. Update then
 * plays the break frames and picks one of four bonuses. After five seconds the bonus is cleared
 * and a return countdown of 3 to 5 seconds starts, which brings the box back at a new randspawn2.
 * Nearly all state is static, so every instance shares one box, and other classes can read it
 * directly. Restart puts all flags and timers back to a fresh box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Blood_West_Tom_Revenge
{
    /// <summary>
    /// A box at one of the box spawn points. Shot, it breaks and leaves one random bonus where it
    /// stood; an untaken bonus vanishes after a while, and the box comes back after WaitTime.
    /// </summary>
    public class Box
    {
        public Texture2D boxtex;
        public Texture2D ammotex;
        public Texture2D lifetex;
        public Texture2D banantex;
        public Texture2D smallammotex;

        /// <summary>
        /// Static: a box shot through any instance is broken for all of them.
        /// </summary>
        public static bool Boxalive = true;
        public static bool BoxdestroyAnim = false;
        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;
        public static SoundEffectInstance boxdestroysound;

        // The bonuses: rounds, a life, points, a few rounds.
        public static Rectangle destinationRectangle2;
        /// <summary>
        /// At most one of the four alive flags is true, because the draw at the end of the break
        /// sets each from the same random value.
        /// </summary>
        public static bool ammoalive = false;
        public static int ammobullets = 10;
        public static Rectangle destinationRectangle3;
        public static bool lifealive = false;
        public static int lifeget = 1;
        public static Rectangle destinationRectangle4;
        public static bool bananalive = false;
        public static int bananscore = 3;
        public static Rectangle destinationRectangle5;
        public static bool smallammoalive = false;
        public static int smallammobullets = 5;

        /// <summary>
        /// Static like the flags, while totalFrames and timeSinceLastFrame stay per instance.
        /// </summary>
        public static int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;
        public static int millisecondsPerFrame = 150;

        // How long an untaken bonus stays, in seconds.
        public static float delay2 = 0f;
        public static bool trigger2 = false;

        // When the box comes back, in seconds.
        public static float delay = 0f;
        public static bool trigger = false;

        public int Columns { get; set; }

        public Box(ContentManager content, string spriteName, int columns)
        {
            content.RootDirectory = "Content";
            boxtex = content.Load<Texture2D>(spriteName);
            ammotex = content.Load<Texture2D>("Ammo");
            lifetex = content.Load<Texture2D>("Hearth");
            banantex = content.Load<Texture2D>("Banana");
            smallammotex = content.Load<Texture2D>("SmallAmmo");
            Columns = columns;
            // The sprite sheet's columns are the break frames. The box is gone when currentFrame
            // reaches this count.
            totalFrames = columns;
            currentFrame = 0;
            boxdestroysound = content.Load<SoundEffect>("BoxDestroy").CreateInstance();
        }

        public void Update(GameTime gameTime)
        {
            // Runs only while Boxalive, so the step that sets Boxalive false is the last one, and
            // the bonus is picked once per break.
            if (BoxdestroyAnim && Boxalive)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame = 0;
                    currentFrame++;
                    // The break is over: the box is gone and a bonus lies in its place.
                    if (currentFrame == totalFrames)
                    {
                        Boxalive = false;
                        BoxdestroyAnim = false;
                        currentFrame = 0;
                        // Next(0, 4) gives 0 to 3. For example, 2 leaves only bananalive true.
                        int bonus = new Random().Next(0, 4);
                        ammoalive = bonus == 0;
                        lifealive = bonus == 1;
                        bananalive = bonus == 2;
                        smallammoalive = bonus == 3;
                        // The bonus stays five seconds after it appears, unless code elsewhere
                        // clears it sooner.
                        delay2 = 5f;
                        trigger2 = true;
                    }
                }
            }

            // Both countdowns use the same frame time, and they can both run in one Update.
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (delay2 > 0f)
                delay2 -= seconds;
            // trigger2 is set only when a bonus appears, so this runs once per break even while
            // delay2 stays at or below zero.
            if (delay2 <= 0f && trigger2)
            {
                // The bonus was not taken: it vanishes and the box's return is set off.
                trigger2 = false;
                ClearBonuses();
                // Next(3, 6) excludes 6, so the box is back after 3, 4 or 5 seconds.
                WaitTime(new Random().Next(3, 6));
            }

            if (delay > 0f)
                delay -= seconds;
            if (delay <= 0f && trigger)
            {
                trigger = false;
                Boxalive = true;
                currentFrame = 0;
                // Picks one of five box spawn points, 0 to 4, for the next box.
                Game1.randspawn2 = new Random().Next(0, 5);
            }
        }

        /// <summary>
        /// Any earlier pending return is replaced, not added to.
        /// </summary>
        public static void WaitTime(int amountoftime)
        {
            delay = amountoftime;
            trigger = true;
        }

        static void ClearBonuses()
        {
            ammoalive = false;
            lifealive = false;
            bananalive = false;
            smallammoalive = false;
        }

        /// <summary>
        /// Clears both countdowns as well as the flags, so a return set before a restart cannot
        /// bring a box back later.
        /// </summary>
        public static void Restart()
        {
            ClearBonuses();
            delay = 0f;
            trigger = false;
            delay2 = 0f;
            trigger2 = false;
            Boxalive = true;
            BoxdestroyAnim = false;
            currentFrame = 0;
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 location)
        {
            // Width of one frame: an even share of the sheet across Columns.
            int width = boxtex.Width / Columns;
            int height = boxtex.Height;
            if (Boxalive)
            {
                sourceRectangle = new Rectangle(width * currentFrame, 0, width, height);
                destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width, height);
                spriteBatch.Draw(boxtex, destinationRectangle, sourceRectangle, Color.White);
            }
            // Each bonus is drawn at the box's own location, and its rectangle is stored so its
            // last drawn place can be read.
            if (ammoalive)
            {
                destinationRectangle2 = DrawBonus(spriteBatch, ammotex, location);
            }
            if (lifealive)
            {
                destinationRectangle3 = DrawBonus(spriteBatch, lifetex, location);
            }
            if (bananalive)
            {
                destinationRectangle4 = DrawBonus(spriteBatch, banantex, location);
            }
            if (smallammoalive)
            {
                destinationRectangle5 = DrawBonus(spriteBatch, smallammotex, location);
            }
        }

        /// <summary>
        /// The bonus is drawn at its full texture size, unlike the box, which uses one frame of its
        /// sheet.
        /// </summary>
        static Rectangle DrawBonus(SpriteBatch spriteBatch, Texture2D bonustex, Vector2 location)
        {
            Rectangle rect = new Rectangle((int)location.X, (int)location.Y, bonustex.Width, bonustex.Height);
            spriteBatch.Draw(bonustex, rect, Color.White);
            return rect;
        }
    }
}
