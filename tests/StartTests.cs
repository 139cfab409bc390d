/*
 * Starts the built App.exe under mono with the example timeline and checks, through a TClient
 * connected to the local Redis server, that the program uploaded it. The Name element is first set
 * to "other", so only a new push can turn it into "timeline". The process is killed in finally
 * whatever the assertions do. The Redis collection attribute keeps xUnit from running this test in
 * parallel with the other Redis tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Tilda.Sync;
using Xunit;

// The program's start, run as the README runs it, with the example timeline.
[Collection("Redis")]
public class StartTests
{
    [Fact]
    public void TheStartOpensTheFileAndPushesItToTheRedisServer()
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        var example = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "examples", "timeline.xml"));
        var client = new TClient();
        client.Connect(out _, "127.0.0.1:6379");
        client.SetTimelineElement("Name", "other", out _);
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "App.exe") + "\" \"" + example + "\"") { UseShellExecute = false };
        using (var app = Process.Start(start))
        {
            try
            {
                var pushed = false;
                // The server is polled up to 300 times at 100 ms, about 30 s, until the app's push
                // appears.
                for (var i = 0; i < 300 && !pushed; i++, Thread.Sleep(100))
                    pushed = client.GetTimelineElement("Name") == "timeline";
                Assert.True(pushed);
                // Four stored values must name the keyframes clip type, and the app must still be
                // running after the push.
                var clips = client.GetTimeline().Values.Where(v => v.Contains("VL.Tilda.KeyframesClip")).ToArray();
                Assert.Equal(4, clips.Length);
                Assert.False(app.HasExited);
            }
            finally
            {
                app.Kill();
            }
        }
    }
}
