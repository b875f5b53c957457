using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
    [Fact]
    public void SplashOptsOutPlaysItsSoundAndLoadsTheStartScreen()
    {
        var output = new StringWriter();
        Engine.Output = output;
        var host = new Host();
        var text = Engine.Find("maves").transform;
        host.Run("wait 1.4");
        Assert.True(text.position.z < 0);
        Assert.Contains("ad: service terms opted out", output.ToString());
        Assert.DoesNotContain("sound mavsi plays", output.ToString());
        host.Run("wait 0.2");
        Assert.Contains("sound mavsi plays", output.ToString());
        host.Run("wait 2.8");
        Assert.Equal("mave", Engine.SceneName);
        host.Run("wait 0.2");
        Assert.Equal("avascene", Engine.SceneName);
    }
}
