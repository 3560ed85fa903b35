using Xunit;

public class JobTests : Game
{
    [Fact]
    public void J1_Menu_and_start()
    {
        Assert.True(Drawn("Button", "START"));
        Do("click START");
        Do("frames 1");
        Assert.False(Drawn("Button", "START"));
        Assert.True(Drawn("Button", "Restart"));
    }
}
