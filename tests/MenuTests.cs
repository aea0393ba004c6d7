using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Job12_MenuRewardedVideosGrantCoinsOnceTheAdHasFinished()
    {
        var menu = Menu();
        menu.WatchVideo1000Coinsbtn();
        Assert.Equal(0, GM.GetCoins());
        Frames(1);
        Assert.Equal(300, GM.GetCoins());
        Assert.Equal("300", menu.CoinTxt.text);
        Assert.Equal("300", Coins(menu.ExitPanel));

        menu.WatchVideo200Coinsbtn();
        Frames(1);
        Assert.Equal(800, GM.GetCoins());

        menu.WatchVideo5btn();
        Frames(1);
        Assert.Equal("4", menu.WatchVideoCounterTxt.text);
    }
}
