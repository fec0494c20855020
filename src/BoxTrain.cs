/*
 * Runs one breakable box on the train. A shot sets BoxdestroyAnim, Update steps through the four
 * frames of the break, and the box is then gone for good and Story.boxleft drops. Unlike Box, all
 * state is per instance, so each train box breaks on its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Blood_West_Tom_Revenge
{
    /// <summary>
    /// One of the five boxes on the story's train. Shot, it breaks and Story.boxleft drops by one.
    /// </summary>
    public class BoxTrain
    {
        public Texture2D boxtex;
        public Rectangle sourceRectangle;
        public Rectangle destinationRectangle;
        /// <summary>
        /// Per instance, so breaking one train box leaves the others standing.
        /// </summary>
        public bool Boxalive = true;
        public bool BoxdestroyAnim = false;

        public int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;
        public int millisecondsPerFrame = 150;

        public BoxTrain(ContentManager content)
        {
            content.RootDirectory = "Content";
            boxtex = content.Load<Texture2D>("BoxDestr");
            totalFrames = 4;
            currentFrame = 0;
        }

        public void Update(GameTime gameTime)
        {
            if (BoxdestroyAnim && Boxalive)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame = 0;
                    currentFrame++;
                    // Once Boxalive is false, the guard above stops all further steps. boxleft
                    // therefore drops once per box, and currentFrame is never reset, since the box
                    // does not come back.
                    if (currentFrame == totalFrames)
                    {
                        Boxalive = false;
                        BoxdestroyAnim = false;
                        Story.boxleft--;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 location)
        {
            // The sheet is four frames wide, the same count that ends the break.
            int width = boxtex.Width / totalFrames;
            int height = boxtex.Height;
            if (Boxalive)
            {
                sourceRectangle = new Rectangle(width * currentFrame, 0, width, height);
                destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width, height);
                spriteBatch.Draw(boxtex, destinationRectangle, sourceRectangle, Color.White);
            }
        }
    }
}
