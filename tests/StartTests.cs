/*
 * Launches the built Game.dll as a dotnet process of its own and drives it from outside.
 * ImageMagick's import samples the screen pixel at (10,10), and xdotool moves and clicks the
 * mouse. Screen polls until one of the expected colours shows and returns the last sample either
 * way, so each assertion fails with the colour actually seen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    // The game as the README starts it, in a process of its own on this run's display, watched
    // through the screen and played with xdotool's mouse.
    public class StartTests
    {
        /// <summary>
        /// Colours of the pixel at (10,10), written the way import's %[pixel:] format prints them.
        /// </summary>
        const string EnglishSplash = "srgb(35,35,60)", RussianSplash = "srgb(60,35,60)", Menu = "srgb(45,32,22)";

        static Process Launch(string language)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"));
            // Setting LANG for the child process alone chooses the language it starts in.
            start.Environment["LANG"] = language;
            return Process.Start(start);
        }

        static string Shell(string command)
        {
            // Run through sh -c so the shell handles the quoting inside the command; only stdout
            // is read.
            var start = new ProcessStartInfo("sh", new[] { "-c", command }) { RedirectStandardOutput = true };
            using Process process = Process.Start(start);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        // The colour on the screen, once it is one of those expected.
        static string Screen(params string[] expected)
        {
            string pixel = "";
            // An empty first sample matches none of the colours, so a real sample is always taken.
            // 100 tries 200 ms apart give about 20 seconds.
            for (int i = 0; i < 100 && Array.IndexOf(expected, pixel) < 0; i++)
            {
                Thread.Sleep(200);
                pixel = Shell("import -window root -crop 1x1+10+10 -format '%[pixel:p{0,0}]' info:");
            }
            return pixel;
        }

        [Fact]
        public void TheSplashClosesByItselfAndExitEndsTheGame()
        {
            using Process game = Launch("C.UTF-8");
            Assert.Equal(EnglishSplash, Screen(EnglishSplash));
            Assert.Equal(Menu, Screen(Menu));
            // A click at (400, 405) on the menu, held 0.2 s so a game frame sees the press before
            // the release, must end the process.
            Shell("xdotool mousemove 400 405 mousedown 1 sleep 0.2 mouseup 1");
            Assert.True(game.WaitForExit(10000));
            Assert.Equal(0, game.ExitCode);
        }

        [Theory]
        [InlineData("be_BY.UTF-8", RussianSplash)]
        [InlineData("de_DE.UTF-8", EnglishSplash)]
        public void ThePhonesLanguagePicksTheArt(string language, string splash)
        {
            using Process game = Launch(language);
            // Either splash colour stops the polling, so the assertion shows which art the
            // language picked.
            Assert.Equal(splash, Screen(EnglishSplash, RussianSplash));
            // This game is not closed through its menu, so it is killed and waited for before the
            // next launch.
            game.Kill();
            game.WaitForExit();
        }
    }
}
