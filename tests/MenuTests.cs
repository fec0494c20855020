using Blood_West_Tom_Revenge;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void PlayOpensTheModesAndStartBeginsTheMarkedGame()
        {
            Menu();
            Tap(400, 315);
            Assert.True(Game.inthegamemode);
            Tap(SurvivalX, 250);
            Assert.Equal("survival", Game1.chosenmode);
            Tap(550, 415);
            Assert.False(Game.inthemenu);
            Assert.True(Survival.playthismode);
        }
    }
}
