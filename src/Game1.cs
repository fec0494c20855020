/*
 * Runs a touch-driven shooter on Android under MonoGame, using a set of static and instance flags
 * that select the screen: splash, main menu, settings, high-score table, mode choice, and play in
 * standard, survival or story mode. The constructor picks the on-screen strings from the device
 * locale, and LoadContent uses the chosen language code in asset paths and copies the stored
 * settings into runtime fields. Update handles each new touch in one long pass through menu
 * buttons, reload, bonus pickups and shots, then advances the animations and the active mode
 * object. Draw tests the same flags to decide what to paint, and it paints in layers. Most fields
 * are public static, so Enemy, Box, Story, Survival, Revolver and Hostage read and change them
 * directly, and Restart resets the per-game values and returns to the menu.
 */
using System;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blood_West_Tom_Revenge
{
    /// <summary>
    /// Which screen is active depends on showsplash, inthemenu, inthesettings, inthegamemode and
    /// inthehightscores taken together. Update and Draw each test their own combination of these
    /// flags, so a new screen needs a flag that both methods check in the same way.
    /// </summary>
    public class Game1 : Game
    {
        //Стартовое меню
        public static bool showsplash = true;
        public static Texture2D splashscreen;
        //Текстура смерти игрока
        public static bool showdeathscreen = false;
        public static bool hidedeathscreen = false;
        /// <summary>
        /// Opacity of the blood overlay. Draw multiplies Color.White by it, so 0 draws nothing and
        /// 1 draws the texture at full strength.
        /// </summary>
        public static float AlphaBloodTime = 0f;
        public static Texture2D deathscreenTex;
        //Главное меню
        public bool inthemenu = true;
        Texture2D menuTex;
        //Текущий режим игры
        public static String chosenmode = "";
        //Выбор настроек
        public static string Language = "en"; //en, ru
        public static bool inthesettings = false;
        public static Texture2D settingsTex;
        /// <summary>
        /// Update tests this on every pressed touch while the settings screen is open. When it is
        /// true, the flag is cleared and a background thread checks the typed name through
        /// hightscoretable.LoadUsers.
        /// </summary>
        public static bool checkname = false;
        //Экран выбора режима игры
        public static Texture2D gamemodeTex;
        public Texture2D ramka;
        //страниа игры
        public static bool died = false;
        /// <summary>
        /// Set when a hostage is shot after Hostage.firstattack. The next pressed touch then turns
        /// it into died, and DrawGame shows the lose panel in place of the death panel.
        /// </summary>
        public static bool killhostage = false;
        /// <summary>
        /// Set when the boss is shot before Boss.startduel. Like killhostage, it makes the next tap
        /// set died.
        /// </summary>
        public static bool killboss = false;
        public static SpriteFont font;
        public static SpriteFont font2;
        public bool inthegamemode = false;
        public static int score = 0;
        public Color colorHUD;
        /// <summary>
        /// Rounds in the cylinder. A reload fills it up to 5 from Revolver.reservebullets, each
        /// shot uses one, and Restart puts it back to 5.
        /// </summary>
        public static int bullet = 5;
        public static int lifes = 1;
        public static SoundEffectInstance injuredsound;        
        public static SoundEffectInstance diedsound;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        public string strScore;
        public string strBullets;
        public string strLifes;
        public string strRecord;
        public string strDied1;
        public string strDied2;
        public static string strTime;
        public static string strWin;
        public static string strWinSurvival;
        public static string strWinStory;
        public static string strEnemies;
        public static string strLose;
        public  string strHostLose;
        public static string strmission1;
        public static string strfailmission;
        public static string strmission2;
        public static string strfailmission2;

        private GameSettings gamesettings;

        //Переменная settings
        public static Settings _settings = null;

        /// <summary>
        /// Scales drawing from the 800x480 base space to the real back buffer. For example, a
        /// 1920x1080 buffer gives factors 2.4 and 2.25, so every position hard-coded below can stay
        /// in base units.
        /// </summary>
        private Matrix globalTransformation;

        readonly Vector2 baseScreenSize = new Vector2(800, 480); //this is what you code with

        public static Texture2D level;
        public static SoundEffectInstance windsounds;                //Звуковые эффекты

        /// <summary>
        /// Read once at the start of each Update. The settings screen gets the same collection
        /// through gamesettings.Update, so both handle the same touches in a frame.
        /// </summary>
        public static TouchCollection touchState;
        //Анимация загрузки
        public static bool showloading = false;
        /// <summary>
        /// The spinner angle in degrees. It rises by 1 per Update while showloading is true and
        /// wraps from 360 to 0.
        /// </summary>
        public static int loadingangle = 0;
        public static Texture2D loadingtexture;
        public static Vector2 loadingposition;
        public static Texture2D loadingspin;

        //Враг #1
        Enemy enemy1;
        /// <summary>
        /// Six fixed enemy positions. Draw picks one with randspawn, so randspawn has to stay in
        /// the range 0 to 5.
        /// </summary>
        public Vector2[] spawnpoints;
        public static int randspawn = 0;
        /// <summary>
        /// The value passed to Enemy.WaitTime and Box.WaitTime. Enemy kills and bonus pickups both
        /// overwrite this one field.
        /// </summary>
        public static int randtimespawn = 2;

        //Перекоти поле
        Texture2D perekotipole;
        /// <summary>
        /// The tumbleweed moves left by 0.5 per Update from x = 800 and jumps back to 800 after
        /// passing 0. That makes about 1600 updates per crossing, while perekotiangle turns it 10
        /// degrees per update.
        /// </summary>
        public Vector2 perekotiposition;
        public int perekotiangle = 0;

        //Витряк
        Texture2D vitryak;
        public Vector2 vitryakposition;
        Texture2D vitryakshadow;
        public Vector2 vitryakshadowposition;
        public int vitryakangle = 0;

        Box box;
        /// <summary>
        /// Five fixed box positions, selected by randspawn2 when the box is drawn.
        /// </summary>
        public Vector2[] spawnpoints2;
        public static int randspawn2 = 0;
        public static int randtimespawn2 = 3;

        public Survival survival;
        public Story story;

        public Texture2D hightscoretex;

        //Рекорды
        public int hightscore = 0;
        /// <summary>
        /// The stored records per mode, loaded from _settings in _loadsettings. They are written
        /// back when a game ends with score equal to hightscore.
        /// </summary>
        public static int hightscorestandard = 0;
        public static int hightscoresurvival = 0;
        public static int hightscorestory = 0;
        public bool inthehightscores;
        public HightscoreTable hightscoretable;
        public Hostage hostage;

        //Сердечки
        Hearth hearth;

        //Барабан
        Revolver baraban;

        //Тексты
        public static Texture2D paneltexture;
        /// <summary>
        /// The top-left corner of the win/lose panel in base coordinates. DrawGame places its two
        /// text lines near (295, 210) and (185, 250), inside this panel.
        /// </summary>
        public static Vector2 panelposition;
        public static bool showthepanel = false;

        //Звуки
        public static SoundEffectInstance laughsound;


        /// <summary>
        /// Sets up the full-screen landscape device and fills every on-screen string in the
        /// language chosen from the Java default locale.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Multisampling is only requested here; the device may not provide it.
            graphics.IsFullScreen = true;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
            graphics.PreferMultiSampling = true;

            //Проверка на локаль Русская(ru,be,ua,uk,kz,kk,sr) или нет (en, etc...)
            string checklocale = Java.Util.Locale.Default.ToString();
            // Keeps the first two characters of the locale text, so "ru_RU" becomes "ru" and
            // "en_US" becomes "en".
            checklocale = checklocale.Substring(0, 2);
            // Any of these seven prefixes selects Russian strings and the "ru" asset folder. Every
            // other locale falls back to English and "en".
            if (checklocale.Equals("ru") || checklocale.Equals("be") || checklocale.Equals("ua") || checklocale.Equals("sr") || checklocale.Equals("kz")
                || checklocale.Equals("uk") || checklocale.Equals("kk"))
            {
                Language = "ru";
                //Tексты на экране
                strScore = "Счет: ";
                strDied1 = "ВЫ ПОГИБЛИ!";
                strDied2 = "(нажмите, чтобы вернутся в меню)";
                strRecord = "Рекорд: ";
                strLifes = "Жизни: ";
                strBullets = "Пуль осталось: ";
                strTime = "Времени осталось: ";
                strWin = "ВЫ ПОБЕДИЛИ!";
                strWinSurvival = "ВЫ ВЫЖИЛИ!";
                strWinStory = "ИГРА ПРОЙДЕНА!";
                strEnemies = "Врагов осталось: ";
                strLose = "ВЫ ПРОИГРАЛИ!";
                strHostLose = "Вы убили мирного жителя!";
                strmission1 = "Уничтожь все ящики!";
                strfailmission = "Враги доставили товар.";
                strmission2 = "Победи шерифа в дуэле.";
                strfailmission2 = "Вы выстрелили до начала дуэли.";
            }
            else
            {
                Language = "en";
                //Tексты на экране
                strScore = "Score: ";
                strDied1 = "YOU DIED!";
                strDied2 = "(tap to return in menu)";
                strRecord = "Hight score: ";
                strLifes = "Lifes: ";
                strBullets = "Bullets: ";
                strTime = "Time left: ";
                strWin = "YOU WIN!";
                strWinSurvival = "YOU SURVIVED!";
                strWinStory = "GAME COMPLETE!";
                strEnemies = "Enemies left: ";
                strLose = "YOU LOSE!";
                strHostLose = "You killed a peaceful citizen!";
                strmission1 = "Destroy all the boxes!";
                strfailmission = "The enemies delivered the goods.";
                strmission2 = "Win the sheriff in a duel.";
                strfailmission2 = "You shot before the duel began.";
            }
        }
        /// <summary>
        /// base.Initialize calls LoadContent in MonoGame, so content is loaded before the next two
        /// lines run.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Fixing the touch panel to 800x480 makes touch positions arrive in the same base
            // coordinates as the hard-coded button rectangles in Update, whatever the screen
            // resolution is.
            TouchPanel.DisplayHeight = 480;
            TouchPanel.DisplayWidth = 800;
        }
        /// <summary>
        /// Loads every texture, font and sound this class uses, builds the spawn tables and the
        /// scale matrix, then restores the saved settings. The helper objects are created here as
        /// well, so Update and Draw must not run before this method.
        /// </summary>
        protected override void LoadContent()
        {

            

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Integer back-buffer sizes divided by float base sizes give float factors. For
            // example, 1280 / 800 = 1.6 and 720 / 480 = 1.5.
            float horScaling = GraphicsDevice.PresentationParameters.BackBufferWidth / baseScreenSize.X;
            float verScaling = GraphicsDevice.PresentationParameters.BackBufferHeight / baseScreenSize.Y;
            Vector3 screenScalingFactor = new Vector3(horScaling, verScaling, 1);
            globalTransformation = Matrix.CreateScale(screenScalingFactor);


            // Builds the path from the language code, for example "en/en_Splash". The same pattern
            // is used for the other localized screens below.
            splashscreen = Content.Load<Texture2D>(Language + "/"+Language+"_Splash");

            //Загрузка экранов меню
            menuTex = Content.Load<Texture2D>(Language + "/" + Language+"_Menu");
            settingsTex = Content.Load<Texture2D>(Language + "/" + Language + "_Settings");
            gamemodeTex = Content.Load<Texture2D>(Language + "/" + Language + "_GameMode");
            hightscoretex = Content.Load<Texture2D>(Language + "/" + Language + "_Hightscores");

            //Экран загрузки
            loadingtexture = Content.Load<Texture2D>(Language + "/" + Language + "_LoadBlock");
            loadingspin = Content.Load<Texture2D>("LoadingSpin");
            // The loading block is drawn at this point, and DrawLoading puts the spinner 100
            // pixels right of it and 18 pixels down.
            loadingposition = new Vector2(300, 180f);

            //Панелька с текстом
            paneltexture = Content.Load<Texture2D>("ThePanel");
            panelposition = new Vector2(140, 200f);

            //Текстура 
            ramka = Content.Load<Texture2D>("Ramka");
            level = Content.Load<Texture2D>("Level");



            enemy1 = new Enemy(Content, "EnemyAnim", 8);            //Загрузка анимаций последним, чтобы она отрисовалась последней
            // Box gets 4 frames from "BoxDestr". The Box statics used in Update, such as
            // destinationRectangle2 to destinationRectangle5 and the *alive flags, come from this
            // class.
            box = new Box(Content, "BoxDestr", 4);


            font = Content.Load<SpriteFont>("font");
            font2 = Content.Load<SpriteFont>("font2");              

            //Перекоти поле
            perekotipole = Content.Load<Texture2D>("Perekotipole");
            perekotiposition = new Vector2(800, 390);

            //Витряк
            vitryak = Content.Load<Texture2D>("Vitryak");
            vitryakposition = new Vector2(225, 160);
            //Тень
            vitryakshadow = Content.Load<Texture2D>("VitryakShadow");
            vitryakshadowposition = new Vector2(145, 330);




            // The enemy spawn table is indexed by randspawn in DrawGame.
            spawnpoints = new Vector2[]
            {
                new Vector2() { X = 55 , Y = 90 },
                new Vector2() { X = 90 , Y = 260 },
                new Vector2() { X = 280 , Y = 230 },
                new Vector2() { X = 700 , Y = 270 },
                new Vector2() { X = 450 , Y = 130 },
                new Vector2() { X = 570 , Y = 350 }
            };


            Random rnd1 = new Random();
            // Random.Next(0, 6) returns 0 to 5, one index for each of the six spawn points above.
            randspawn = rnd1.Next(0, 6);

            spawnpoints2 = new Vector2[]
            {
                new Vector2() { X = 5 , Y = 110 },
                new Vector2() { X = 620 , Y = 300 },
                new Vector2() { X = 480 , Y = 320 },
                new Vector2() { X = 400 , Y = 250 },
                new Vector2() { X = 20 , Y = 390}
            };


            // The index is 0..4, which matches the five entries in spawnpoints2.
            randspawn2 = rnd1.Next(0, 5);

            hearth = new Hearth(Content, "Hearth", 1);
            // The Revolver gets 6 frames. Its static destinationRectangle is the reload button
            // tested first in Update.
            baraban = new Revolver(Content, "Revolver", 6);

            // CreateInstance gives handles whose State can be read and whose Volume can be set.
            // LoadGameSettings and DrawMenu rely on this.
            diedsound = Content.Load<SoundEffect>("DiedSound").CreateInstance();
            injuredsound = Content.Load<SoundEffect>("Injured").CreateInstance();
            windsounds = Content.Load<SoundEffect>("WindSounds").CreateInstance();
            // The wind loops until DrawMenu stops it, and DrawGame starts it again whenever it is
            // not playing.
            windsounds.IsLooped = true;
            laughsound = Content.Load<SoundEffect>("Laugh").CreateInstance();

            deathscreenTex = Content.Load<Texture2D>("BloodScreen");
            AlphaBloodTime = 0f;

            // The settings store has to be open before _loadsettings reads from it.
            _settings = Settings.GetSettings(); //Вход в базу данных
            // This runs before new GameSettings, so the static GameSettings fields already hold
            // the stored values when that object is created.
            _loadsettings();                    //Загрузить настройки

            gamesettings = new GameSettings(Content);
            hightscoretable = new HightscoreTable(Content);
            
        }

        /// <summary>
        /// Copies the persisted player name, three records, music and sound levels and HUD color
        /// into the runtime static fields. The settings-screen back button and the record saves in
        /// Update write them back to _settings.
        /// </summary>
        private void _loadsettings()
        { 
            GameSettings.playername = _settings.PlayerName;
            hightscorestandard = _settings.HightscoreStandard;
            hightscoresurvival = _settings.HightscoreSurvival;
            hightscorestory = _settings.HightscoreStory;
            GameSettings.music = _settings.BackgroundSound;
            GameSettings.sound = _settings.Sound;
            GameSettings.color = _settings.HUDColor;
        }

        
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Handles touches first and then the per-frame animations, so a tap changes flags that the
        /// later steps see in the same frame. The order of the blocks inside the touch loop
        /// matters, because each block can change the flags the next one tests.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            //Анимация загрузки
            if (Game1.showloading)
            {
                // The spinner wraps after reaching 360, so one turn takes 361 updates.
                if (Game1.loadingangle < 360)
                {
                    Game1.loadingangle++;
                }
                else
                {
                    Game1.loadingangle = 0;
                }
            }
            if(showdeathscreen){
                // At 0.02 per step the fade-in takes about 50 updates. Once it reaches 1, control
                // moves to the fade-out branch below.
                if (AlphaBloodTime < 1f)
                {
                    AlphaBloodTime += 0.02f;
                }
                else 
                {
                    hidedeathscreen = true;
                    showdeathscreen = false;
                }
            }
            else if (hidedeathscreen)
            {
                // The fade-out lowers the alpha by the same 0.02 steps. When the value is no
                // longer above 0, hidedeathscreen is cleared and the overlay stops drawing.
                if (AlphaBloodTime > 0f)
                {
                    AlphaBloodTime -= 0.02f;
                }
                else 
                {
                    hidedeathscreen= false;
                }
            }
            touchState = TouchPanel.GetState();

            // Each touch in the collection is handled on its own, so two fingers landing in the
            // same frame run the whole chain twice.
            foreach (TouchLocation touch in touchState)
            {
                // Only the Pressed state, the first frame of contact, counts. Held or moving
                // touches are ignored, so holding a finger does not fire repeatedly.
                if (touch.State == TouchLocationState.Pressed)
                {
                    Vector2 touchPos = touch.Position;
                    // After a loss by hostage, boss or story failure, any next tap sets died. The
                    // died block further down then saves and restarts during the same pass.
                    if (killhostage)
                    {
                        died = true;
                    }
                    if (killboss)
                    {
                        died = true;
                    }

                    if(chosenmode == "story" && Story.lose){
                        died = true;
                    }
                    
                    // The story win is settled on the next tap. If score equals hightscore (the
                    // run matched or passed the stored record, since hightscore follows score each
                    // frame), the new record is saved.
                    if (chosenmode == "story" && Story.win){
                        if (score == hightscore)
                        {
                            hightscorestory = score;
                            _settings.HightscoreStory = score;
                            _settings.Save();
                        }

                        // After Restart the later checks in this same pass see the menu state. A
                        // tap that lands on a main-menu button can therefore also press it.
                        Restart();
                    }

                    // Gameplay input is handled only outside the menu and while the player is
                    // alive.
                    if (!inthemenu && !died) 
                    {
                        //Перезарядка
                        if (Revolver.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)))
                        {
                            // With an empty reserve the tap does nothing, not even the reload
                            // sound.
                            if (Revolver.reservebullets > 0)
                            {
                                Revolver.reload.Play();
                                // needed is how many rounds the cylinder lacks. With bullet 2 and
                                // a reserve of 10, needed is 3 and the reserve drops to 7. With a
                                // reserve of 1, bullet becomes 3 and the reserve becomes 0.
                                int needed = 5 - bullet;
                                if (Revolver.reservebullets >= needed)
                                {
                                    Revolver.reservebullets -= needed;
                                    bullet = 5;
                                }
                                else if (Revolver.reservebullets < needed)
                                {
                                    bullet += Revolver.reservebullets;
                                    Revolver.reservebullets = 0;
                                }
                            }

                        }
                        //Прием бонусов
                        else if (Box.destinationRectangle2.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Box.ammoalive)
                        {
                            Revolver.reservebullets += Box.ammobullets;

                            Box.ammoalive = false;
                            randtimespawn = new Random().Next(3, 6);
                            Box.trigger2 = false;
                            Box.delay2 = 0;
                            //времени ожидания для спавна еще одного прищика
                            Box.WaitTime(randtimespawn);
                        }
                        else if (Box.destinationRectangle3.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Box.lifealive)
                        {
                            // A life bonus adds Box.lifeget to lifes, which the hearts show in the
                            // HUD.
                            lifes += Box.lifeget;

                            Box.lifealive = false;
                            randtimespawn = new Random().Next(3, 6);
                            Box.trigger2 = false;
                            Box.delay2 = 0;
                            //времени ожидания для спавна еще одного прищика
                            Box.WaitTime(randtimespawn);
                        }
                        else if (Box.destinationRectangle4.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Box.bananalive)
                        {
                            score += Box.bananscore;

                            Box.bananalive = false;
                            randtimespawn = new Random().Next(3, 6);
                            Box.trigger2 = false;
                            Box.delay2 = 0;
                            //времени ожидания для спавна еще одного прищика
                            Box.WaitTime(randtimespawn);
                        }
                        else if (Box.destinationRectangle5.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Box.smallammoalive)
                        {
                            Revolver.reservebullets += Box.smallammobullets;

                            Box.smallammoalive = false;
                            randtimespawn = new Random().Next(3, 6);
                            Box.trigger2 = false;
                            Box.delay2 = 0;
                            //времени ожидания для спавна еще одного прищика
                            Box.WaitTime(randtimespawn);
                        }
                        //Ваш выстрел
                        else if (bullet > 0 && !Revolver.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)))
                        {
                            Enemy.shotsound.Play();
                            bullet--;

                            //Прием пули
                            if (Enemy.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Enemy.alive)
                            {
                                Enemy.alive = false;
                                score++;

                                //Враг убит в режиме Story, нужно отнять из числа оставшихся врагов число 10 - числу врагов, убитых игроком
                                if (chosenmode == "story")
                                {
                                    Story.enemiesleft--;
                                    // Story.hostagespawn is set only when the counter lands
                                    // exactly on 5 or 12 after the decrement.
                                    if(Story.enemiesleft == 5 || Story.enemiesleft == 12){
                                        Story.hostagespawn = true;
                                    }
                                }

                                //случайным образом появляется враг
                                Random rand = new Random();
                                // Next(1, 4) gives a wait of 1 to 3 before Enemy.WaitTime lets the
                                // enemy spawn again.
                                randtimespawn = rand.Next(1, 4);
                                //времени ожидания для спавна еще одного врага
                                Enemy.WaitTime(randtimespawn);
                            }

                            //Выжить режим
                            if (chosenmode == "survival")
                            {
                                // Every live survival enemy under the touch dies and scores 1.
                                // Overlapping enemies can all fall to one bullet.
                                survival.enemies.ForEach((x) =>
                                {
                                    if (x.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && x.alive)
                                    {
                                        x.alive = false;
                                        score++; 
                                    }
                                });
                            }
                            
                            //Попал по заложнику
                            if (Hostage.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Hostage.alive)
                            {
                                // Before Hostage.firstattack a hit counts like an enemy kill and,
                                // in story mode, also lowers enemiesleft. After firstattack it
                                // sets killhostage, and the next tap ends the game.
                                if (!Hostage.firstattack)
                                {
                                    Hostage.alive = false;
                                    score++;
                                    if (chosenmode == "story")
                                    {
                                        Story.enemiesleft--;
                                    }
                                }
                                //Тронули заложника
                                if (Hostage.firstattack)
                                {
                                    killhostage = true;
                                }
                            }

                            //Попал по бандосу, бандосы - это не враги. их можно убивать, но не нужно. 
                            //Они - внезапность, их можно использовать как укрытие или как оболочку для бонуса.
                            if (Story.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Story.banditalive)
                            {
                                Story.banditalive = false;
                                score++;
                            }

                            //Попали по ящику
                            if (Box.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Box.Boxalive)
                            {
                                Box.BoxdestroyAnim = true;
                                Box.boxdestroysound.Play();
                            }
                            if (chosenmode == "story")
                            {
                                // Every live train box under the touch starts its own destroy
                                // animation, but they all share the single Box.boxdestroysound
                                // instance.
                                foreach (var trainbox in Story.theboxes)
                                {
                                    if (trainbox.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && trainbox.Boxalive)
                                    {
                                        trainbox.BoxdestroyAnim = true;
                                        Box.boxdestroysound.Play();
                                    }
                                }
                            }

                            //Попали по боссу
                            if(Boss.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)) && Boss.alive){
                                Boss.alive = false;
                                //Игрок выстрелил в босса ровно когда началась дула, игрок победил
                                if (Boss.startduel)
                                {
                                    score+=25;
                                    killboss = false;
                                    Story.win = true;
                                }
                                //Игроу выстрелил до начала дуэли, игрок проиграл
                                if (!Boss.startduel)
                                {
                                    killboss = true;
                                }
                            }
                        }
                        else if (bullet == 0 && !Revolver.destinationRectangle.Contains(new Point((int)touchPos.X, (int)touchPos.Y)))
                        {
                            Revolver.misfire.Play();
                        }
                    }
                    if (died)
                    {
                        // A record is saved only for the mode being played. Equality with
                        // hightscore means the run at least tied the stored record, because
                        // hightscore is raised to score every frame.
                        if (score == hightscore)
                        {
                            if (chosenmode == "standard")
                            {
                                hightscorestandard = score;
                                _settings.HightscoreStandard = score;
                                _settings.Save();
                            }
                            else if (chosenmode == "survival")
                            {
                                hightscoresurvival = score;
                                _settings.HightscoreSurvival = score;
                                _settings.Save();
                            }
                            else if (chosenmode == "story")
                            {
                                hightscorestory = score;
                                _settings.HightscoreStory = score;
                                _settings.Save();
                            }
                        }

                        // Survival and standard restart on the same tap that reports the death.
                        if (chosenmode != "story")
                        {
                            Restart();
                        }

                        // In story mode the restart waits until the laugh sound has stopped. Until
                        // then, died stays true and later taps repeat this block.
                        if (chosenmode == "story" && laughsound.State == SoundState.Stopped)
                        {
                            Restart();
                        }
                    }
                    //Стартовое меню
                    if (inthemenu && !inthesettings && !showsplash && !inthegamemode && !inthehightscores)
                    {
                        //Кнопка играть
                        if (touch.Position.X > 300 && touch.Position.X < 520 && touch.Position.Y > 300 && touch.Position.Y < 330)
                        {
                            inthegamemode = true;
                            // The same tap must not pick a mode on the screen it opens.
                            continue;
                        }
                        //Кнопка настройки
                        else if (touch.Position.X > 300 && touch.Position.X < 520 && touch.Position.Y > 345 && touch.Position.Y < 375)
                        {
                            inthesettings = true;
                        }
                        //Кнопка выйти
                        else if (touch.Position.X > 300 && touch.Position.X < 520 && touch.Position.Y > 390 && touch.Position.Y < 420)
                        {
                            // Ends the game, finishes the Android activity and then ends the
                            // process.
                            Exit();
                            ((Activity)Microsoft.Xna.Framework.Game.Activity).Finish();
                            System.Environment.Exit(0);
                        }
                        //Кнопка рекорды
                        else if (touch.Position.X > 555 && touch.Position.X < 785 && touch.Position.Y > 40 && touch.Position.Y < 70)
                        {
                            // The spinner stays visible while showloading is true. The table for
                            // "standard" loads on a new thread so Update keeps running.
                            showloading = true;
                            inthehightscores = true;

                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadTable("standard");
                            });
                            uploadthread.Start();
                        }
                    }
                    // A survival win is settled on the next tap. The record is saved as in the
                    // story case, and then the game restarts.
                    if (chosenmode == "survival" && Survival.win)
                    {
                        if (score == hightscore)
                        {
                            hightscoresurvival = score;
                            _settings.HightscoreSurvival = score;
                            _settings.Save();
                        }
                        Restart();
                    }
                    //Меню настроек
                    if (inthemenu && inthesettings && !showsplash && !inthegamemode)
                    {
                        // The back button is ignored while the on-screen keyboard is open. It
                        // writes HUD color, music and sound back to _settings and saves them.
                        if (touch.Position.X > 300 && touch.Position.X < 520 && touch.Position.Y > 410 && touch.Position.Y < 440 && !GameKeyboard.showthekeyboard)
                        {
                            inthesettings = false;
                            _settings.HUDColor = GameSettings.color;
                            _settings.BackgroundSound = GameSettings.music;
                            _settings.Sound = GameSettings.sound;
                            _settings.Save();
                        }
                        else if (touch.Position.X > 290 && touch.Position.X < 525 && touch.Position.Y > 216 && touch.Position.Y < 250)
                        {
                            GameKeyboard.showthekeyboard = true;
                            TextBox.isEdit = true;
                        }
                        // This test has no else link to the buttons above, so it runs on every
                        // pressed touch while settings are open.
                        if(checkname){
                            showloading = true;
                            checkname = false;
                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadUsers(TextBox.nameedit);
                            });
                            uploadthread.Start();
                        }
                    }
                    //Окно рекордов
                    if (inthemenu && inthehightscores && !showsplash && !inthegamemode)
                    {
                        //Выйти
                        if (touch.Position.X > 190 && touch.Position.X < 350 && touch.Position.Y > 395 && touch.Position.Y < 425)
                        {
                            // Leaving the table clears the three status texts to a single space.
                            hightscoretable.DataBaseInfo = " ";
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            inthehightscores = false;
                        }
                        //STANDARD
                        else if (touch.Position.X > 170 && touch.Position.X < 325 && touch.Position.Y > 115 && touch.Position.Y < 145)
                        {
                            // Each tab clears the same three texts, shows the spinner and loads
                            // its table on a new thread. The refresh button reloads
                            // HightscoreTable.ChosenTable instead of a fixed name.
                            showloading = true;
                            hightscoretable.DataBaseInfo = " ";
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadTable("standard");
                            });
                            uploadthread.Start();
                        }
                        //SURVIVAL
                        else if (touch.Position.X > 335 && touch.Position.X < 505 && touch.Position.Y > 115 && touch.Position.Y < 145)
                        {
                            showloading = true;
                            hightscoretable.DataBaseInfo = " ";
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadTable("survival");
                            });
                            uploadthread.Start();
                        }
                        //STORY
                        else if (touch.Position.X > 520 && touch.Position.X < 650 && touch.Position.Y > 115 && touch.Position.Y < 145)
                        {
                            showloading = true;
                            hightscoretable.DataBaseInfo = " ";
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadTable("story");
                            });
                            uploadthread.Start();
                        }
                        //Обновить
                        else if (touch.Position.X > 462 && touch.Position.X < 652 && touch.Position.Y > 395 && touch.Position.Y < 425)
                        {
                            showloading = true;
                            hightscoretable.DataBaseInfo = " ";
                            HightscoreTable.DataBaseMsg2 = " ";
                            HightscoreTable.DataBaseMsg3 = " ";
                            Thread uploadthread = new Thread(() =>
                            {
                                hightscoretable.LoadHightscoreTable(HightscoreTable.ChosenTable);
                            });
                            uploadthread.Start();
                        }
                    }
                    //Выбор режима игры
                    if (inthemenu && !inthesettings && !showsplash && inthegamemode && !inthehightscores)
                    {
                        // The three mode cards sit side by side at y 145 to 370. A tap only
                        // records the choice; starting needs the separate start button below.
                        if (touch.Position.X > 160 && touch.Position.X < 320 && touch.Position.Y > 145 && touch.Position.Y < 370)
                        {
                            chosenmode = "standard";
                        }
                        else if (touch.Position.X > 335 && touch.Position.X < 490 && touch.Position.Y > 145 && touch.Position.Y < 370)
                        {
                            chosenmode = "survival";
                        }
                        else if (touch.Position.X > 505 && touch.Position.X < 660 && touch.Position.Y > 145 && touch.Position.Y < 370)
                        {
                            chosenmode = "story";
                        }
                        else if (touch.Position.X > 190 && touch.Position.X < 350 && touch.Position.Y > 400 && touch.Position.Y < 430)
                        {
                            // The back button clears the choice and returns to the main menu.
                            chosenmode = "";
                            inthegamemode = false;
                        }

                        //Если нажато нажать играть стар
                        if (touch.Position.X > 470 && touch.Position.X < 630 && touch.Position.Y > 400 && touch.Position.Y < 430 && chosenmode != "")
                        {
                            inthegamemode = false;
                            // Volumes and HUD color are applied from GameSettings at each start,
                            // so changes made in settings take effect at the next game.
                            LoadGameSettings();
                            inthemenu = false;
                            //если выбрали игру standard
                            if (chosenmode == "standard")
                            {
                                hightscore = hightscorestandard;
                            }
                            //если выбрали игру Выжить
                            else if (chosenmode == "survival")
                            {
                                // Survival and Story are built fresh at each start, and their
                                // playthismode flags let Draw paint them.
                                survival = new Survival(Content);
                                hightscore = hightscoresurvival;
                                Survival.playthismode = true;
                            }
                            //если выбрали игру story
                            else if (chosenmode == "story")
                            {
                                story = new Story(Content);
                                hightscore = hightscorestory;
                                Story.playthismode = true;
                            }
                        }
                    }

                    //Начальный экран 
                    if (showsplash)
                    {
                        // This comes after every menu block, and those blocks need !showsplash, so
                        // the tap that closes the splash does not also press a menu button.
                        showsplash = false;
                    }
                }
            }

            if (!inthemenu)
            {
                hearth.Update(gameTime);
                baraban.Update(gameTime);
                // Outside story mode the enemy and box always update. In story mode they stop once
                // Story.enemiesleft reaches 0.
                if(chosenmode != "story"){
                    enemy1.Update(gameTime);
                    box.Update(gameTime);
                }
                if(chosenmode == "story" && Story.enemiesleft > 0){
                    enemy1.Update(gameTime);
                    box.Update(gameTime);
                }
            }

            // hightscore follows score upward, so the HUD record grows during a record run and the
            // equality tests above can detect it.
            if (score > hightscore)
            {
                hightscore = score;
            }

            //Перекоти поле
            if (perekotiposition.X > 0)
            {
                perekotiposition.X -= 0.5f;
                if (perekotiangle < 360)
                {
                    perekotiangle += 10;
                }
                else
                {
                    perekotiangle = 0;
                }

            }
            else
            {
                perekotiposition.X = 800;
            }
            //Витряк
            if (vitryakangle < 360)
            {
                // The windmill turns 5 degrees per update and wraps back to 0 after 360.
                vitryakangle += 5;
            }
            else
            {
                vitryakangle = 0;
            }

            if (inthemenu && inthesettings)
            {
                gamesettings.Update(gameTime, touchState);
            }

            if (inthemenu && inthehightscores)
            {
                hightscoretable.Update(gameTime);
            }


            if (showsplash)
            {
                // timewait drops by 0.1 per update. After WaitSplashTime(3), the splash hides
                // about 30 updates later, and splashtrigger makes that happen only once per call.
                if (timewait > 0)
                {
                    timewait -= 0.1f;
                }
                if (timewait <= 0 && splashtrigger)
                {
                    showsplash = false;
                    splashtrigger = false;
                }
            }

            // The mode objects keep updating outside the menu screens. Restart sets chosenmode to
            // "", which stops these calls.
            if (chosenmode == "survival" && !inthegamemode)
            {
                survival.Update(gameTime);
            }
            if (chosenmode == "story" && !inthegamemode)
            {
                story.Update(gameTime);
            }
            base.Update(gameTime);
        }
      
        /// <summary>
        /// Later draws land on top of earlier ones, so the order is: menu screens, game field, mode
        /// layer, blood overlay, HUD and finally the loading spinner.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (showsplash)
            {
                DrawSplash();
            }
            else if (!showsplash)
            {
                //Стартотовое меню
                if (inthemenu && !inthesettings && !inthegamemode && !inthehightscores)
                {
                    DrawMenu();
                }

                //При нажати кнопки Настройки
                if (inthemenu && inthesettings)
                {
                    DrawSettings();
                }
                //При нажати кнопки Лучшие результаты
                if (inthemenu && inthehightscores)
                {
                    DrawGameTable();
                }
                //При нажати кнопки Играть
                if (inthemenu && inthegamemode)
                {
                    DrawGameMode();
                }

                if (!inthemenu)
                {
                    DrawGame();
                }

                // Survival and story content is drawn after DrawGame, so it lies over the shared
                // field. playthismode is cleared in Restart, so a stale mode object is not
                // painted.
                if (chosenmode == "survival" && !inthegamemode && Survival.playthismode)
                {
                    spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);
                    survival.Draw(spriteBatch);
                    //Кровь
                    if (Game1.showdeathscreen || Game1.hidedeathscreen){
                        // The overlay uses AlphaBloodTime as a multiplier, so it fades in and out
                        // with the Update steps above.
                        spriteBatch.Draw(Game1.deathscreenTex, new Vector2(0, 0), Color.White * AlphaBloodTime);
                    }
                    spriteBatch.End();
                }

                if (chosenmode == "story" && !inthegamemode && Story.playthismode)
                {
                    spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);
                    story.Draw(spriteBatch);
                    //Кровь
                    if (Game1.showdeathscreen || Game1.hidedeathscreen){
                        spriteBatch.Draw(Game1.deathscreenTex, new Vector2(0, 0), Color.White * AlphaBloodTime);
                    }
                    spriteBatch.End();
                }

                // При смерти игрока
                if (Game1.showdeathscreen || Game1.hidedeathscreen)
                {
                    spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);

                    spriteBatch.Draw(Game1.deathscreenTex, new Vector2(0, 0), Color.White * AlphaBloodTime);

                    spriteBatch.End();
                }
                //Когда НЕ в меню
                if (!inthemenu)
                {
                    // The HUD is drawn after the game layers so the score, record and bullet text
                    // stay visible above them.
                    DrawHud();
                }

                //Для всех экранов
                DrawLoading();           
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the loading block and a spinner rotated about its own center by loadingangle. It
        /// comes last in Draw so it covers every screen.
        /// </summary>
        private void DrawLoading()
        {
            if (showloading)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                                globalTransformation);

                spriteBatch.Draw(Game1.loadingtexture, Game1.loadingposition, Color.White);
                // Using the texture center as the origin makes the spinner turn in place instead
                // of swinging around its corner.
                Vector2 origin = new Vector2(
                    Game1.loadingspin.Width / 2, Game1.loadingspin.Height / 2);

                spriteBatch.Draw(
                    Game1.loadingspin,
                    new Vector2(Game1.loadingposition.X + 100, Game1.loadingposition.Y + 18),
                    null, Color.White,
                    MathHelper.ToRadians(Game1.loadingangle), origin, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.End();
            }
        }
        //Начальный экран при заходе в игру (Логотип игры)
        private void DrawSplash()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                             globalTransformation);

            spriteBatch.Draw(splashscreen, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

        /// <summary>
        /// Arms the splash countdown: Update counts timewait down by 0.1 per frame and hides the
        /// splash when it reaches 0.
        /// </summary>
        public static void WaitSplashTime(float amountoftime)
        {
            timewait = amountoftime;
            splashtrigger = true;
        }

        //Меню игры
        private void DrawMenu()
        {
            // DrawMenu also stops the wind and laugh sounds, so returning to the menu silences
            // sounds left over from the game.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);

            spriteBatch.Draw(menuTex, Vector2.Zero, Color.White);

      
            if (Game1.windsounds.State == SoundState.Playing)
            {
                Game1.windsounds.Stop();
            }

            if (Game1.laughsound.State == SoundState.Playing)
            {
                Game1.laughsound.Stop(); 
            }
          
            spriteBatch.End();
        }
        //При нажатии кнопки настройей
        private void DrawSettings()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);

            spriteBatch.Draw(settingsTex, Vector2.Zero, Color.White);
            gamesettings.Draw(spriteBatch);

            spriteBatch.End();
        }
        //При нажатии лучшие результаты
        private void DrawGameTable()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);
            spriteBatch.Draw(hightscoretex, Vector2.Zero, Color.White);
            hightscoretable.Draw(spriteBatch);
            spriteBatch.End();
        }
        //При нажатии кнопки играть
        private void DrawGameMode()
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                            globalTransformation);

            spriteBatch.Draw(gamemodeTex, Vector2.Zero, Color.White);
            
            // The frame marks the chosen card at x 160, 335 or 505, matching the left edges of the
            // tap ranges in Update.
            if (chosenmode == "standard")
            {
                level = Content.Load<Texture2D>("Level");

                spriteBatch.Draw(ramka, new Vector2(160, 150), Color.White);
            }
            else if (chosenmode == "survival")
            {
                spriteBatch.Draw(ramka, new Vector2(335, 150), Color.White);
            }
            else if (chosenmode == "story")
            {
                spriteBatch.Draw(ramka, new Vector2(505, 150), Color.White);
            }
           
            spriteBatch.End();
        }
        //При игре в любом из режимов отображается текст сверху
        private void DrawHud()
        {
            // The HUD uses colorHUD, which LoadGameSettings sets when a game starts.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                                             globalTransformation);

            spriteBatch.DrawString(font, strScore + score.ToString(), new Vector2(10, 20), colorHUD);
            spriteBatch.DrawString(font, strRecord + hightscore.ToString(), new Vector2(10, 50), colorHUD);
            spriteBatch.DrawString(font, strLifes, new Vector2(50, 425), colorHUD);

            hearth.Draw(spriteBatch);

            // The shown count is reserve plus cylinder. For example, 7 in reserve and 3 loaded
            // shows 10.
            spriteBatch.DrawString(font, strBullets + (Revolver.reservebullets + bullet).ToString(), new Vector2(450, 425), colorHUD);
           
            baraban.Draw(spriteBatch);


            spriteBatch.End();
        }
        //При игре в режиме Standard
        private void DrawGame()
        {
            // Draws the shared play field for every mode. In story mode the windmill is left out,
            // and the enemy and box stop drawing once no enemies are left.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null,
                                                             globalTransformation);

            //Игровое поле
            spriteBatch.Draw(level, Vector2.Zero, Color.White);

            //Перекоти поле
            spriteBatch.Draw(perekotipole, perekotiposition, null, Color.White, MathHelper.ToRadians(perekotiangle),
                new Vector2(34, 34), 1, SpriteEffects.None, 0);

            //Витряк
            if (chosenmode != "story")
            {
                // Both windmill textures turn about their own centers by the same angle, so the
                // shadow turns with the sails.
                Vector2 origin = new Vector2(vitryak.Width / 2, vitryak.Height / 2);

                spriteBatch.Draw(vitryak, vitryakposition, null, Color.White, MathHelper.ToRadians(vitryakangle),
                    origin, 1, SpriteEffects.None, 0);

                Vector2 origin2 = new Vector2(vitryakshadow.Width / 2, vitryakshadow.Height / 2);

                spriteBatch.Draw(vitryakshadow, vitryakshadowposition, null, Color.White, MathHelper.ToRadians(vitryakangle),
                    origin2, 1, SpriteEffects.None, 0);
            }

            //Ящик
            if (chosenmode != "story")
            {
                box.Draw(spriteBatch, spawnpoints2[randspawn2]);
            }
            if (chosenmode == "story" && Story.enemiesleft > 0)
            {
                box.Draw(spriteBatch, spawnpoints2[randspawn2]);
            }

            // The death panel is shown only when the loss did not come from a hostage. The hostage
            // case has its own panel below.
            if (Game1.died && !Game1.killhostage)
            {
                //Панелька выигрыша или проигрыша
                spriteBatch.Draw(paneltexture, panelposition, Color.White);
                //Текст, который покажется после нажатия выстрлом в кнопки После той как "ВЫ умерли"
                spriteBatch.DrawString(font, strDied1, new Vector2(295, 210), Color.Red);
                spriteBatch.DrawString(font, strDied2, new Vector2(185, 250), Color.MonoGameOrange);
            }
            
            //Если игрок попал в заложника (только при режиме стори)
            if(Game1.killhostage){
                //Панелька выигрыша или проигрыша
                spriteBatch.Draw(paneltexture, panelposition, Color.White);
                //Текст, который покажется после нажатия выстрлом в кнопки После той как "ВЫ умерли"
                spriteBatch.DrawString(font, strLose, new Vector2(295, 210), Color.Red);
                spriteBatch.DrawString(font, strHostLose, new Vector2(185, 250), Color.MonoGameOrange);
            }

            //Враг #1                        
            if (chosenmode != "story")            //Игра в режиме стандарт - враг спавнится
            {
                // The enemy is drawn last in this batch, so it appears over the field, the box and
                // the panels.
                enemy1.Draw(spriteBatch, spawnpoints[randspawn]);
            }
            if(chosenmode == "story" && Story.enemiesleft > 0){//Игра в режиме стори - враг спавнится пока не будут побеждены все враги
                enemy1.Draw(spriteBatch, spawnpoints[randspawn]);
            }


            // The wind restarts on any gameplay frame where it is not playing. DrawMenu stops it
            // again.
            if(Game1.windsounds.State != SoundState.Playing){
                Game1.windsounds.Play();
            }

            spriteBatch.End();
        }
        //Перезапуск игры
        public void Restart()
        {
            // The mode-specific resets have to run before chosenmode is cleared below, because
            // they branch on it.
            if (chosenmode == "survival")
            {
                survival = new Survival(Content);
                Survival.playthismode = false;
                // Enemy.millisecondsPerFrame goes back to 300, so a speed-up from the last run
                // does not carry over.
                Enemy.millisecondsPerFrame = 300;
            }
            if (chosenmode == "story")
            {
                if(Story.trainsound.State == SoundState.Playing){
                    Story.trainsound.Stop();
                }
                story = new Story(Content);
                Story.playthismode = false;
                Story.chap1 = false;
                Story.win = false;
                // Story mode starts again with 10 enemies, the same number the enemy counter in
                // Update counts down from.
                Story.enemiesleft = 10;
                Enemy.millisecondsPerFrame = 300;
                killhostage = false;
                // A hostage left from this story must not be hit in the next game.
                Hostage.alive = false;
                killboss = false;
            }

            // Common per-game reset: no mode, no overlay, score 0, one life, 5 loaded and 10 in
            // reserve. The enemy and box then reset their own state, and the menu is shown again.
            chosenmode = "";
            showdeathscreen = false;
            hidedeathscreen = false;
            AlphaBloodTime = 0f;
            randtimespawn = 1;
            score = 0;
            lifes = 1;
            bullet = 5;
            Revolver.reservebullets = 10;
            died = false;
            killhostage = false;
            Enemy.Restart();
            Box.Restart();
            showthepanel = false;
            inthemenu = true;
        }

        //Загрузка настроек игры
        public void LoadGameSettings()
        {
            // The settings store volumes on a 0 to 100 scale, and SoundEffectInstance takes 0 to
            // 1. For example, 75 becomes 0.75.
            windsounds.Volume = GameSettings.music/100f;
            diedsound.Volume = GameSettings.sound/100f;
            injuredsound.Volume = GameSettings.sound/100f;
            Enemy.shotsound.Volume = GameSettings.sound/100f;
            Enemy.shotsound.Volume = GameSettings.sound/100f;
            Revolver.misfire.Volume = GameSettings.sound/100f;
            Revolver.reload.Volume = GameSettings.sound/100f;
            Box.boxdestroysound.Volume = GameSettings.sound/100f;
            laughsound.Volume = GameSettings.sound/100f;
            colorHUD = GameSettings.color;
        }

        /// <summary>
        /// These fields hold the splash countdown armed by WaitSplashTime and read in Update.
        /// </summary>
        public static float timewait = 0f;
        public static bool splashtrigger = false;

    }
}
