/*
 * Runs the bandit-with-hostage encounter of story mode: while the story is not won and the hostage
 * is alive, the bandit's eight-frame strip advances one frame every 300 ms, and finishing the
 * strip costs the player a life. Most state is static, so it is shared by all instances and
 * reached through the class name. WaitTime arms a countdown that Update runs down; when it
 * expires, Restart brings the encounter back with a new random spawn index, provided respawn is
 * set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Blood_West_Tom_Revenge
{
    public class Hostage
    {
        public Texture2D hostagetexture;
        /// <summary>
        /// Index into spawnpoints picked by Restart, 0 to 5 for the six points.
        /// </summary>
        public static int randspawn;

        public static Vector2[] spawnpoints;

        /// <summary>
        /// Restart does nothing while this is false.
        /// </summary>
        public static bool respawn = true;
        /// <summary>
        /// Cleared after the first completed attack; Draw then places the hostage 50 pixels left of
        /// the bandit.
        /// </summary>
        public static bool firstattack = true;
        public static bool theshoot = false;
        public static bool alive = true;

        public Texture2D bandittexture;

        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;

        public static SoundEffectInstance shotsound;

        public static int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;

        public static int millisecondsPerFrame = 300;

        /// <summary>
        /// Countdown set by WaitTime and lowered by 0.01 on each Update call rather than by elapsed
        /// time; trigger marks that a countdown is pending.
        /// </summary>
        public static float delay = 0f;
        public static bool trigger = false;

        public int Rows
        {
            get;
            set;
        }

        public int Columns
        {
            get;
            set;
        }

        public Hostage(ContentManager content)
        {
            content.RootDirectory = "Content";
            
            // Next(0, 2) returns 0 or 1, so the man and woman sprites are equally likely.
            int whoishostage = new Random().Next(0, 2);

            if (whoishostage == 0)
                hostagetexture = content.Load<Texture2D>("Man");
            else
                if (whoishostage == 1 || whoishostage == 2)
                hostagetexture = content.Load<Texture2D>("Woman");

            bandittexture = content.Load<Texture2D>("EnemyAnim");

            Rows = 1;
            Columns = 8;
            currentFrame = 0;
            totalFrames = Rows * Columns;

            shotsound = content.Load<SoundEffect>("Shot").CreateInstance();
            // The sound setting is a percentage scaled to the 0 to 1 volume range, so 80 gives
            // 0.8.
            shotsound.Volume = GameSettings.sound / 100f;

            firstattack = true;
            respawn = true;

            spawnpoints = new Vector2[]
            {
                new Vector2(55, 90),
                new Vector2(140, 220),
                new Vector2(20, 370),
                new Vector2(640, 300),
                new Vector2(335, 290),
                new Vector2(700, 350)
            };

            delay = 0f;
            trigger = false;
            theshoot = false;
            firstattack = true;
            alive = true;

            currentFrame = 0;
        }

        public void Update(GameTime gameTime)
        {
            if (Game1.chosenmode == "story")
            {
                if (!Story.win)
                {
                    if (alive)
                    {
                        // Milliseconds are summed until more than 300 have passed; the timer is
                        // then reset to zero, dropping any excess, so each frame lasts at least
                        // 300 ms.
                        timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                        if (timeSinceLastFrame > millisecondsPerFrame)
                        {
                            timeSinceLastFrame -= millisecondsPerFrame;

                            currentFrame++;
                            timeSinceLastFrame = 0;

                            // After the eighth advance currentFrame equals totalFrames (8), which
                            // counts as a completed attack. With lives left the strip restarts
                            // from frame 0; at zero lives it stays at 8 and Game1.died is set.
                            if (currentFrame == totalFrames)
                            {
                                if (alive == true)
                                {
                                    Game1.lifes -= 1;
                                    Game1.showdeathscreen = true;
                                    if (firstattack)
                                        firstattack = false;
                                    if (Game1.lifes == 0)
                                    {
                                        Game1.diedsound.Play();
                                        Game1.died = true;
                                    }
                                    if (Game1.lifes > 0)
                                    {
                                        Game1.injuredsound.Play();
                                        shotsound.Play();
                                        currentFrame = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A WaitTime(1f) countdown therefore takes about a hundred Update calls, however long
            // each one lasts; this part runs in every mode.
            if (delay > 0f)
                delay -= 0.01f;

            if (delay <= 0f && trigger == true)
            {
                //this is where the desired action goes after the timer ends
                DesiredActionAfterTimer();
                trigger = false;
            }
        }

        public static void WaitTime(float amountoftime)
        {
            delay = amountoftime;
            trigger = true;
        }

        public void DesiredActionAfterTimer()
        {
            Restart();
        }

        /// <summary>
        /// Resets the encounter to its starting state and picks a new spawn index from 0 to 5 with
        /// a freshly created Random.
        /// </summary>
        private void Restart()
        {
            if (respawn)
            {
                delay = 0f;
                trigger = false;
                theshoot = false;
                firstattack = true;
                alive = true;

                currentFrame = 0;

                randspawn = new Random().Next(0, 6);
            }
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 location)
        {
            // The sheet is split evenly by Columns and Rows; with 8 columns an 800-pixel-wide
            // sheet gives 100-pixel frames, and frame 3 starts at x 300.
            int width = bandittexture.Width / Columns;
            int height = bandittexture.Height / Rows;

            int row = currentFrame / Columns;
            int column = currentFrame % Columns;
            if (alive)
            {
                sourceRectangle = new Rectangle(width * column, height * row, width, height);
                destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width, height);
                spriteBatch.Draw(bandittexture, destinationRectangle, sourceRectangle, Color.White);

                // The hostage is drawn after the bandit, so it appears on top: at the same spot
                // before the first attack, and 50 pixels to the left afterwards.
                if(firstattack)
                    spriteBatch.Draw(hostagetexture, new Vector2(location.X, location.Y), Color.White);
                if (!firstattack)
                    spriteBatch.Draw(hostagetexture, new Vector2(location.X - 50, location.Y), Color.White);
            }
        }
    }
}
