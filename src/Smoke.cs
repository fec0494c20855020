/*
 * Animates a puff of train smoke that drifts left one pixel per Update, starting just left of the
 * train and above the screen. It steps through a four-frame strip every 500 ms, holding the last
 * frame while a separate counter keeps cycling to time a gradual fade.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Blood_West_Tom_Revenge
{
    public class Smoke
    {
        public Texture2D smoke;
        public Vector2 smokeposition;
        public Rectangle sourceRectangle;
        public Rectangle destinationRectangle;

        public int currentSmoke;
        public int currentFrames;
        public int totalSmokes;
        public int timeSinceLastFrame;

        public static int millisecondsPerFrame = 500;

        /// <summary>
        /// Opacity multiplier starting at 1; once it is 0 or less the frames stop changing, but the
        /// smoke keeps moving.
        /// </summary>
        float AlphaTime = 1;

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

        public Smoke(ContentManager content)
        {
            smoke = content.Load<Texture2D>("Smokes");
            // Starts 10 pixels left of the train's x position and 30 pixels above the top edge.
            smokeposition = new Vector2(Story.trainposition.X - 10, -30);
            Rows = 1;
            Columns = 4;
            currentFrames = 0;
            currentSmoke = 0;
            totalSmokes = 4;
            timeSinceLastFrame = 0;
            AlphaTime = 1f;
        }

        public void Update(GameTime gameTime)
        {
            // Movement is per Update call, so its speed depends on the update rate.
            smokeposition.X -= 1;
            if (AlphaTime > 0f)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame -= millisecondsPerFrame;
                    // The sheet has totalSmokes columns, 0 to totalSmokes - 1.
                    if (currentSmoke < totalSmokes - 1)
                        currentSmoke++;
                    currentFrames++;

                    timeSinceLastFrame = 0;

                    // The smoke fades a step after each full cycle of totalSmokes frames.
                    if (currentFrames >= totalSmokes)
                    {
                        currentFrames = 0;
                        // Ten steps of 0.1 take the opacity from 1 to about 0; that is about 40
                        // frame ticks of a little over 500 ms each, roughly 20 seconds.
                        AlphaTime -= 0.1f;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            int width = smoke.Width / Columns;
            int height = smoke.Height / Rows;

            int row = currentSmoke / Columns;
            int column = currentSmoke % Columns;
            sourceRectangle = new Rectangle(width * column, height * row, width, height);
            destinationRectangle = new Rectangle((int)smokeposition.X, (int)smokeposition.Y, width, height);
            // Multiplying White by AlphaTime scales all four color channels, which fades the
            // sprite when it is drawn with premultiplied alpha blending.
            spriteBatch.Draw(smoke, destinationRectangle, sourceRectangle, Color.White * AlphaTime);
        }
    }
}
