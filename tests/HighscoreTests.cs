/*
 * Drives the high score screens through taps against a real database, and uses direct SQL to set
 * up rows and check what the game wrote. The game reads the server from HIGHSCORES_DB each time it
 * connects. The tests' own Sql keeps the address read at start, so a test can point only the game
 * at an unreachable server and restore it in a finally. Tests add rows under random names, so
 * reruns against the same database do not collide.
 */
using System;
using System.Linq;
using Blood_West_Tom_Revenge;
using MySql.Data.MySqlClient;
using Xunit;
using static Tests.Play;

namespace Tests
{
    // Against the MariaDB that HIGHSCORES_DB names (.ci/run starts it).
    public class HighscoreTests
    {
        /// <summary>
        /// Read once when the class loads, so Sql still reaches the database while a test has
        /// pointed HIGHSCORES_DB at noServer.
        /// </summary>
        static readonly string server = Environment.GetEnvironmentVariable("HIGHSCORES_DB");
        /// <summary>
        /// A connection string the game cannot connect through. The tests expect "No connection
        /// with server!" while it is set.
        /// </summary>
        const string noServer = "Server=127.0.0.1;Port=9;Database=game;User Id=game;Password=game;charset=utf8";

        /// <summary>
        /// Opens a connection for each call. Both parameters are always bound, even when the
        /// statement uses neither. Returns the first column of the first row: COUNT(*) comes back
        /// as a long, and other statements as null.
        /// </summary>
        static object Sql(string sql, string player = null, int scores = 0)
        {
            using var connection = new MySqlConnection(server);
            connection.Open();
            var command = new MySqlCommand(sql, connection);
            command.Parameters.AddWithValue("@player", player);
            command.Parameters.AddWithValue("@scores", scores);
            return command.ExecuteScalar();
        }

        static string NewName()
        {
            // "T" and up to nine digits: names that are very unlikely to be taken already in
            // users.
            return "T" + Random.Shared.Next(100000000);
        }

        static void Wait()
        {
            // Loading runs alongside the frames, so the tests wait for showloading to clear before
            // they look at results.
            Until(() => !Game1.showloading, 300);
        }

        /// <summary>
        /// tabX picks the tab at y 130. 420 gives survival, and 585 gives the tab whose refresh
        /// writes to story.
        /// </summary>
        static void OpenTable(int tabX)
        {
            Menu();
            Tap(670, 55);
            Assert.True(Game.inthehightscores);
            Wait();
            Tap(tabX, 130);
            Wait();
        }

        [Fact]
        public void ATabLoadsItsTopTenHighestFirst()
        {
            Sql("DELETE FROM survival");
            for (int i = 0; i < 12; i++)
                Sql("INSERT INTO survival(playername, scores) VALUES(@player, @scores)", "p" + i, i * 7 % 12 * 10);
            // A second 110 checks that a tie keeps both rows, and keeps the table at 13 rows, more
            // than the ten shown.
            Sql("INSERT INTO survival(playername, scores) VALUES(@player, @scores)", "q", 110);
            OpenTable(420);
            HightscoreTable table = Game.hightscoretable;
            Assert.Equal("survival", HightscoreTable.ChosenTable);
            Assert.Equal(10, table.rows);
            // The top ten of 13 rows: both 110s, then 100 down to 30. The scores 20, 10 and 0 drop
            // out.
            Assert.Equal(new[] { 110, 110, 100, 90, 80, 70, 60, 50, 40, 30 }, table.maxscores);
            // A tie keeps both names.
            Assert.Equal("p5", table.name2[0]);
            // Between equal scores, the row inserted first comes first.
            Assert.Equal("q", table.name2[1]);
            Tap(270, 410);
            Assert.False(Game.inthehightscores);
        }

        [Fact]
        public void RefreshSendsTheRecordAsANewRowThenAsAnUpdate()
        {
            string name = NewName();
            OpenTable(585);
            GameSettings.playername = name;
            Game1.hightscorestory = 30;
            // The refresh button: the first send of a name inserts a row.
            Tap(557, 410);
            Wait();
            Assert.Equal(30, Convert.ToInt32(Sql("SELECT scores FROM story WHERE playername = @player", name)));

            Game1.hightscorestory = 45;
            Tap(557, 410);
            Wait();
            // A second send updates the same row instead of adding one.
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM story WHERE playername = @player", name));
            Assert.Equal(45, Convert.ToInt32(Sql("SELECT scores FROM story WHERE playername = @player", name)));

            // A fresh start's settings have no PlayerName.
            GameSettings.playername = new Settings().PlayerName;
            // Counted before the tap, so the check below can prove that nothing was sent without a
            // name.
            long rows = (long)Sql("SELECT COUNT(*) FROM story");
            Tap(557, 410);
            Wait();
            Assert.Equal("Enter the name of the player in the settings!", HightscoreTable.DataBaseMsg2);
            Assert.Equal("", Game.hightscoretable.DataBaseInfo);
            Assert.Equal(rows, Sql("SELECT COUNT(*) FROM story"));
        }

        static void SendName(string name)
        {
            Menu();
            Tap(400, 360);
            Tap(400, 233);
            // The edit text is set directly instead of typed, and the following taps send it.
            TextBox.nameedit = name;
            Tap(740, 367);
            Tap(400, 100);
        }

        [Fact]
        public void OkAddsANewNameAndRefusesATakenOne()
        {
            string name = NewName();
            SendName(name);
            Wait();
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM users WHERE playername = @player", name));
            Assert.Equal("Name successfully add!", HightscoreTable.DataBaseMsg3);
            Assert.Equal(name, Settings.GetSettings().PlayerName);
            // Success closes the keyboard within a short wait, while a refused name leaves it
            // open.
            Until(() => !GameKeyboard.showthekeyboard, 2);

            SendName(name);
            Wait();
            Assert.Equal("This player name is exist!", HightscoreTable.DataBaseMsg2);
            Assert.True(GameKeyboard.showthekeyboard);
            Tap(740, 435);

            // After a top list is loaded, the check of a new name waits on the users table, and the
            // server is gone before the insert: a message says so, and the list's screen, drawn
            // before its reload starts, does not run to the user count.
            for (int i = 0; i < 11; i++)
                Sql("INSERT IGNORE INTO users VALUES(@player)", "u" + i);
            OpenTable(420);
            string late = NewName();
            // This second connection holds a write lock on users, so the game's name check blocks
            // until it is released.
            using (var locker = new MySqlConnection(server))
            {
                locker.Open();
                new MySqlCommand("LOCK TABLES users WRITE", locker).ExecuteNonQuery();
                SendName(late);
                // Waits until a query is really blocked on the lock, so the check has connected
                // before the server is swapped.
                Until(() => (long)Sql("SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE STATE = 'Waiting for table metadata lock'") > 0);
                // Swapped while the check waits, so the connection the game opens next for the
                // insert fails.
                Environment.SetEnvironmentVariable("HIGHSCORES_DB", noServer);
                new MySqlCommand("UNLOCK TABLES", locker).ExecuteNonQuery();
            }
            try
            {
                Until(() => HightscoreTable.DataBaseMsg2 == "No connection with server!");
                Assert.Equal(0L, Sql("SELECT COUNT(*) FROM users WHERE playername = @player", late));
                Tap(740, 435);
                Menu();
                Game.inthehightscores = true;
                // Runs frames on the list screen for the case described above. The test fails if
                // one throws.
                Frames();
            }
            finally
            {
                Environment.SetEnvironmentVariable("HIGHSCORES_DB", server);
            }
        }

        [Fact]
        public void WithoutAServerTheTableSaysSo()
        {
            // Set before the tab opens, so the game's first load already fails.
            Environment.SetEnvironmentVariable("HIGHSCORES_DB", noServer);
            try
            {
                OpenTable(250);
                Assert.Equal("No connection with server!", HightscoreTable.DataBaseMsg2);
                // A failed load leaves the list with no scores.
                Assert.Empty(Game.hightscoretable.maxscores);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HIGHSCORES_DB", server);
            }
        }
    }
}
