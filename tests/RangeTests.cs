using Xunit;

public class RangeTests
{
    [Fact]
    public void LongRangeIgnoresBoundsOfMinusOneAndIncludesBoth()
    {
        var atLeastThree = new WCGLongRange("3:-1");
        Assert.True(atLeastThree.inRange(100));
        Assert.False(atLeastThree.inRange(2));
        Assert.True(WCGLongRange.inRange(5, 5, 5));
        Assert.False(WCGLongRange.inRange(6, 1, 5));
    }
}
