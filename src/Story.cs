/*
 * Runs the story mode: a first chapter counted down by enemies left, a train sequence, and a boss
 * chapter. The constructor loads assets and resets the shared static flags and counters. Update
 * then advances that state each frame, and Draw renders from the same state. Control moves from
 * chap1 (all enemies down, the train rolls) to the train's exit, where destroying every box leads
 * to chap2 and the boss, and any box left sets lose. Many fields are public static, so other
 * classes can read or change them, and constructing a new Story resets them for a fresh run.
 */
using System;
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
    public class Story
    {
        /// <summary>
        /// Enemies still to defeat in chapter one. Update starts the train once this reaches zero
        /// or below, and the values 12 and 5 also trigger hostage spawns.
        /// </summary>
        public static int enemiesleft = 20;
        /// <summary>
        /// Train boxes not yet destroyed. This must be zero when the train leaves, or the mission
        /// is lost.
        /// </summary>
        public static int boxleft = 5;
        public static bool chap1 = false;
        public static bool chap2 = false;
        public static bool win = false;
        public static bool lose = false;

        /// <summary>
        /// Story logic in Update and the HUD text in Draw run only while this is true.
        /// </summary>
        public static bool playthismode = false;

        public Hostage hostage;
        public Vector2 hostagepos;

        public static Texture2D train;
        public static Vector2 trainposition;

        public Texture2D bandittex;
        public static Rectangle sourceRectangle;
        public static Rectangle destinationRectangle;
        /// <summary>
        /// Boxes and positions are paired by index: box i is drawn at boxposition[i], so both
        /// arrays must keep the same length and order.
        /// </summary>
        public static BoxTrain[] theboxes;
        public Vector2[] boxposition;

        public Boss boss;

        /// <summary>
        /// Moves left in step with the train, so the bandit rides on it.
        /// </summary>
        public static Vector2 banditposition;
        /// <summary>
        /// Frame index into the bandit sprite sheet. Reaching totalFrames2 is what lands a shot on
        /// the player.
        /// </summary>
        public static int currentFrame2;
        public int totalFrames2;
        public int timeSinceLastFrame2;

        public static SoundEffectInstance trainsound;

        public List<Smoke> smokes;
        public ContentManager thecontent;
        public static int currentSmoke;
        public int totalSmokes;
        public int timeSinceLastFrame;

        public Texture2D leveltex;
        public Vector2 leveltexpos;

        public static bool hostagespawn = false;

        /// <summary>
        /// Pixels the train, bandit and boxes move per Update; the constructor sets this to 2.
        /// </summary>
        public static int thespeed = 1;

        public static bool banditalive = false;
        public static bool banditattack = false;

        public static bool theshoot = false;

        public int Rows2 { get; set; }
        public int Columns2 { get; set; }

        public static int millisecondsPerFrame2 = 300;

        /// <summary>
        /// True while the train crosses the screen. Update moves the train and Draw shows it only
        /// while this is set.
        /// </summary>
        public static bool traingo = false;

        public static int millisecondsPerFrame = 300;
        /// <summary>
        /// Loads the textures and train sound and places the train at X 770 with the boxes to its
        /// right. It resets the counters so each new Story starts chapter one with 20 enemies, 5
        /// boxes, 5 loaded bullets and 15 in reserve.
        /// </summary>
        public Story(ContentManager content)
        {
            content.RootDirectory = "Content";
            this.thecontent = content;

            Game1.level = content.Load<Texture2D>("LevelShadow");
            bandittex = content.Load<Texture2D>("EnemyAnim");

            train = content.Load<Texture2D>("Train");
            trainposition = new Vector2(770, 20);
            traingo = false;

            chap1 = false;
            chap2 = false;

            banditposition = new Vector2(910, 80);

            smokes = new List<Smoke>();
            timeSinceLastFrame = 0;
            currentSmoke = 0;
            totalSmokes = 6;

            banditattack = false;
            banditalive = true;

            theshoot = false;

            timeSinceLastFrame2 = 0;
            totalFrames2 = 8;
            currentFrame2 = 0;
            Columns2 = 8;
            Rows2 = 1;

            leveltex = content.Load<Texture2D>("LevelShadow2");
            leveltexpos = new Vector2(0, 0);

            trainsound = content.Load<SoundEffect>("Parovoz").CreateInstance();
            // Volume follows the music setting read as a percentage: a setting of 50 gives 0.5.
            trainsound.Volume = GameSettings.music/100f;

            boxposition = new Vector2[]
            {
                new Vector2(1030, 80), new Vector2(1150, 80), new Vector2(1250, 80), new Vector2(1310, 80), new Vector2(1380, 80)
            };
            theboxes = new BoxTrain[]{ new BoxTrain(content), new BoxTrain(content), 
                new BoxTrain(content), new BoxTrain(content), new BoxTrain(content)
            };
            boss = new Boss(content);

            enemiesleft = 20;
            boxleft = 5;
            thespeed = 2;
            Game1.bullet = 5;
            Revolver.reservebullets = 15;
            lose = false;
            win = false;

        }

        public void Update(GameTime gameTime)
        {
            // Chapter one ends once every enemy is down. Setting chap1 makes this block fire only
            // once; it starts the train and its sound.
            if (playthismode && chap1 == false && enemiesleft <= 0)
            {
                Hostage.respawn = false;
                chap1 = true;
                traingo = true;
                Story.trainsound.Play();
            }
            // Spawns a hostage at one of the six spawn points, chosen at random, when the count is
            // 5. Clearing hostagespawn stops a repeat on later frames while the count stays at 5.
            if (enemiesleft == 5 && hostagespawn == true)
            {
                hostage = new Hostage(thecontent);
                Hostage.randspawn = (new Random()).Next(0, 6);
                hostagepos = Hostage.spawnpoints[Hostage.randspawn];
                hostagespawn = false;
            }
            if (enemiesleft == 12 && hostagespawn == true)
            {
                hostage = new Hostage(thecontent);
                Hostage.randspawn = (new Random()).Next(0, 6);
                hostagepos = Hostage.spawnpoints[Hostage.randspawn];
                hostagespawn = false;
            }
            if (playthismode && traingo == true)
            {
                // Each update moves the train, bandit and boxes left by thespeed until X passes
                // -600. From 770 at speed 2, that takes (770 + 600) / 2 = 685 updates.
                if (Story.trainposition.X > -600)
                {
                    Story.trainposition.X -= Story.thespeed;
                    banditposition.X -= Story.thespeed;
                    int i = 0;
                    foreach (BoxTrain b in theboxes)
                    {
                        boxposition[i].X -= thespeed;
                        b.Update(gameTime);
                        i++;
                    }
                    i = 0;
                }
                // The bandit starts attacking only while the train's X is between 250 and 300;
                // once set, banditattack stays true until the train has left.
                if (Story.trainposition.X > 250 && Story.trainposition.X < 300)
                {
                    banditattack = true;
                }
                if (Story.trainposition.X <= -600)
                {
                    traingo = false;
                    // The bandit leaves with the train and shoots no more.
                    banditattack = false;
                    // Once the train is gone, the boss chapter starts if no boxes are left;
                    // otherwise the mission is lost.
                    if (boxleft == 0)
                    {
                        // The chap2 check makes the boss setup run only once. It leaves the player
                        // one loaded bullet and no reserve.
                        if (chap2 == false)
                        {
                            Random random = new Random();
                            boss.bossrandpos = random.Next(0, 10);
                            Game1.bullet = 1;
                            Revolver.reservebullets = 0;
                            Boss.bossposition = (new Random()).Next(1, 10);
                        }
                        chap2 = true;
                    }
                    else if (boxleft > 0)
                    {
                        lose = true;
                    }
                }

                // Smoke timer: each interval over millisecondsPerFrame advances currentSmoke, and
                // every sixth step adds a new Smoke. At 300 ms, a puff appears roughly every 1.8
                // s, and any leftover time is dropped by the reset to zero.
                timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                if (timeSinceLastFrame > millisecondsPerFrame)
                {
                    timeSinceLastFrame -= millisecondsPerFrame;
                    currentSmoke++;
                    timeSinceLastFrame = 0;
                    if (currentSmoke == totalSmokes)
                    {
                        smokes.Add(new Smoke(thecontent));
                        currentSmoke = 0;
                    }
                }
                foreach (Smoke smoke in smokes)
                {
                    smoke.Update(gameTime);
                }
            }
            if (win == false)
            {
                // While the bandit is attacking and alive, its animation advances one frame per
                // interval. Finishing all 8 frames costs the player a life and shows the death
                // screen.
                if (banditattack == true && theshoot == false && banditalive == true)
                {
                    timeSinceLastFrame2 += gameTime.ElapsedGameTime.Milliseconds;
                    if (timeSinceLastFrame2 > millisecondsPerFrame)
                    {
                        timeSinceLastFrame2 -= millisecondsPerFrame;
                        currentFrame2++;
                        timeSinceLastFrame2 = 0;
                        if (currentFrame2 == totalFrames2 && banditalive == true)
                        {
                            Game1.lifes -= 1;
                            Game1.showdeathscreen = true;
                            // At zero lives, theshoot is set, which stops this block for good and
                            // marks the player dead. Otherwise the animation restarts from frame 0
                            // for the next shot.
                            if (Game1.lifes == 0)
                            {
                                Game1.diedsound.Play();
                                theshoot = true;
                                Game1.died = true;
                            }
                            else if (Game1.lifes > 0)
                            {
                                Enemy.shotsound.Play();
                                currentFrame2 = 0;
                            }
                        }
                    }
                }
            }

            // The hostage is updated only while 2 to 12 enemies remain, the same range in which it
            // spawns at 12 and 5.
            if (enemiesleft > 1 && enemiesleft <= 12)
            {
                hostage.Update(gameTime);
            }
            if (chap2 == true)
            {
                boss.Update(gameTime);
            }
        }

        /// <summary>
        /// Draws in call order: the train, smoke, boxes and bandit, then the level overlay, then
        /// the end panels, HUD text, hostage and boss.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (traingo == true)
            {
                spriteBatch.Draw(train, trainposition, Color.White);
                foreach (Smoke smoke in smokes)
                {
                    smoke.Draw(spriteBatch);
                }
                int i = 0;
                foreach (BoxTrain b in theboxes)
                {
                    b.Draw(spriteBatch, boxposition[i]);
                    i++;
                }
                i = 0;
                if (banditalive == true)
                {
                    // Frames sit in one row of 8 columns, so each frame is a slice one-eighth of
                    // the texture wide. Frame 3 starts at x = 3 * width, in row 3 / 8 = 0.
                    int width = bandittex.Width / Columns2;
                    int height = bandittex.Height / Rows2;
                    int row = currentFrame2 / Columns2;
                    int column = currentFrame2 % Columns2;

                    sourceRectangle = new Rectangle(width * column, height * row, width, height);
                    destinationRectangle = new Rectangle((int)banditposition.X, (int)banditposition.Y, width, height);

                    spriteBatch.Draw(bandittex, destinationRectangle, sourceRectangle, Color.White);
                }
                // Drawn after the train, boxes and bandit, so in call order this overlay layers
                // over them.
                spriteBatch.Draw(leveltex, leveltexpos, Color.White);
            }
            if (win == true)
            {
                spriteBatch.Draw(Game1.paneltexture, Game1.panelposition, Color.White);
                spriteBatch.DrawString(Game1.font, Game1.strWin, new Vector2(295, 210), Color.Red);
                spriteBatch.DrawString(Game1.font, Game1.strWinStory, new Vector2(200, 240), Color.MonoGameOrange);
            }
            if (lose == true)
            {
                spriteBatch.Draw(Game1.paneltexture, Game1.panelposition, Color.White);
                spriteBatch.DrawString(Game1.font, Game1.strLose, new Vector2(295, 210), Color.Red);
                spriteBatch.DrawString(Game1.font, Game1.strfailmission, new Vector2(200, 240), Color.MonoGameOrange);
            }
            // The HUD shows the enemy count during chapter one, the train mission text while the
            // train runs, and the boss mission text while the boss lives.
            if (playthismode == true)
            {
                if (chap1 == false)
                {
                    spriteBatch.DrawString(Game1.font, Game1.strEnemies + enemiesleft, new Vector2(450, 40), GameSettings.color);
                }
                if (chap1 == true && traingo == true)
                {
                    spriteBatch.DrawString(Game1.font, Game1.strmission1, new Vector2(450, 40), GameSettings.color);
                }
                if (chap2 == true && Boss.alive == true)
                {
                    spriteBatch.DrawString(Game1.font, Game1.strmission2, new Vector2(450, 40), GameSettings.color);
                }
            }

            if (Hostage.alive == true && enemiesleft > 1 && enemiesleft <= 12)
            {
                hostage.Draw(spriteBatch, hostagepos);
            }
            if (chap2 == true)
            {
                boss.Draw(spriteBatch);
            }
        }
    }
}
