/*
 * Shows an on-screen keyboard image and, once a close is requested, hides it after a short timed
 * delay. Its state lives in static fields, so the settings screen can show it, switch its layout
 * and request a close without holding the instance. The constructor loads both layout textures and
 * picks a layout from Game1.Language. Update selects the texture each frame and runs the close
 * countdown, and Draw paints it only while showthekeyboard is set. KeyPress and KeyDelete pass
 * input to TextBox's static fields.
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
    public class GameKeyboard
    {
         public Texture2D keyboardtex;

        public Texture2D keyboardtexRussian;
        public Texture2D keyboardtexEnglish;

        public static bool russiankeyboard=false;
        public static bool showthekeyboard = false;
        public static bool easyclose = false;

        

        public static int timeSinceLastFrame = 0;
        public static int millisecondsPerFrame = 300;
        public static int currentFrame;
        public static int totalFrames;

       

        public GameKeyboard(ContentManager content)
        {
            content.RootDirectory = "Content";
            keyboardtexEnglish = content.Load<Texture2D>("KeyboardEnglish");
            keyboardtexRussian = content.Load<Texture2D>("KeyboardRussian");

            // If Game1.Language is neither "en" nor "ru", russiankeyboard keeps whatever value the
            // static already held.
            if (Game1.Language == "en")
            {
                russiankeyboard = false;
            }
            else if (Game1.Language == "ru")
            {
                russiankeyboard = true;
            }
            
            currentFrame = 0;
            totalFrames = 3;
            
            
        }


        public void Update(GameTime gameTime)
        {

            if (GameKeyboard.showthekeyboard)
            {
                if (GameKeyboard.russiankeyboard)
                {
                    // The texture is chosen again every frame, so a layout switch shows on the
                    // next Update. Draw depends on this having run once since the keyboard was
                    // shown.
                    keyboardtex = keyboardtexRussian;
                   
                }
                if (!GameKeyboard.russiankeyboard)
                {
                    keyboardtex = keyboardtexEnglish;
                }

                if (GameKeyboard.easyclose)
                {
                    // Each interval restarts from zero once it passes 300 ms. At 16 ms per frame
                    // that takes 19 frames (304 ms), so three intervals close the keyboard after
                    // about 912 ms.
                    timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                    if (timeSinceLastFrame > millisecondsPerFrame)
                    {
                        timeSinceLastFrame -= millisecondsPerFrame;

                        currentFrame++;
                        timeSinceLastFrame = 0;
                        // This is an equality test, so it relies on SuccessClose resetting
                        // currentFrame to 0 before easyclose is set.
                        if (currentFrame == totalFrames)
                        {
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            GameKeyboard.showthekeyboard = false;
                            GameKeyboard.easyclose = false;
                           
                        }
                    }
                }

            }
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            if (GameKeyboard.showthekeyboard)
            {
                spriteBatch.Draw(keyboardtex, new Vector2(0, 0), Color.White);
            }
        }


        public static void KeyPress(char a)
        {
            // There is a single slot, so a second key set before TextBox reads it overwrites the
            // first.
            TextBox.a = a;
        }



        public static void KeyDelete()
        {
            TextBox.delete=true;
           

        }





        public static void SuccessClose()
        {
            // The counters are reset before easyclose is raised, so the countdown in Update always
            // starts from a full delay.
            GameKeyboard.currentFrame = 0;
            GameKeyboard.totalFrames = 3;
            GameKeyboard.timeSinceLastFrame = 0;
            GameKeyboard.easyclose = true;
        }




    }
}
