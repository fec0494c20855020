/*
 * Draws one heart image per remaining life in a row near the bottom of the screen. The count is
 * copied from Game1.lifes on each Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Blood_West_Tom_Revenge
{
    public class Hearth
    {
        Texture2D hearth;
        public int count;
        public Hearth(ContentManager content,  string spriteName, int columns)
        {
            
            content.RootDirectory = "Content";
            hearth = content.Load<Texture2D>(spriteName);

            
        }
        public void Update(GameTime gameTime)
        {
            count = Game1.lifes;
           
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Hearts start at x = 150 and step by 75 pixels: three lives give x = 150, 225 and 300
            // at y = 425. A count of zero or less draws nothing.
            for (int i = 150; i < 150 + (75 * count); i+=75) 
            {
               
                spriteBatch.Draw(hearth, new Vector2(i, 425), Color.White);
                
            }
        }
    }
}
