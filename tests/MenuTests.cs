/*
 * Taps through the main menu, the game mode screen and the settings, and checks the static state
 * the game keeps. The touch helpers come from Play. Values are written straight into GameSettings
 * and Game1 to set up each case, and the saved settings file is read back to check what Back
 * stored.
 */
using Blood_West_Tom_Revenge;
using Color = Microsoft.Xna.Framework.Color;
using Point = Microsoft.Xna.Framework.Point;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void PlayOpensTheModesBackReturnsAndStartBeginsTheMarkedGame()
        {
            Menu();
            Tap(400, 315);
            Assert.True(Game.inthegamemode);
            Tap(StandardX, 250);
            Assert.Equal("standard", Game1.chosenmode);
            Tap(StoryX, 250);
            Assert.Equal("story", Game1.chosenmode);
            // Back leaves the mode screen and clears the chosen mode.
            Tap(270, 415);
            Assert.False(Game.inthegamemode);
            Assert.Equal("", Game1.chosenmode);

            Tap(400, 315);
            Tap(SurvivalX, 250);
            // Music and sound are stored as percentages and applied as volumes divided by 100, so
            // 40 and 60 become 0.4 and 0.6.
            GameSettings.music = 40;
            GameSettings.sound = 60;
            GameSettings.color = new Color(95, 255, 33, 0);
            Game1.hightscoresurvival = 7;
            // Start copies the settings into the new game: volumes, HUD colour, and the record of
            // the chosen mode.
            Tap(550, 415);
            Assert.False(Game.inthemenu);
            Assert.True(Survival.playthismode);
            Assert.Equal(0.4f, Game1.windsounds.Volume, 3);
            Assert.Equal(0.6f, Enemy.shotsound.Volume, 3);
            Assert.Equal(GameSettings.color, Game.colorHUD);
            Assert.Equal(7, Game.hightscore);
        }

        static void OpenSettings()
        {
            Menu();
            Tap(400, 360);
            Assert.True(Game1.inthesettings);
        }

        [Fact]
        public void TheSettingsSliderAndColourAreSavedByBackAndReadAtTheNextStart()
        {
            GameSettings.music = 0;
            OpenSettings();
            // A drag on the music slider from x 311 to 351 sets music to 20.
            Press(new Point(311, 347));
            Press(new Point(351, 347));
            Release();
            Assert.Equal(20, GameSettings.music);
            // A new press starts where it lands, not from where the last touch was.
            Tap(345, 347);
            Assert.Equal(20, GameSettings.music);

            // A colour swatch sets the HUD colour and moves the check mark to its place.
            Tap(464, 290);
            Assert.Equal(new Color(156, 0, 255, 0), GameSettings.color);
            Assert.Equal(new Vector2(450, 280), CheckMark());

            // Back saves the settings, so a later GetSettings reads the new values.
            Tap(400, 425);
            Assert.False(Game1.inthesettings);
            Settings read = Settings.GetSettings();
            Assert.Equal(20, read.BackgroundSound);
            Assert.Equal(new Color(156, 0, 255, 0), read.HUDColor);
        }

        static Vector2 CheckMark()
        {
            // The settings screen is a private field of the game, so reflection reads it to reach
            // the check mark's place.
            var settings = (GameSettings)typeof(Game1).GetField("gamesettings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Game);
            return settings.checkvector;
        }

        // A key, then the time the text box takes to apply it.
        static void Key(int x, int y)
        {
            Tap(x, y);
            Frames(1, 400);
        }

        [Fact]
        public void TheNameKeyboardTypesBothLayoutsDigitsSpaceAndBackspaceAndCancelDropsTheEdit()
        {
            OpenSettings();
            Tap(400, 233);
            Assert.True(GameKeyboard.showthekeyboard);
            // Cleared first, so the expected text holds only what these keys type.
            TextBox.nameedit = "";
            Key(92, 307);
            Key(92, 357);
            Key(37, 330);
            Key(92, 357);
            Key(37, 415);
            Key(642, 307);
            Key(600, 437);
            Key(92, 437);
            Assert.Equal("1QЙ- Z", TextBox.nameedit);
            Key(740, 307);
            Assert.Equal("1QЙ- ", TextBox.nameedit);
            // A key held down types once.
            Press(new Point(92, 307));
            Frames(10, 100);
            Release();
            Frames(1, 400);
            Assert.Equal("1QЙ- 1", TextBox.nameedit);

            // A name at its 20-character limit does not grow when another key is pressed.
            TextBox.nameedit = new string('A', 20);
            Key(92, 307);
            Assert.Equal(20, TextBox.nameedit.Length);

            // Cancel closes the keyboard and empties the edit instead of keeping it.
            Tap(740, 435);
            Assert.False(GameKeyboard.showthekeyboard);
            Assert.Equal("", TextBox.nameedit);
            Tap(400, 425);
        }
    }
}
