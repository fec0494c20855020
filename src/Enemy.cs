/*
 * Runs the gunman. While alive, Update steps a draw animation. Its last frame shoots the player,
 * costing a life, or ending the game at zero lives. Shot, he is hidden until WaitTime's countdown
 * brings him back at a new randspawn. Counters and flags are static, so all instances share one
 * gunman, and Restart resets him for a new game.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Blood_West_Tom_Revenge
{
    /// <summary>
    /// The gunman of the standard game (and of survival and the story's first chapter). He draws
    /// frame by frame and shoots the player on the last frame; shot, he comes back after WaitTime.
    /// </summary>
    public class Enemy
    {
        public Texture2D enemytex;
        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;
        public static bool alive = true;
        public static bool theshoot = false;
        public static SoundEffectInstance shotsound;

        /// <summary>
        /// Static, so a respawn or restart reached through any instance resets the draw for all.
        /// </summary>
        public static int currentFrame;
        public int totalFrames;
        public static int timeSinceLastFrame;

        public static int millisecondsPerFrame = 300;

        public static float delay = 0f;
        public static bool trigger = false;

        public int Columns { get; set; }

        public Enemy(ContentManager content, string spriteName, int columns)
        {
            content.RootDirectory = "Content";
            enemytex = content.Load<Texture2D>(spriteName);
            Columns = columns;
            totalFrames = columns;
            currentFrame = 0;
            shotsound = content.Load<SoundEffect>("Shot").CreateInstance();
        }

        public void Update(GameTime gameTime)
        {
            // The draw pauses while he is hidden, after the fatal shot, after the player dies, and
            // once survival is won.
            if (alive && !theshoot && !Game1.died && !Survival.win)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame = 0;
                    currentFrame++;

                    // The last frame of the draw: he shoots.
                    if (currentFrame == totalFrames)
                    {
                        // For example, with 3 lives, the first and second completed draws leave 2
                        // and 1 and restart the draw. The third leaves 0 and ends the game.
                        Game1.lifes--;
                        Game1.showdeathscreen = true;
                        shotsound.Play();
                        if (Game1.lifes <= 0)
                        {
                            Game1.diedsound.Play();
                            // Here currentFrame stays at totalFrames. theshoot keeps Update from
                            // stepping it further.
                            theshoot = true;
                            Game1.died = true;
                        }
                        else
                        {
                            Game1.injuredsound.Play();
                            // Back to frame 0, so he draws again at once from the start.
                            currentFrame = 0;
                        }
                    }
                }
            }

            // Respawn timer, in seconds.
            if (delay > 0f)
                delay -= (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (delay <= 0f && trigger)
            {
                trigger = false;
                Respawn();
            }
        }

        /// <summary>
        /// Sets the respawn delay in seconds. It replaces any countdown already pending.
        /// </summary>
        public static void WaitTime(int amountoftime)
        {
            delay = amountoftime;
            trigger = true;
        }

        // Back alive, from the first frame, at a new spawn point.
        static void Respawn()
        {
            alive = true;
            currentFrame = 0;
            timeSinceLastFrame = 0;
            // Next(0, 6) picks one of six spawn points, 0 to 5.
            Game1.randspawn = new Random().Next(0, 6);
        }

        /// <summary>
        /// Clears the timers and theshoot first, so a pending respawn cannot fire later and the new
        /// game's draw is not blocked.
        /// </summary>
        public static void Restart()
        {
            delay = 0f;
            trigger = false;
            theshoot = false;
            Respawn();
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 location)
        {
            int width = enemytex.Width / Columns;
            int height = enemytex.Height;
            if (alive)
            {
                // The modulo keeps the source in the sheet: after the fatal shot, currentFrame
                // equals Columns and wraps to frame 0.
                sourceRectangle = new Rectangle(width * (currentFrame % Columns), 0, width, height);
                destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width, height);
                spriteBatch.Draw(enemytex, destinationRectangle, sourceRectangle, Color.White);
            }
        }
    }
}
