/*
 * Plays the standard mode through Play's one shared game. Each test starts from the menu with
 * Start(StandardX), taps sprites by their rectangles and checks the static fields of Game1, Enemy,
 * Revolver and Box. All tests share that game and its static state, so each test first sets what
 * it relies on, such as a zeroed high score or a dead enemy.
 */
using System.Linq;
using Blood_West_Tom_Revenge;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class StandardTests
    {
        [Fact]
        public void AHitScoresTheEnemyReturnsAndHisShotEndsTheGameWithARecord()
        {
            // Zeroed so the single hit below becomes a new record, whatever an earlier test left.
            Game1.hightscorestandard = 0;
            Start(StandardX);
            Frames();
            Tap(Enemy.destinationRectangle);
            Assert.Equal(1, Game1.score);
            Assert.False(Enemy.alive);
            // Until checks at most 4 * 10 = 40 times, stepping one 100 ms frame each time, so the
            // enemy has 4 seconds of game time to come back.
            Until(() => Enemy.alive, 4);

            // Left unshot, the returned enemy's shots take the lives down to 0.
            Until(() => Game1.died, 5);
            Assert.Equal(0, Game1.lifes);
            Assert.True(Game1.showdeathscreen || Game1.hidedeathscreen);
            // A tap in the middle leaves the death screen for the menu, and the record is then
            // read back from the stored settings.
            Tap(400, 240);
            Assert.True(Game.inthemenu);
            Assert.Equal(1, Game1.hightscorestandard);
            Assert.Equal(1, Settings.GetSettings().HightscoreStandard);
        }

        [Fact]
        public void ShotsSpendTheCylinderAnEmptyOneMisfiresAndTheRevolverReloads()
        {
            Start(StandardX);
            // With the enemy dead, taps in the top right corner hit nothing and only spend rounds.
            Enemy.alive = false;
            Tap(760, 60);
            // One shot from a full cylinder of 5 leaves 4. Four of the next five taps empty it,
            // and the fifth misfires on 0.
            Assert.Equal(4, Game1.bullet);
            for (int i = 0; i < 5; i++)
                Tap(760, 60);
            Assert.Equal(0, Game1.bullet);
            Assert.Equal(10, Revolver.reservebullets);

            // Tapping the revolver fills the 5 empty chambers from the reserve of 10, leaving 5.
            Tap(Revolver.destinationRectangle);
            Assert.Equal(5, Game1.bullet);
            Assert.Equal(5, Revolver.reservebullets);

            // A reserve smaller than the empty chambers gives what it has.
            Game1.bullet = 0;
            // Only 2 in reserve for 5 empty chambers: the cylinder gets 2 and the reserve 0.
            Revolver.reservebullets = 2;
            Tap(Revolver.destinationRectangle);
            Assert.Equal(2, Game1.bullet);
            Assert.Equal(0, Revolver.reservebullets);
        }

        /// <summary>
        /// Shared setup: a standard game with the enemy dead and the box shot, waited out until it
        /// breaks, leaving exactly one of the four bonuses.
        /// </summary>
        static void BreakTheBox()
        {
            Start(StandardX);
            Enemy.alive = false;
            Frames();
            Tap(Box.destinationRectangle);
            Assert.True(Box.BoxdestroyAnim);
            // The break animation plays before Boxalive falls, so this waits up to 2 seconds of
            // game time (20 frames).
            Until(() => !Box.Boxalive, 2);
            Assert.Equal(1, new[] { Box.ammoalive, Box.lifealive, Box.bananalive, Box.smallammoalive }.Count(alive => alive));
            Frames();
        }

        [Fact]
        public void AShotBoxLeavesABonusThatATapTakesAndTheBoxReturns()
        {
            BreakTheBox();
            // Values before the take, so each branch can check that its bonus's amount is added.
            int rounds = Revolver.reservebullets, lifes = Game1.lifes, score = Game1.score;
            // The game chooses which bonus drops, so each branch taps that bonus's own rectangle
            // and checks its own effect.
            if (Box.ammoalive)
            {
                Tap(Box.destinationRectangle2);
                Assert.Equal(rounds + Box.ammobullets, Revolver.reservebullets);
            }
            else if (Box.smallammoalive)
            {
                Tap(Box.destinationRectangle5);
                Assert.Equal(rounds + Box.smallammobullets, Revolver.reservebullets);
            }
            else if (Box.lifealive)
            {
                Tap(Box.destinationRectangle3);
                Assert.Equal(lifes + Box.lifeget, Game1.lifes);
            }
            else
            {
                Tap(Box.destinationRectangle4);
                Assert.Equal(score + Box.bananscore, Game1.score);
            }
            Assert.False(Box.ammoalive || Box.lifealive || Box.bananalive || Box.smallammoalive);
            Until(() => Box.Boxalive, 6);
        }

        [Fact]
        public void AnUntakenBonusVanishesAndTheBoxReturns()
        {
            BreakTheBox();
            Until(() => !(Box.ammoalive || Box.lifealive || Box.bananalive || Box.smallammoalive), 6);
            // The bonus goes first; the box is still down when it does.
            Assert.False(Box.Boxalive);
            Until(() => Box.Boxalive, 6);
        }
    }
}
