/*
 * Plays the story mode through Play's shared game: a first wave of 20 enemies, a train ride with
 * boxes to shoot, a duel with the boss, and a hostage. Tests jump ahead by writing the static
 * fields of Story, Boss and Enemy right after Start. They then step frames and tap rectangles and
 * check the result. RideTheTrain and Duel are those shortcuts, shared between tests.
 */
using System.Linq;
using System.Threading;
using Blood_West_Tom_Revenge;
using Microsoft.Xna.Framework.Audio;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class StoryTests
    {
        static void StartStory()
        {
            Start(StoryX);
            Assert.Equal(20, Story.enemiesleft);
        }

        // The last enemy shot, the train comes; the boxes on screen are shot, all but the first
        // boxesLeft, reloading when the cylinder is empty (its bandit stays out of it, or shoots).
        static void RideTheTrain(int boxesLeft, bool banditShoots = false)
        {
            // Set to 1 so the next enemy shot is the last one and sets the train going.
            Story.enemiesleft = 1;
            Until(() => Enemy.alive, 4);
            Tap(Enemy.destinationRectangle);
            Frames();
            Assert.True(Story.traingo);
            // Set after the train starts, so each test decides whether the train's bandit is
            // present to shoot.
            Story.banditalive = banditShoots;
            while (Story.traingo)
            {
                // Skips the first boxesLeft boxes and takes the first live one lying wholly within
                // the 800-wide screen. The skipped boxes stay unshot and give the count checked at
                // the end.
                BoxTrain box = Story.theboxes.Skip(boxesLeft).FirstOrDefault(b => b.Boxalive && b.destinationRectangle.X > 0 && b.destinationRectangle.Right < 800);
                // Reloads first, so the tap on the box below has a round to fire.
                if (Game1.bullet == 0)
                    Tap(Revolver.destinationRectangle);
                // A box already in its breaking animation is not tapped again.
                if (box != null && !box.BoxdestroyAnim)
                    Tap(box.destinationRectangle);
                // Ten 16 ms frames between shots let the train move the next boxes into view.
                Frames(10);
            }
            Assert.Equal(boxesLeft, Story.boxleft);
        }

        [Fact]
        public void TheStoryIsWonByTheTrainAndAHitInTheDuel()
        {
            // Zeroed so the stored story high score checked at the end is this run's score.
            Game1.hightscorestory = 0;
            StartStory();
            Frames();
            Tap(Enemy.destinationRectangle);
            Assert.Equal(19, Story.enemiesleft);

            RideTheTrain(0);
            Assert.True(Story.chap2);
            // The duel is checked to start with a single round in the cylinder.
            Assert.Equal(1, Game1.bullet);
            Until(() => Boss.startduel, 10);
            int score = Game1.score;
            Tap(Boss.destinationRectangle);
            // The hit on the boss in the duel is worth 25 points.
            Assert.Equal(score + 25, Game1.score);
            Assert.True(Story.win);
            Tap(400, 240);
            Assert.True(Game.inthemenu);
            Assert.Equal(score + 25, Settings.GetSettings().HightscoreStory);
        }

        [Fact]
        public void ABoxLeftOnTheTrainLosesTheStory()
        {
            StartStory();
            // Nine lives, so the bandit's shots during the ride cost lives without ending the
            // game.
            Game1.lifes = 9;
            RideTheTrain(1, true);
            Assert.True(Story.lose);
            Assert.False(Story.chap2);
            // Each puff of smoke is drawn from its one row of frames.
            Assert.All(Game.story.smokes, smoke => Assert.Equal(0, smoke.sourceRectangle.Y));
            // The bandit, not shot, shot during the ride and left with the train.
            int lifes = Game1.lifes;
            Assert.True(lifes < 9);
            // Five seconds of game time (50 frames of 100 ms) pass without a life lost, so the
            // bandit left with the train.
            Frames(50, 100);
            Assert.Equal(lifes, Game1.lifes);
            Tap(400, 240);
            Tap(400, 240);
            Assert.True(Game.inthemenu);
        }

        static void Duel()
        {
            StartStory();
            // No enemies left and chap2 set skip the first wave and the train, straight to the
            // duel.
            Story.enemiesleft = 0;
            Story.chap2 = true;
            Boss.bossposition = 2;
        }

        [Fact]
        public void AShotBeforeTheDuelLosesAndTheSheriffLaughs()
        {
            Duel();
            Frames();
            // A shot before Boss.startduel kills the boss too early.
            Tap(Boss.destinationRectangle);
            Assert.True(Game1.killboss);
            Assert.Equal(SoundState.Playing, Game1.laughsound.State);
            Tap(400, 240);
            Assert.True(Game1.died);
            // Waits in real time, up to 3 seconds, for the laugh to stop before the next tap
            // leaves the screen.
            Assert.True(SpinWait.SpinUntil(() => Game1.laughsound.State == SoundState.Stopped, 3000));
            Tap(400, 240);
            Assert.True(Game.inthemenu);
        }

        [Fact]
        public void TooSlowInTheDuelAndTheSheriffShoots()
        {
            Duel();
            Until(() => Boss.startduel, 3);
            Until(() => Game1.died, 3);
            Assert.Equal(0, Game1.lifes);
        }

        [Fact]
        public void AHitOnTheHostageBeforeHerBanditsFirstShotLosesAfterItKillsHim()
        {
            // Until his first shot she stands in front of him.
            StartStory();
            Enemy.alive = false;
            Story.enemiesleft = 12;
            // Twelve enemies left and hostagespawn bring in the hostage scene within the next two
            // frames.
            Story.hostagespawn = true;
            Frames(2);
            Tap(Hostage.destinationRectangle);
            Assert.True(Game1.killhostage);
            Assert.True(Hostage.alive);
            Assert.Equal(12, Story.enemiesleft);
            Tap(400, 240);
            Assert.True(Game.inthemenu);

            // His place is only ground in the next game.
            Start(StandardX);
            // In a standard game the hostage's rectangle is only ground, so this tap must not
            // count as hitting her.
            Enemy.alive = false;
            Tap(Hostage.destinationRectangle);
            Assert.False(Game1.killhostage);

            // His shot pushes her aside: a hit kills him and counts.
            StartStory();
            Enemy.alive = false;
            Story.enemiesleft = 5;
            Story.hostagespawn = true;
            Game1.lifes = 2;
            Frames(2);
            // Waits up to 4 seconds of game time for the bandit's first attack to end, so the tap
            // hits him and not her.
            Until(() => !Hostage.firstattack, 4);
            Tap(Hostage.destinationRectangle);
            Assert.False(Hostage.alive);
            Assert.False(Game1.killhostage);
            // The kill counts against the story's enemies, 5 down to 4, and scores 1.
            Assert.Equal(4, Story.enemiesleft);
            Assert.Equal(1, Game1.score);
        }
    }
}
