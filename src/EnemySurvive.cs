/*
 * Runs a survival-mode enemy whose eight-frame animation acts as a countdown. Each time the last
 * frame is reached, the player loses a life through shared Game1 state, and the enemy stops once
 * lives hit zero. The constructor loads the texture and sound that Update and Draw rely on. Update
 * advances the frame on a timer, and Draw cuts that frame out of a horizontal sprite strip.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Blood_West_Tom_Revenge
{
    public class EnemySurvive
    {
        public Texture2D enemytex;
        public Rectangle sourceRectangle;
        public Rectangle destinationRectangle;
        public Vector2 location;
        public bool theshoot;
        public int currentFrame;
        public int totalFrames;
        public bool alive = true;
        public SoundEffectInstance shotsound;
        public int millisecondsPerFrame = 300;
        public int timeSinceLastFrame;

        public EnemySurvive(ContentManager content, Vector2 position)
        {
            // Sets the root folder on the passed-in ContentManager before the loads below resolve
            // their asset names.
            content.RootDirectory = "Content";
            enemytex = content.Load<Texture2D>("EnemyAnim");
            currentFrame = 0;
            totalFrames = 8;
            location = position;
            SoundEffect sharedshotsound = content.Load<SoundEffect>("Shot");
            // Each enemy gets its own playable instance of the shared shot effect.
            shotsound = sharedshotsound.CreateInstance();
        }

        public void Update(GameTime gameTime)
        {
            if (Game1.chosenmode == "survival" && !Survival.win)
            {
                if (theshoot == false)
                {
                    if (alive)
                    {
                        // Elapsed milliseconds build up until a full frame interval has passed.
                        timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;

                        if (timeSinceLastFrame > millisecondsPerFrame)
                        {
                            timeSinceLastFrame -= millisecondsPerFrame;
                            ++currentFrame;
                            // Drops any overshoot, so at 300 ms per frame a 320 ms total still
                            // starts the next interval from 0.
                            timeSinceLastFrame = 0;

                            // Reaching frame 8 after eight intervals means this enemy has shot the
                            // player.
                            if (currentFrame == totalFrames && alive)
                            {
                                Game1.lifes--;
                                Game1.hidedeathscreen = true;
                                Game1.showdeathscreen = true;

                                if (Game1.lifes == 0)
                                {
                                    Game1.diedsound.Play();
                                    // Setting theshoot halts all further Update work for this
                                    // enemy.
                                    this.theshoot = true;
                                    Game1.died = true;
                                }

                                else if (Game1.lifes > 0)
                                {
                                    Game1.injuredsound.Play();
                                    shotsound.Play();
                                    // Restarts the countdown while lives remain.
                                    currentFrame = 0;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            int width = enemytex.Width / totalFrames;
            int height = enemytex.Height;
            int row = currentFrame / totalFrames;
            // With 8 frames on an 800-pixel-wide texture, each frame is 100 pixels wide, so frame
            // 3 is taken from x = 300.
            int column = currentFrame % totalFrames;
            if (alive)
            {
                sourceRectangle = new Rectangle(width * column, height * row, width, height);
                destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width, height);

                spriteBatch.Draw(enemytex, destinationRectangle, sourceRectangle, Color.White);
            }
        }
    }
}
