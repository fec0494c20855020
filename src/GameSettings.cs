/*
 * Runs the settings screen. It has two drag sliders for music and sound volume, six HUD colour
 * swatches with a checkmark on the chosen one, the player name, and a touch keyboard for editing
 * the name. While the keyboard is hidden, Update uses touches to drag sliders and pick colours.
 * While it is shown, each new press is hit-tested against fixed key rectangles and sent through
 * GameKeyboard.KeyPress or KeyDelete. Update then turns knob positions into the static volume
 * percentages and updates the keyboard and text box. Draw rebuilds the slider hit rectangles that
 * the next Update tests, so Draw must run between Updates for a grab on a knob to register.
 */
using System;
using System.Linq;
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
    public class GameSettings
    {
        
        /// <summary>
        /// Static so other code can set it; it is only read here, in Draw, while the keyboard is
        /// hidden.
        /// </summary>
        public static string playername;

        public Texture2D checkmark;
        public Vector2 checkvector;
        public Rectangle checkmarkrect;
        /// <summary>
        /// The chosen HUD colour. It is matched by exact equality, alpha included, against six
        /// fixed values that all have alpha 0. Any other value counts as unrecognised.
        /// </summary>
        public static Color color;

        /// <summary>
        /// One knob texture serves both sliders.
        /// </summary>
        public Texture2D polzunoktex;
        /// <summary>
        /// The knob's X stays in 303..503. Update keeps it there and converts it to a percentage.
        /// </summary>
        public Vector2 polzunokmusic;
        /// <summary>
        /// Hit area for grabbing the music knob. Draw rebuilds it from the knob position.
        /// </summary>
        public Rectangle musicrect;
        public Vector2 polzunoksound;
        public Rectangle soundrect;
        /// <summary>
        /// Volume percentages, 0..100 while the knobs stay in range, computed as (X - 303) / 2 with
        /// integer division. X = 403 gives 50, and X = 404 also gives 50.
        /// </summary>
        public static int sound, music;
        /// <summary>
        /// Which slider a drag moves: "music", "sound", or "" after a release. It starts as
        /// "music", so before any release a drag anywhere moves the music knob.
        /// </summary>
        public string polzunokselected = "music";
        /// <summary>
        /// Position of the last Pressed or Moved touch. A Moved touch's horizontal drag is measured
        /// from it.
        /// </summary>
        private Vector2 prevpos;
       

        /// <summary>
        /// Created by this screen; its Update and Draw are called from this class's Update and
        /// Draw.
        /// </summary>
        public GameKeyboard keyboard;
        public TextBox textbox;

       



        public GameSettings(ContentManager content)
        {
            content.RootDirectory = "Content";
            polzunoktex = content.Load<Texture2D>("Polzunok");
            polzunokmusic = new Vector2(502f, 335f);
            polzunoksound = new Vector2(502f, 375f);

            checkmark = content.Load<Texture2D>("checkmark");
            checkvector = new Vector2(315f, 280f);
            
            // Built once here for the default checkmark spot. Draw rebuilds it every frame from
            // checkvector.
            checkmarkrect = new Rectangle((int)checkvector.X, (int)checkvector.Y, checkmark.Width, checkmark.Height);

            
            // This is the inverse of the conversion at the end of Update, so saved values place
            // the knobs where they were: sound = 50 puts the knob at X = 403.
            polzunoksound.X = 303 + (GameSettings.sound * 2);
            polzunokmusic.X = 303 + (GameSettings.music * 2);

            // Moves the checkmark onto the swatch that matches the stored colour. The X offsets
            // match the ones Update uses after a tap.
            if (color == new Color(244,240,241,0))
            {
                checkvector = new Vector2(315f, 280f);
            }
            else if (color == new Color(253,255,47,0))
            {
                checkvector = new Vector2(350f, 280f);
            }
            else if (color == new Color(95,255,33,0))
            {
                checkvector = new Vector2(385f, 280f);
            }
            else if (color == new Color(33,158,255,0))
            {
                checkvector = new Vector2(420f, 280f);
            }
            else if (color == new Color(156,0,255,0))
            {
                checkvector = new Vector2(450f, 280f);
            }
            else if (color == new Color(255,144,0,0))
            {
                checkvector = new Vector2(490f, 280f);
            }
            else
            {

                // Any colour that is not one of the six, including a never-assigned static, is
                // replaced by the first swatch. The replacement is stored in Game1._settings and
                // saved before color is read back from the settings.
                color = new Color(244, 240, 241, 0);
                checkvector = new Vector2(315f, 280f);

                Game1._settings.HUDColor = color;
                Game1._settings.Save();

                color = Game1._settings.HUDColor;

            }

            // Building a keyboard reloads both layouts and sets the layout again from
            // Game1.Language each time this screen is constructed.
            keyboard = new GameKeyboard(content);
            textbox = new TextBox();

        }


        public void Update(GameTime gameTime, TouchCollection touchState)
        {
            // Each touch point is handled in turn. prevpos is shared, so it ends up holding the
            // position of the last point processed.
            foreach (TouchLocation location in touchState)
            {
                Vector2 pos = location.Position;
                // Released touches skip all hit-testing and only clear the slider selection
                // further down.
                if (location.State == TouchLocationState.Pressed || location.State == TouchLocationState.Moved)
                {

                    // With the keyboard hidden, the same touch feeds both the slider logic and the
                    // swatch tests, so a tap can do both if the areas overlap.
                    if (!GameKeyboard.showthekeyboard)
                    {

                        // These rectangles come from the previous Draw. Before the first Draw they
                        // are empty and contain no point.
                        if (this.musicrect.Contains(new Point((int)pos.X, (int)pos.Y)))
                        {

                            this.polzunokselected = "music";
                        }
                        // Tested after the music rectangle, so sound wins if one point lies in
                        // both.
                        if (this.soundrect.Contains(new Point((int)pos.X, (int)pos.Y)))
                        {
                            this.polzunokselected = "sound";
                        }

                        // The change is truncated to whole pixels, so very slow drags of under a
                        // pixel per frame do not move the slider. A new press starts a drag where
                        // it lands.
                        int delta_x = location.State == TouchLocationState.Pressed ? 0 : (int)(pos.X - prevpos.X);

                        // The knob moves only if the result stays within 303..503, and there is no
                        // clamping. A knob at 500 dragged by +5 stays at 500 instead of stopping
                        // at 503.
                        if ((this.polzunokselected == "music") && ((polzunokmusic.X + delta_x) >= 303) && ((polzunokmusic.X + delta_x) <= 503))
                        {
                            this.polzunokmusic.X += delta_x;

                        }
                        if ((this.polzunokselected == "sound") && ((polzunoksound.X + delta_x) >= 303) && ((polzunoksound.X + delta_x) <= 503))
                        {

                            this.polzunoksound.X += delta_x;

                        }



                        // Swatch hit boxes run along y 280..300, exclusive at both ends, with
                        // 2-pixel gaps between them. A tap on a gap or an edge keeps the current
                        // colour.
                        if (pos.X > 308 && pos.X < 342 && pos.Y > 280 && pos.Y < 300)
                        {

                            color = new Color(244, 240, 241, 0);
                           
                        }

                        // These bands do not overlap, so mixing else-if and plain if picks the
                        // same swatch either way.
                        if (pos.X > 344 && pos.X < 376 && pos.Y > 280 && pos.Y < 300)
                        {

                            color = new Color(253, 255, 47, 0);
                            
                        }
                        else if (pos.X > 378 && pos.X < 412 && pos.Y > 280 && pos.Y < 300)
                        {
                            color = new Color(95, 255, 33, 0);
                           
                        }

                        else if (pos.X > 414 && pos.X < 446 && pos.Y > 280 && pos.Y < 300)
                        {
                            color = new Color(33, 158, 255, 0);
                           
                        }
                        if (pos.X > 448 && pos.X < 480 && pos.Y > 280 && pos.Y < 300)
                        {
                            color = new Color(156, 0, 255, 0);

                        }
                        if (pos.X > 482 && pos.X < 516 && pos.Y > 280 && pos.Y < 300)
                        {
                            color = new Color(255, 144, 0, 0);
                        }
                                               

                        // The checkmark follows color after every touch, even one that hit no
                        // swatch, so it always marks the current choice.
                        if (color== new Color(244, 240, 241, 0))
                        {
                            checkvector = new Vector2(315f, 280f);
                        }

                        if (color == new Color(253, 255, 47, 0))
                        {
                            checkvector = new Vector2(350f, 280f);
                        }

                        if (color == new Color(95, 255, 33, 0))
                        {
                            checkvector = new Vector2(385f, 280f);
                        }

                        if (color == new Color(33, 158, 255, 0))
                        {
                            checkvector = new Vector2(420f, 280f);
                        }
                        if (color == new Color(156, 0, 255, 0))
                        {
                            checkvector = new Vector2(450f, 280f);
                        }

                        if (color == new Color(255, 144, 0, 0))
                        {
                            checkvector = new Vector2(490f, 280f);
                        }

                        // Any touch on the screen while the keyboard is hidden clears both
                        // messages.
                        HightscoreTable.DataBaseMsg2 = "";
                        HightscoreTable.DataBaseMsg3 = "";
                       
                    }
                    // A key acts once per press; a finger resting on it is reported as Moved
                    // every frame.
                    else if (GameKeyboard.showthekeyboard && location.State == TouchLocationState.Pressed)
                    {

                        // Close button. It hides the keyboard at once, without the timed close,
                        // and discards the name being edited.
                        if (pos.X > 700f && pos.X < 780f && pos.Y > 420f && pos.Y < 450f)
                        {
                            GameKeyboard.showthekeyboard = false;
                            HightscoreTable.DataBaseMsg2 = "";
                            HightscoreTable.DataBaseMsg3 = "";
                            
                            TextBox.isEdit = false;
                            TextBox.nameedit = "";

                        }



                        // Strips at the left edge switch the layout. The upper one, y 300..360,
                        // picks Cyrillic and the lower one, y 385..445, picks Latin. The new
                        // texture shows after GameKeyboard.Update.
                        if (pos.X > 25f && pos.X < 50f && pos.Y > 300 && pos.Y < 360)
                        {
                            GameKeyboard.russiankeyboard = true;
                        }

                        if (pos.X > 25 && pos.X < 50 && pos.Y > 385 && pos.Y < 445)
                        {
                            GameKeyboard.russiankeyboard = false;

                        }

                        // The delete key only raises TextBox.delete. How many characters go is up
                        // to TextBox.
                        if (pos.X > 700 && pos.X < 780 && pos.Y > 290 && pos.Y < 325)
                        {

                            GameKeyboard.KeyDelete();
                        }


                        // Digit row, y 290..325. Each key is 35 pixels wide, and the left edges
                        // step by 50 or 55 (75, 125, 175, 230...). Every key is a separate if, but
                        // the boxes do not overlap, so one press sends at most one character.
                        if (pos.X > 75 && pos.X < 110 && pos.Y > 290 && pos.Y < 325)
                        {


                            GameKeyboard.KeyPress('1');

                        }

                        if (pos.X > 125 && pos.X < 160 && pos.Y > 290 && pos.Y < 325)
                        {

                           
                            GameKeyboard.KeyPress('2');

                        }

                        if (pos.X > 175 && pos.X < 210 && pos.Y > 290 && pos.Y < 325)
                        {

                           
                            GameKeyboard.KeyPress('3');

                        }

                        if (pos.X > 230 && pos.X < 265 && pos.Y > 290 && pos.Y < 325)
                        {

                          
                            GameKeyboard.KeyPress('4');

                        }

                        if (pos.X > 280 && pos.X < 315 && pos.Y > 290 && pos.Y < 325)
                        {

                           
                            GameKeyboard.KeyPress('5');
                        }

                        if (pos.X > 330 && pos.X < 365 && pos.Y > 290 && pos.Y < 325)
                        {


                            GameKeyboard.KeyPress('6');

                        }

                        if (pos.X > 380 && pos.X < 415 && pos.Y > 290 && pos.Y < 325)
                        {


                            GameKeyboard.KeyPress('7');
                        }

                        if (pos.X > 430 && pos.X < 465 && pos.Y > 290 && pos.Y < 325)
                        {

                            GameKeyboard.KeyPress('8');

                        }
                        if (pos.X > 480 && pos.X < 515 && pos.Y > 290 && pos.Y < 325)
                        {

                            GameKeyboard.KeyPress('9');

                        }
                                                                      
                        if (pos.X > 535 && pos.X < 570 && pos.Y > 290 && pos.Y < 325)
                        {

                            GameKeyboard.KeyPress('0');

                        }

                        // The area between the 0 key and this one (570..625) sends nothing.
                        if (pos.X > 625 && pos.X < 660 && pos.Y > 290 && pos.Y < 325)
                        {

                            GameKeyboard.KeyPress('-');

                        }

                        // A wide key spanning x 535..665 on the bottom row. It sends the '&'
                        // character.
                        if (pos.X > 535 && pos.X < 665 && pos.Y > 420 && pos.Y < 455)
                        {

                            GameKeyboard.KeyPress('&');

                        }

                        
                        //2 ряд букв

                        if (pos.X > 75 && pos.X < 110 && pos.Y > 340 && pos.Y < 375)
                        {

                            // Letter keys send the Cyrillic or the Latin letter by the current
                            // layout. The else-if tests the opposite condition, so exactly one
                            // character is sent.
                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Й');

                            }

                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Q');
                            }
                        }

                        if (pos.X > 125 && pos.X < 160 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ц');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('W');
                            }


                        }
                        if (pos.X > 175 && pos.X < 210 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('У');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('E');
                            }
                        }
                        if (pos.X > 230 && pos.X < 265 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('К');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('R');
                            }
                        }
                        if (pos.X > 280 && pos.X < 315 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Е');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('T');
                            }
                        }
                        if (pos.X > 330 && pos.X < 365 && pos.Y > 340 && pos.Y < 375)
                        {
                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Н');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Y');
                            }
                        }
                        if (pos.X > 380 && pos.X < 415 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Г');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('U');
                            }
                        }
                        if (pos.X > 430 && pos.X < 465 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ш');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('I');
                            }
                        }
                        if (pos.X > 480 && pos.X < 515 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Щ');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('O');
                            }
                        }
                        if (pos.X > 535 && pos.X < 570 && pos.Y > 340 && pos.Y < 375)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('З');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('P');
                            }
                        }

                        // Exists only in the Cyrillic layout. In the Latin layout this area does
                        // nothing.
                        if (pos.X > 585 && pos.X < 620 && pos.Y > 340 && pos.Y < 375 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Х');

                        }
                        if (pos.X > 635 && pos.X < 670 && pos.Y > 340 && pos.Y < 375 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Ъ');

                        }

                        //3 Ряд букв

                        if (pos.X > 75 && pos.X < 110 && pos.Y > 380 && pos.Y < 415)
                        {

                            // Third letter row, y 380..415, with the same columns as the rows
                            // above.
                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ф');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('A');
                            }
                        }
                        if (pos.X > 125 && pos.X < 160 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ы');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('S');
                            }
                        }
                        if (pos.X > 175 && pos.X < 210 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('В');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('D');
                            }
                        }
                        if (pos.X > 230 && pos.X < 265 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('А');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('F');
                            }
                        }
                        if (pos.X > 280 && pos.X < 315 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('П');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('G');
                            }
                        }
                        if (pos.X > 330 && pos.X < 365 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Р');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('H');
                            }
                        }
                        if (pos.X > 380 && pos.X < 415 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('О');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('J');
                            }
                        }
                        if (pos.X > 430 && pos.X < 465 && pos.Y > 380 && pos.Y < 415)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Л');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('K');
                            }
                        }
                        if (pos.X > 480 && pos.X < 515 && pos.Y > 380 && pos.Y < 415)
                        {
                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Д');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('L');
                            }
                        }
                        // Cyrillic-only key. The Latin row ends at L, so with the Latin layout
                        // this area sends nothing.
                        if (pos.X > 535 && pos.X < 570 && pos.Y > 380 && pos.Y < 415 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Ж');

                        }
                        if (pos.X > 585 && pos.X < 620 && pos.Y > 380 && pos.Y < 415 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Э');

                        }

                        //4 Ряд букв

                        if (pos.X > 75 && pos.X < 110 && pos.Y > 420 && pos.Y < 455)
                        {

                            // Bottom letter row, y 420..455. It shares its band with the wide '&'
                            // key further right.
                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Я');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Z');
                            }
                        }
                        if (pos.X > 125 && pos.X < 160 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ч');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('X');
                            }
                        }
                        if (pos.X > 175 && pos.X < 210 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('С');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('C');
                            }
                        }
                        if (pos.X > 230 && pos.X < 265 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('М');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('V');
                            }
                        }
                        if (pos.X > 280 && pos.X < 315 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('И');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('B');
                            }
                        }
                        if (pos.X > 330 && pos.X < 365 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Т');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('N');
                            }
                        }
                        if (pos.X > 380 && pos.X < 415 && pos.Y > 420 && pos.Y < 455)
                        {

                            if (GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('Ь');

                            }
                            else if (!GameKeyboard.russiankeyboard)
                            {
                                GameKeyboard.KeyPress('M');
                            }
                        }
                        // Cyrillic-only key. The Latin bottom row ends at M.
                        if (pos.X > 430 && pos.X < 465 && pos.Y > 420 && pos.Y < 455 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Б');

                        }
                        if (pos.X > 480 && pos.X < 515 && pos.Y > 420 && pos.Y < 455 && GameKeyboard.russiankeyboard)
                        {

                            GameKeyboard.KeyPress('Ю');

                        }

                       


                        //Проверка ок
                        if (pos.X > 700 && pos.X < 780 && pos.Y > 335 && pos.Y < 400)
                        {

                            // Only raises Game1.checkname. The keyboard stays open, and closing is
                            // left to the close button or GameKeyboard's timed close.
                            Game1.checkname = true;
                        }
                    }

                    // Saved after all hit tests, so the next Moved delta for the sliders is
                    // measured from this frame's point.
                    this.prevpos = pos;
                }
                if (location.State == TouchLocationState.Released)
                {
                    // Releasing deselects the slider, so the next drag moves a knob only if its
                    // press or move lands on a knob rectangle.
                    this.polzunokselected = "";

                }
            }
            // Runs every frame, with or without touches, so the static percentages always match
            // the knob positions. For example (503 - 303) / 2 = 100.
            GameSettings.music = ((int)this.polzunokmusic.X - 303) / 2;
            GameSettings.sound = ((int)this.polzunoksound.X - 303) / 2;

            // Called after input handling, so a close requested this frame starts its countdown
            // now and TextBox sees this frame's key.
            keyboard.Update(gameTime);
            textbox.Update(gameTime);
        }


        public void Draw(SpriteBatch spriteBatch)
        {

            if(!GameKeyboard.showthekeyboard)
            {

                // The name is hidden while the keyboard is open. The leading space offsets it from
                // the X coordinate.
                spriteBatch.DrawString(Game1.font2, " " + GameSettings.playername, new Vector2(295, 220), Color.White);
               
            }

            if (GameKeyboard.showthekeyboard)
            {

                // Both messages share one position, and the green one is drawn over the red.
                spriteBatch.DrawString(Game1.font2, " " + HightscoreTable.DataBaseMsg2, new Vector2(390,190), Color.Red);
                spriteBatch.DrawString(Game1.font2, " " + HightscoreTable.DataBaseMsg3, new Vector2(390,190), Color.Green );

                
            }



            // установить координаты движка

            musicrect = new Rectangle((int)polzunokmusic.X, (int)polzunokmusic.Y, this.polzunoktex.Width, this.polzunoktex.Height);

            // Rebuilt every Draw from the knob positions. The next Update tests touches against
            // these rectangles.
            soundrect = new Rectangle((int)polzunoksound.X, (int)polzunoksound.Y, this.polzunoktex.Width, this.polzunoktex.Height);

            // Follows checkvector, so a swatch tap in Update moves the checkmark on this frame.
            checkmarkrect = new Rectangle((int)checkvector.X, (int)checkvector.Y, this.checkmark.Width, this.checkmark.Height);

           
            spriteBatch.Draw(checkmark, checkmarkrect, Color.White);
            spriteBatch.Draw(polzunoktex, musicrect, Color.White);
            spriteBatch.Draw(polzunoktex, soundrect, Color.White);

            // Shows the percentages computed in the last Update, not the knob position of this
            // frame.
            spriteBatch.DrawString(Game1.font,music.ToString()+"%", new Vector2(480,310), Color.White);
            spriteBatch.DrawString(Game1.font, sound.ToString() + "%", new Vector2(480, 350), Color.White);

            // Drawn after the settings controls so the keyboard image covers them, and the text
            // box is drawn last, on top.
            keyboard.Draw(spriteBatch);
            textbox.Draw(spriteBatch);
           
        }

    }






}
