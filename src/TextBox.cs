/*
 * Holds and edits the player name shown on screen. While isEdit is set, Update applies at most one
 * pending character from the static field a and one pending deletion from delete per interval.
 * Input is not read here, so other code must set these fields. Draw shows the stored name, or the
 * name being edited while isEdit is set.
 */
using System.Collections.Generic;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Blood_West_Tom_Revenge
{
    public class TextBox
    {
        /// <summary>
        /// Starts from the saved player name, or else from a default chosen by Game1.Language for
        /// "ru" or "en".
        /// </summary>
        public string name;

        public static string nameedit;

        public static bool isEdit = false;

        /// <summary>
        /// Pending character to append. A space means none is pending, and '&amp;' stands for a
        /// space.
        /// </summary>
        public static char a;

        public static int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;

        public static bool delete = false;

        public static int millisecondsPerFrame = 300;
        public TextBox()
        {
            if (GameSettings.playername != null)
            {
                name = GameSettings.playername;
            }
            else
            {
                if (Game1.Language == "ru")
                {
                    name = "Игрок";
                }
                else if (Game1.Language == "en")
                {
                    name = "Player";
                }
            }
            nameedit = name;
            a = ' ';
            currentFrame = 0;
            totalFrames = 1;
        }
        /// <summary>
        /// Every interval of more than 300 ms, appends the pending character if the name is under
        /// 20 characters, so the name never grows past 20. It then removes the last character if a
        /// delete is pending; both can happen in the same tick.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (isEdit == true)
            {
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame -= millisecondsPerFrame;
                    currentFrame++;
                    timeSinceLastFrame = 0;
                    if (currentFrame == totalFrames)
                    {
                        if (a != ' ' && nameedit.Length < 20)
                        {
                            if (a == '&')
                            {
                                nameedit += " ";
                            }
                            else
                            {
                                nameedit += a.ToString();
                            }
                            a = ' ';
                        }
                        if (delete == true)
                        {
                            string s = nameedit;
                            // On an empty name m is -1, so nothing is removed.
                            int m = s.Length - 1;
                            if (m >= 0)
                            {
                                s = s.Remove(m);
                            }
                            nameedit = s;
                            delete = false;
                        }
                        currentFrame = 0;
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (isEdit == false)
            {
                spriteBatch.DrawString(Game1.font2, " " + name, new Vector2(295, 220), Color.White);
            }
            else if (isEdit == true)
            {
                spriteBatch.DrawString(Game1.font2, " " + nameedit, new Vector2(295, 220), Color.White);
            }
        }
    }
}
