/*
 * Draws the revolver drum on the HUD, picking the sprite frame from how many rounds Game1.bullet
 * says remain.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Blood_West_Tom_Revenge
{
    public  class Revolver
    {
        Texture2D baraban;
        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;
        public static SoundEffectInstance misfire;
        public static SoundEffectInstance reload;

        /// <summary>
        /// Copied from Game1.bullet on each Update; 5 is a full drum.
        /// </summary>
        public static int bullet = 5;
        public static int reservebullets = 10;

        public static int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;

        public int millisecondsPerFrame = 300;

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

        public Revolver(ContentManager content, string spriteName, int columns)
        {
            content.RootDirectory = "Content";
            baraban = content.Load<Texture2D>(spriteName);
            Rows = 1;
            Columns = columns;
            currentFrame = 0;
            totalFrames = Rows * Columns;
            // The sound instances are stored in static fields, so the newest Revolver's sounds
            // replace those of any earlier one.
            misfire = content.Load<SoundEffect>("Misfire").CreateInstance();
            reload = content.Load<SoundEffect>("Reload").CreateInstance();
        }


        public void Update(GameTime gameTime)
        {
            bullet = Game1.bullet;

            // The frame index counts spent rounds: 5 left shows frame 0, 2 left shows frame 3, and
            // none left shows frame 5.
            currentFrame = 5 - bullet;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Frames are cut evenly across Columns in a single row and drawn unscaled at the fixed
            // HUD position 682, 392.
            int width = baraban.Width / Columns;
            int height = baraban.Height / Rows;

            int row = currentFrame / Columns;
            int column = currentFrame % Columns;
            sourceRectangle = new Rectangle(width * column, height * row, width, height);
            destinationRectangle = new Rectangle(682, 392, width, height);
            spriteBatch.Draw(baraban, destinationRectangle, sourceRectangle, Color.White);
        }
    }
}
