using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void PageLoadFillsOnItsTimeline()
    {
        Run("wait 0.1", "click MainMenu.SelectStage", "wait 0.7");
        Assert.Equal(0.6f, Find<PageLoad>().ImageLoading.fillAmount);
        Run("wait 2.5");
        Assert.Equal(1f, Find<PageLoad>().ImageLoading.fillAmount);
    }
}
