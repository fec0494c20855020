/*
 * Runs the sheriff of the final duel. The first Update shows him and starts a countdown of
 * bossposition seconds. When the countdown ends, startduel is set and a step counter begins; if it
 * completes before the duel ends, it takes every life. Draw shows the waiting or drawing half of
 * the texture and, once Game1.killboss is set, the lose panel. Most of the state is static, so
 * other classes can read or change it without holding the instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Blood_West_Tom_Revenge
{
    /// <summary>
    /// The sheriff of the story's last chapter. He stands at one of ten places (bossrandpos) and
    /// starts the duel after bossposition seconds; shot before that, the player loses; not shot
    /// in time after it, he shoots.
    /// </summary>
    public class Boss
    {
        public Texture2D bosstex;
        /// <summary>
        /// Static, so they keep the last drawn frame and place after the sheriff stops being drawn.
        /// </summary>
        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;
        public static bool alive = false;
        public static bool startduel = false;
        public static bool theshoot = false;

        public int bossrandpos;
        public static int bossposition;
        public Vector2[] positions;
        public bool showed;
        public bool laughed;

        public int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;
        public int millisecondsPerFrame = 300;

        /// <summary>
        /// Countdown to the duel in seconds. trigger marks a countdown as pending, so the duel
        /// starts once when it reaches zero.
        /// </summary>
        public static float delay = 0f;
        public static bool trigger = false;

        public Boss(ContentManager content)
        {
            content.RootDirectory = "Content";
            // Two frames: waiting, and drawing once the duel has started.
            bosstex = content.Load<Texture2D>("Sheriff");
            positions = new Vector2[]
            {
                new Vector2(60, 120), new Vector2(130, 260), new Vector2(210, 160), new Vector2(290, 280), new Vector2(370, 140),
                new Vector2(450, 250), new Vector2(530, 130), new Vector2(600, 270), new Vector2(660, 150), new Vector2(700, 290)
            };
            currentFrame = 0;
            // Five steps of just over 300 ms each give the player roughly 1.5 seconds after the
            // duel starts. Draw splits the texture in two whatever this count is.
            totalFrames = 5;

            // These statics outlive any Boss, so each new instance has to reset them or a chapter
            // would begin with the last one's duel already running.
            alive = false;
            startduel = false;
            theshoot = false;
            destinationRectangle = Rectangle.Empty;
            delay = 0f;
            trigger = false;
        }

        public void Update(GameTime gameTime)
        {
            // He comes out when the chapter starts.
            if (!showed)
            {
                showed = true;
                alive = true;
                // For example, bossposition 4 sets delay to 4, and the duel starts on the first
                // Update where four seconds have passed.
                WaitTime(bossposition);
            }

            if (delay > 0f)
                delay -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Checking trigger keeps the duel from starting while no countdown was ever set.
            // Clearing it makes startduel be set only once.
            if (delay <= 0f && trigger)
            {
                trigger = false;
                startduel = true;
            }

            // After the start he draws: too slow, and he shoots.
            if (startduel && alive && !theshoot && !Game1.died)
            {
                // Not counted while died is set, so after the player dies by any cause he stops
                // drawing.
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame = 0;
                    currentFrame++;
                    if (currentFrame == totalFrames)
                    {
                        theshoot = true;
                        // His shot ends the game outright, taking all lives instead of the one an
                        // Enemy shot costs.
                        Game1.lifes = 0;
                        Game1.showdeathscreen = true;
                        Game1.diedsound.Play();
                        Game1.died = true;
                        Laugh();
                    }
                }
            }

            // Shot before the duel began: he laughs.
            if (Game1.killboss)
                Laugh();
        }

        void Laugh()
        {
            // laughed belongs to the instance, so he laughs at most once per Boss, however many
            // frames killboss stays set.
            if (!laughed)
            {
                laughed = true;
                Game1.laughsound.Play();
            }
        }

        public static void WaitTime(int amountoftime)
        {
            delay = amountoftime;
            trigger = true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (alive)
            {
                int width = bosstex.Width / 2;
                // The left half is the waiting frame and the right half the drawn gun. The right
                // half is chosen by startduel alone.
                sourceRectangle = new Rectangle(startduel ? width : 0, 0, width, bosstex.Height);
                // bossrandpos indexes the ten positions, so it must be 0 to 9.
                destinationRectangle = new Rectangle((int)positions[bossrandpos].X, (int)positions[bossrandpos].Y, width, bosstex.Height);
                spriteBatch.Draw(bosstex, destinationRectangle, sourceRectangle, Color.White);
            }
            // The lose panel is drawn outside the alive check, so it shows even when the sheriff
            // is not drawn.
            if (Game1.killboss)
            {
                spriteBatch.Draw(Game1.paneltexture, Game1.panelposition, Color.White);
                spriteBatch.DrawString(Game1.font, Game1.strLose, new Vector2(295, 210), Color.Red);
                spriteBatch.DrawString(Game1.font, Game1.strfailmission2, new Vector2(200, 240), Color.MonoGameOrange);
            }
        }
    }
}
