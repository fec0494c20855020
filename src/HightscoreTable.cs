/*
 * Fetches online high-score tables from a MySQL server, registers player names and uploads the
 * local best score, and draws the fetched top scores with a button marking the chosen table. Each
 * database method calls Open, which builds a fresh connection and sets the shared status strings,
 * then checks the connection state before querying and closes it afterwards. LoadTable and
 * LoadUsers take the instance lock around the row state that Draw reads, while Draw only tries the
 * lock, so a frame never waits for the network. LoadUsers chains into WriteUser and
 * LoadHightscoreTable into WriteHightscores, and these methods clear Game1.showloading when they
 * finish.
 */
using Microsoft.Xna.Framework;
using MySql.Data.MySqlClient;
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Threading;
namespace Blood_West_Tom_Revenge
{
    public class HightscoreTable
    {
        /// <summary>
        /// Status lines shared by every instance: DataBaseMsg2 carries errors and is drawn in red
        /// by Draw, while DataBaseMsg3 carries the name-registration success text and is not drawn
        /// here. Most methods clear the other lines whenever they set one, because Draw puts the
        /// green and red lines at the same spot.
        /// </summary>
        public static string DataBaseMsg2 = "";
        public static string DataBaseMsg3 = "";

        /// <summary>
        /// Name of the table last passed to LoadTable; while it is empty, Draw shows no switch
        /// button.
        /// </summary>
        public static string ChosenTable = "";

        /// <summary>
        /// Info and success line, drawn in green.
        /// </summary>
        public string DataBaseInfo = "";

        /// <summary>
        /// Replaced by a new connection on every Open call, so each query runs on a connection of
        /// its own.
        /// </summary>
        public MySqlConnection con;

        public Texture2D switchbuttex;
        /// <summary>
        /// Area of the switch button over the chosen table's tab, set by LoadTable for the three
        /// known table names.
        /// </summary>
        public Rectangle switchrect;
        
        /// <summary>
        /// True only after LoadTable has finished reading and ranking; LoadUsers resets it, so Draw
        /// stops showing rows.
        /// </summary>
        public bool tableloaded;

        /// <summary>
        /// Rows of the last read in server order, with id, name and scores holding columns 0 to 2.
        /// After LoadTable, the first rows entries of name2 hold the ranked names and scores2 holds
        /// all scores in descending order.
        /// </summary>
        public List<int> id;
        public List<string> name;
        public List<int> scores;
        public List<string> name2;
        public List<int> scores2;

        /// <summary>
        /// Up to ten highest scores in descending order; Draw pairs entry i with name2[i].
        /// </summary>
        public List<int> maxscores;
        /// <summary>
        /// Number of rows Draw shows after LoadTable; LoadUsers sets it to the number of users
        /// instead.
        /// </summary>
        public int rows;

        /// <summary>
        /// Loads the switch button texture and empties all lists, so Draw has nothing to show
        /// before the first load. Setting RootDirectory changes it on the content manager passed
        /// in.
        /// </summary>
        public HightscoreTable(ContentManager content)
        {
            content.RootDirectory = "Content";
            switchbuttex = content.Load<Texture2D>("SwitchButton");
            DataBaseInfo = "";
            DataBaseMsg2 = "";
            DataBaseMsg3 = "";
            ChosenTable = "";
            rows = 0;
            id = new List<int>();
            name = new List<string>();
            scores = new List<int>();

            name2 = new List<string>();
            scores2 = new List<int>();
            maxscores = new List<int>();
            ChosenTable = "";
        }

        public void Update(GameTime gameTime)
        {
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Both lines are drawn at one spot, green first and red on top, so a non-empty red
            // message overlays the info line.
            spriteBatch.DrawString(Game1.font2, DataBaseInfo ?? "", new Vector2(360, 380), Color.Green);
            spriteBatch.DrawString(Game1.font2, DataBaseMsg2 ?? "", new Vector2(360, 380), Color.Red);
            // A load on its worker thread holds the table; its rows are drawn once it is done.
            if (Monitor.TryEnter(this))
            {
                if (rows > 0 && tableloaded == true)
                    for (int i = 0; i < rows; i++)
                    {
                        // Rank, name and score columns sit at x 210, 335 and 500, each row 20
                        // pixels lower than the last; the third row (i = 2) is drawn at y 230.
                        spriteBatch.DrawString(Game1.font2, (i + 1).ToString(), new Vector2(210, 190 + 20 * i), Color.White);
                        spriteBatch.DrawString(Game1.font2, name2[i], new Vector2(335, 190 + 20 * i), Color.White);
                        spriteBatch.DrawString(Game1.font2, maxscores[i].ToString(), new Vector2(500, 190 + 20 * i), Color.White);
                    }
                Monitor.Exit(this);
            }
            // The button only appears once LoadTable has chosen a table.
            if (ChosenTable != "")
                spriteBatch.Draw(switchbuttex, switchrect, Color.White);
        }

        public void Open()
        {
            // The connection string comes from the HIGHSCORES_DB environment variable, with a
            // built-in one used when the variable is unset.
            con = new MySqlConnection(Environment.GetEnvironmentVariable("HIGHSCORES_DB") ?? "Server=203.0.113.10;Database=DB_NAME;User Id=DB_USER;Password=DB_PASSWORD;charset=utf8");

            try
            {
                // A new connection starts closed, so this check passes on each call. Status lines
                // change only for the languages "ru" and "en"; for any other language they keep
                // their earlier text.
                if (con.State == System.Data.ConnectionState.Closed)
                {
                    con.Open();
                    if (Game1.Language == "ru")
                    {
                        DataBaseMsg2 = "";
                        DataBaseMsg3 = "";
                        DataBaseInfo = "Таблица загружена.";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseMsg2 = "";
                        DataBaseMsg3 = "";
                        DataBaseInfo = "The table is loaded.";
                    }
                }
            }
            catch (MySqlException)
            {

                // A failed open leaves con closed, and each caller checks con.State before
                // querying, so the message set here is the one the player is left with.
                if (Game1.Language == "ru")
                {
                    DataBaseInfo = "";
                    DataBaseMsg3 = "";
                    DataBaseMsg2 = "Нету соединения с сервером!";
                }
                else if (Game1.Language == "en")
                {
                    DataBaseInfo = "";
                    DataBaseMsg3 = "";
                    DataBaseMsg2 = "No connection with server!";
                }
                Game1.showloading = false;
            }
        }

        public void Close()
        {
            // Closing only an open connection lets this run after a failed Open or an earlier
            // close without effect.
            if (con.State == System.Data.ConnectionState.Open)
            {
                con.Close();
            }
        }

        public void LoadTable(string tablename)
        {
            // One load at a time, and none while Draw reads the lists.
            Monitor.Enter(this);
            // Cleared first so that, should the read fail, Draw shows nothing rather than a
            // half-filled table.
            tableloaded = false;
            int y = 0;
            id = new List<int>();
            name = new List<string>();
            scores = new List<int>();
            name2 = new List<string>();
            scores2 = new List<int>();

            maxscores = new List<int>();

            Open();
            // Set before the query, so the switch button moves to this table even when the server
            // cannot be reached.
            ChosenTable = tablename;

            if (con.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    // The table name is wrapped in backquotes with each inner backquote doubled,
                    // so the whole name stays a single quoted identifier.
                    MySqlCommand comm = new MySqlCommand("SELECT * FROM `" + tablename.Replace("`", "``") + "`", con);

                    MySqlDataReader read = comm.ExecuteReader();

                    while (read.Read())
                    {
                        // Columns are read by position: 0 id, 1 player name, 2 score. Name and
                        // score each go into two lists; the second copies are reordered below
                        // while the first keep server order.
                        id.Add(Convert.ToInt32(read[0]));

                        name.Add(Convert.ToString(read[1]));

                        name2.Add(Convert.ToString(read[1]));

                        scores.Add(Convert.ToInt32(read[2]));

                        scores2.Add(Convert.ToInt32(read[2]));

                        y += 1;
                    }

                    int checksorting;

                    // Bubble sort of scores2 into descending order: each pass swaps neighbours
                    // that are in ascending order, and the loop ends after a pass with no swap.
                    // For scores 3, 7, 5 the first pass gives 7, 3, 5 and then 7, 5, 3, and the
                    // second pass swaps nothing; an empty or one-row list ends after one pass.
                    do
                    {
                        checksorting = 1;

                        for (int i = 0; i < scores2.Count - 1; i++)
                        {
                            if (scores2[i] < scores2[i + 1])
                            {
                                int swap = scores2[i];

                                scores2[i] = scores2[i + 1];

                                scores2[i + 1] = swap;

                                checksorting = 0;
                            }

                        }
                    } while (checksorting != 1);

                    // At most ten scores are kept; Math.Min keeps GetRange within a shorter list,
                    // and an empty table gives no rows.
                    foreach (int item in scores2.GetRange(0, Math.Min(10, scores2.Count)))
                    {
                        maxscores.Add(item);
                    }
                    
                    // Each player takes the first free place with their score, so tied players
                    // keep their own names.
                    bool[] named = new bool[maxscores.Count];
                    // For players A 5, B 9, C 5 read in that order, maxscores is 9, 5, 5: A takes
                    // place 1, B place 0 and C place 2. A player whose score matches no free place
                    // is skipped, and entries of name2 past maxscores.Count keep server-order
                    // names that Draw never reaches.
                    for (int i = 0; i < scores.Count; i++)
                    {
                        for (int k = 0; k < maxscores.Count; k++)
                        {
                            if (scores[i] == maxscores[k] && !named[k])
                            {
                                name2[k] = name[i];
                                named[k] = true;
                                break;
                            }
                        }
                    }

                    // rows and tableloaded are set last and still inside the lock, so Draw never
                    // sees a count larger than the lists it indexes.
                    rows = maxscores.Count;
                    tableloaded = true;
                }
                catch (MySqlException)
                {
                    // A failed query leaves tableloaded false, so Draw shows no rows for this
                    // table; this message goes to the green info line.
                    if (Game1.Language == "ru")
                    {
                        DataBaseMsg2 = "";
                        DataBaseMsg3 = "";
                        DataBaseInfo = "Ошибка при передачи данных!";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseMsg2 = "";
                        DataBaseMsg3 = "";
                        DataBaseInfo = "Error in data sending!";
                    }
                    Game1.showloading = false;
                }
                // The connection is closed whether or not the read succeeded.
                Close();
            }

            // Button areas line up with the three table tabs; any other name keeps the previous
            // area.
            if (ChosenTable == "standard")
            {
                switchrect = new Rectangle(168, 112, 155, switchbuttex.Height);
            }

            if (ChosenTable == "survival")
            {
                switchrect = new Rectangle(327, 112, 187, switchbuttex.Height);
            }

            if (ChosenTable == "story")
            {
                switchrect = new Rectangle(520, 112, 130, switchbuttex.Height);
            }
            // The loading indicator is cleared on a failed connection as well as after a read.
            Game1.showloading = false;
            Monitor.Exit(this);
        }



        /// <summary>
        /// Checks whether a player name is already in the users table and, if it is free, registers
        /// it through WriteUser. Column 0 of each users row is compared with the given name using
        /// ordinary string equality, so the check here is case-sensitive.
        /// </summary>
        public void LoadUsers(string playername)
        {
            bool matches = false;

            int y = 0;
            id = new List<int>();
            name = new List<string>();


            Open();

            if (con.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    MySqlCommand comm = new MySqlCommand("SELECT * FROM `users`", con);

                    MySqlDataReader read = comm.ExecuteReader();

                    // Every row is read even after a match, so y ends as the full user count.
                    while (read.Read())
                    {
                        if (playername == Convert.ToString(read[0]))
                        {
                            matches = true;
                        }
                        y += 1;
                    }

                    // From here rows counts the users, not the shown top list, so that list is not
                    // drawn until a table is loaded again.
                    lock (this)
                    {
                        tableloaded = false;
                        rows = y;
                    }
                }
                catch (MySqlException)
                {
                    if (Game1.Language == "ru")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Ошибка при передачи данных!";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Error in data sending!";
                    }
                    Game1.showloading = false;
                    Close();
                    // The name was not checked, so it is not added.
                    return;
                }

                // A taken name leaves the stored player name unchanged and only shows the red
                // message.
                if (matches)
                {
                    if (Game1.Language == "ru")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Это имя игрока уже существует!";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "This player name is exist!";
                    }
                    Game1.showloading = false;
                    Close();
                }
                else if (!matches)
                {
                    // A single space replaces any earlier red message. The connection is closed
                    // before WriteUser because WriteUser opens a new one through Open.
                    DataBaseMsg2 = " ";
                    Close();
                    WriteUser(playername);
                }
            }
            Game1.showloading = false;
        }

        /// <summary>
        /// Sends the name as a query parameter, so quotes in it need no escaping. Only after the
        /// insert succeeds is the name copied into GameSettings and Game1._settings, saved to disk
        /// and GameKeyboard.SuccessClose called.
        /// </summary>
        public void WriteUser(string playername)
        {
            bool send = false;

            // Open reports a server that can no longer be reached.
            Open();

            // If Open failed, nothing is written and the settings keep the old name.
            if (con.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    MySqlCommand comm = new MySqlCommand("INSERT INTO users(playername) VALUES(@player)", con);
                    comm.Parameters.AddWithValue("@player", playername);

                    comm.ExecuteNonQuery();

                    send = true;
                }
                catch (MySqlException)
                {
                    if (Game1.Language == "ru")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Ошибка в отправке данных!";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Error in data sending!";
                    }
                    Game1.showloading = false;
                }

                if (send)
                {
                    if (Game1.Language == "ru")
                    {
                        DataBaseMsg3 = "Имя успешно добавлено!";
                    }
                    else if (Game1.Language == "en")
                    {
                        DataBaseMsg3 = "Name successfully add!";
                    }
                    DataBaseMsg2 = " ";
                    GameSettings.playername = playername;
                    Game1._settings.PlayerName = GameSettings.playername;
                    Game1._settings.Save();
                    GameKeyboard.SuccessClose();
                }
                Close();
            }
            Game1.showloading = false;
        }

        /// <summary>
        /// Reads the given score table to choose between adding a row and updating one, then hands
        /// over to WriteHightscores. matches starts true and turns false when any row's column 1
        /// equals GameSettings.playername, so true means the player has no row yet and leads to an
        /// INSERT, and false leads to an UPDATE.
        /// </summary>
        public void LoadHightscoreTable(string tablename)
        {

            Open();

            if (con.State == System.Data.ConnectionState.Open)
            {
                bool matches = true;
                bool loaded = false;

                try
                {
                    MySqlCommand comm = new MySqlCommand("SELECT * FROM `" + tablename.Replace("`", "``") + "`", con);

                    MySqlDataReader read = comm.ExecuteReader();

                    while (read.Read())
                    {

                        if (GameSettings.playername == Convert.ToString(read[1]))
                        {
                            matches = false;
                        }
                    }
                    loaded = true;
                }
                catch (MySqlException)
                {
                    if (Game1.Language == "ru")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Ошибка в загрузке данных!";
                    }
                    else if(Game1.Language == "en")
                    {
                        DataBaseInfo = "";
                        DataBaseMsg3 = "";
                        DataBaseMsg2 = "Error in data loading!";
                    }
                    Game1.showloading = false;
                    // Close in the finally block runs after this as well; it checks the state
                    // first, so that second call does nothing here.
                    con.Close();
                }
                finally
                {
                    // The reader's connection closes before the write opens its own, and a table
                    // that could not be read is not written to, so no second row is added.
                    Close();
                    if (loaded)
                    {
                        WriteHightscores(tablename, matches);
                    }
                }
            }
            Game1.showloading = false;
        }

        /// <summary>
        /// Uploads the local best score for tablename: when firstzapis is true a new row is
        /// inserted, otherwise every row with this player name gets its score replaced. The score
        /// sent is the Game1 high score of the mode matching tablename (standard, survival or
        /// story), and it overwrites the server's value without comparing the two.
        /// </summary>
        public void WriteHightscores(string tablename, bool firstzapis)
        {
            // Empty names, a single space, and the default and placeholder names in both languages
            // are refused, so no score is uploaded under them and the player is asked to set a
            // name instead.
            if (!string.IsNullOrEmpty(GameSettings.playername) && GameSettings.playername != "EMPTY" && GameSettings.playername != "PLAYER" && GameSettings.playername != "ИГРОК"
                && GameSettings.playername != " " && GameSettings.playername != "Игрок" && GameSettings.playername != "Player")
            {
                Open();

                if (con.State == System.Data.ConnectionState.Open)
                {
                    bool send = false;
                    try
                    {
                        if (firstzapis)
                        {
                            MySqlCommand comm = new MySqlCommand("INSERT INTO `" + tablename.Replace("`", "``") + "`(`playername`, `scores`) VALUES(@player,@score)", con);
                            comm.Parameters.AddWithValue("@player", GameSettings.playername);

                            if (tablename == "standard")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscorestandard);
                            }
                            else if (tablename == "survival")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscoresurvival);
                            }
                            else if (tablename == "story")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscorestory);
                            }

                            comm.ExecuteNonQuery();
                        }
                        if (!firstzapis)
                        {
                            MySqlCommand comm = new MySqlCommand("UPDATE `" + tablename.Replace("`", "``") + "` SET `scores`=@score WHERE `playername`=@player", con);
                            comm.Parameters.AddWithValue("@player", GameSettings.playername);

                            if (tablename == "standard")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscorestandard);
                            }
                            else if (tablename == "survival")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscoresurvival);
                            }
                            else if (tablename == "story")
                            {
                                comm.Parameters.AddWithValue("@score", Game1.hightscorestory);
                            }

                            comm.ExecuteNonQuery();
                        }
                        send = true;
                    }
                    catch (MySqlException)
                    {
                        if (Game1.Language == "ru")
                        {
                            DataBaseMsg3 = "";
                            DataBaseInfo = "";
                            DataBaseMsg2 = "Ошибка в отправке данных!";
                        }
                        else if (Game1.Language == "en")
                        {
                            DataBaseMsg3 = "";
                            DataBaseInfo = "";
                            DataBaseMsg2 = "Error in data sending!";
                        }
                        Game1.showloading = false;
                        con.Close();
                    }
                    finally
                    {
                        // Only a record that was stored is reported as added.
                        if (send && Game1.Language == "ru")
                        {
                            DataBaseMsg3 = "";
                            DataBaseMsg2 = "";
                            DataBaseInfo = "Ваш рекорд был добавлен.";
                        }
                        else if (send && Game1.Language == "en")
                        {
                            DataBaseMsg3 = "";
                            DataBaseMsg2 = "";
                            DataBaseInfo = "Your highscore has been added.";
                        }
                        Game1.showloading = false;
                        con.Close();
                    }
                }
                Game1.showloading = false;
            }
            else
            {
                if (Game1.Language == "ru")
                {
                    DataBaseInfo = "";
                    DataBaseMsg3 = "";
                    DataBaseMsg2 = "Введите имя игрока в настройках!";
                }
                else if (Game1.Language == "en")
                {
                    DataBaseInfo = "";
                    DataBaseMsg3 = "";
                    DataBaseMsg2 = "Enter the name of the player in the settings!";
                }
                Game1.showloading = false;
                con.Close();
            }
        }
    }
}
