using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuByKeys()
    {
        Play("DownArrow");
        Assert.Equal(Color.yellow, ColorOf("OptionsButton"));
        Play("Return");
        Assert.True(Shown("SoundButton"));
    }
}
