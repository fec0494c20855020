/*
 * Runs survival mode: a five-minute countdown that the player wins by reaching zero while alive.
 * Update turns the remaining seconds into minutes and seconds and lowers the count once per
 * second. It also spawns six waves of random enemies at fixed times and twice shortens the shared
 * enemy frame time to speed enemies up. Draw shows the enemies, the win panel and the clock.
 * Nothing advances unless playthismode is set, and the whole update stops once the player has won
 * or died.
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
    public class Survival
    {
        public static int minutes;
        public static int seconds;

        /// <summary>
        /// Seconds remaining; 300 is five minutes, and the constructor resets this each run.
        /// </summary>
        public static int timeleft = 300;

        public static int currentFrame;
        public int totalFrames;
        public int timeSinceLastFrame;

        public List<EnemySurvive> enemies;

        public ContentManager MyContent;

        /// <summary>
        /// One flag per wave. timeleft holds the same value across a full second of updates, so
        /// these flags stop a wave from spawning on each of them. As instance fields, they start
        /// false for every new Survival.
        /// </summary>
        public bool wave1spawned;
        public bool wave2spawned;
        public bool wave3spawned;
        public bool wave4spawned;
        public bool wave5spawned;
        public bool wave6spawned;

        public static bool win = false;

        public static bool playthismode = false;

        /// <summary>
        /// Game time in milliseconds needed per clock step. With totalFrames set to 1, each step
        /// removes one second.
        /// </summary>
        public int millisecondsPerFrame = 1000;

        /// <summary>
        /// Six spawn points; waves pick among them with Next(0, 6), which yields indices 0 to 5.
        /// </summary>
        public Vector2[] spawnpoints = new Vector2[]
        {
            new Vector2 { X = 55, Y = 90 }, new Vector2 { X = 90, Y = 260 }, new Vector2 { X = 280, Y = 230 }, 
            new Vector2 { X = 700, Y = 270 }, new Vector2 { X = 450, Y = 130 }, new Vector2 { X = 570, Y = 350 }
        };
        /// <summary>
        /// Resets the clock and win flag and loads the survival level texture. It keeps the content
        /// manager so enemies can be created later.
        /// </summary>
        public Survival(ContentManager content)
        {
            content.RootDirectory = "Content";
            timeleft = 300;
            win = false;
            currentFrame = 0;
            totalFrames = 1;
            Game1.level = content.Load<Texture2D>("LevelSurvive");
            enemies = new List<EnemySurvive>();
            MyContent = content;
        }
        public void Update(GameTime gameTime)
        {
            if (playthismode == true)
            {
                if (win == false && Game1.died == false)
                {
                    // Splits the remaining seconds for display: 275 gives 4 minutes and 35
                    // seconds. This runs before the decrement below, so the win is set on the
                    // update after the count reaches 0.
                    minutes = timeleft / 60;
                    seconds = timeleft - (minutes * 60);
                    if (minutes == 0 && seconds == 0)
                    {
                        win = true;
                    }
                    else
                    {
                        // Once more than millisecondsPerFrame has built up, the clock ticks.
                        // Leftover time is dropped by the reset to zero, so each tick takes a
                        // little over one second.
                        timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;
                        if (timeSinceLastFrame > millisecondsPerFrame)
                        {
                            timeSinceLastFrame -= millisecondsPerFrame;
                            currentFrame++;
                            timeSinceLastFrame = 0;
                            if (currentFrame == totalFrames)
                            {
                                timeleft--;
                                currentFrame = 0;
                            }
                        }
                    }
                    // Waves come at 275, 225, 185, 125, 75 and 25 seconds left. Next(0, 4) gives 0
                    // to 3 enemies, so a wave may spawn none, and several enemies may share a
                    // spawn point.
                    if (timeleft == 275 && wave1spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave1spawned = true;
                    }
                    if (timeleft == 225 && wave2spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave2spawned = true;
                    }
                    if (timeleft == 185 && wave3spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave3spawned = true;
                    }
                    if (timeleft == 125 && wave4spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave4spawned = true;
                    }
                    if (timeleft == 75 && wave5spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave5spawned = true;
                    }
                    if (timeleft == 25 && wave6spawned == false)
                    {
                        Random random = new Random();
                        int randens = random.Next(0, 4);
                        for (int x = 0; x < randens; x++)
                        {
                            int randsp = random.Next(0, 6);
                            enemies.Add(new EnemySurvive(MyContent, spawnpoints[randsp]));
                        }
                        wave6spawned = true;
                    }
                    // Enemy.millisecondsPerFrame is static, so lowering it to 200 and then 150 ms
                    // speeds up every enemy as time runs out.
                    if (timeleft == 250)
                    {
                        Enemy.millisecondsPerFrame = 200;
                    }
                    if (timeleft == 150)
                    {
                        Enemy.millisecondsPerFrame = 150;
                    }
                    // Enemies update only while the game is still running; after a win or death
                    // they freeze.
                    enemies.ForEach(x => x.Update(gameTime));
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (playthismode == true)
            {
                enemies.ForEach(x => x.Draw(spriteBatch));
                if (win == true)
                {
                    spriteBatch.Draw(Game1.paneltexture, Game1.panelposition, Color.White);
                    spriteBatch.DrawString(Game1.font, Game1.strWin, new Vector2(295, 210), Color.Red);
                    spriteBatch.DrawString(Game1.font, Game1.strWinSurvival, new Vector2(220, 240), Color.MonoGameOrange);
                }
                // Seconds below 10 get a leading zero, so 65 seconds shows as 1:05 rather than
                // 1:5.
                if (seconds >= 10)
                {
                    spriteBatch.DrawString(Game1.font, Game1.strTime + minutes + ":" + seconds, new Vector2(450, 40), GameSettings.color);
                }
                if (seconds < 10)
                {
                    spriteBatch.DrawString(Game1.font, Game1.strTime + minutes + ":0" + seconds, new Vector2(450, 40), GameSettings.color);
                }
            }
        }
    }
}
