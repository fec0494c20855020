/*
 * Plays the survival mode, where a clock counts down in seconds and enemies come in waves. Tests
 * move the clock by writing Survival.timeleft, step frames so the game reacts, and check Survival,
 * Enemy and Game1.
 */
using Blood_West_Tom_Revenge;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class SurvivalTests
    {
        [Fact]
        public void TheClockRunsWavesComeAndAtZeroThePlayerSurvives()
        {
            Game1.hightscoresurvival = 0;
            Start(SurvivalX);
            Enemy.alive = false;
            // Seventy 16 ms frames are 1120 ms, one tick of the clock, which then reads 299
            // seconds, 4 whole minutes.
            Frames(70);
            Assert.Equal(299, Survival.timeleft);
            Assert.Equal(4, Survival.minutes);

            // The waves, until one brings an enemy (a wave may be empty).
            foreach (int wave in new[] { 275, 225, 185, 125, 75, 25 })
            {
                // Each of these times is tried for a wave; the loop stops at the first that brings
                // an enemy.
                Survival.timeleft = wave;
                Frames(2);
                if (Game.survival.enemies.Count > 0)
                    break;
            }
            Assert.NotEmpty(Game.survival.enemies);
            Tap(Game.survival.enemies[0].destinationRectangle);
            Assert.NotEqual(0, Game1.score);

            // A clock at 0 ends the game in a win, which stores the high score once the win screen
            // is left.
            Survival.timeleft = 0;
            Frames(2);
            Assert.True(Survival.win);
            Tap(400, 240);
            Assert.True(Game.inthemenu);
            Assert.Equal(Game1.hightscoresurvival, Settings.GetSettings().HightscoreSurvival);
            Assert.NotEqual(0, Game1.hightscoresurvival);
        }

        [Fact]
        public void EnemiesGetFasterAndOneLeftAloneCostsALife()
        {
            Start(SurvivalX);
            Enemy.alive = false;
            Survival.timeleft = 250;
            Frames();
            // Enemies animate faster as the clock falls: 200 ms a frame with 250 seconds left, 150
            // ms with 150.
            Assert.Equal(200, Enemy.millisecondsPerFrame);
            Survival.timeleft = 150;
            Frames();
            Assert.Equal(150, Enemy.millisecondsPerFrame);

            Game1.lifes = 2;
            // An enemy added at the first spawn point and left alone costs one life within 4
            // seconds; with 2 lives the game goes on.
            Game.survival.enemies.Add(new EnemySurvive(Game.Content, Game.survival.spawnpoints[0]));
            Until(() => Game1.lifes == 1, 4);
            Assert.False(Game1.died);
        }
    }
}
