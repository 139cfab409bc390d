using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using Tilda.Sync;
using Xunit;

/// <summary>
/// xUnit runs tests sharing the "Redis" collection one at a time, not in parallel.
/// </summary>
[Collection("Redis")]
public class TClientTests
{
    static TClient Connected()
    {
        var client = new TClient();
        client.Connect(out var status, "127.0.0.1:6379");
        Assert.Equal("Connected to the 127.0.0.1:6379", status);
        Assert.True(client.IsConnected());
        return client;
    }

    /// <summary>
    /// Returns true on the first check that holds, or false after 100 checks with a 50 ms sleep
    /// between them, about 5 seconds in all.
    /// </summary>
    static bool WaitFor(Func<bool> condition)
    {
        for (var i = 0; i < 100; i++, Thread.Sleep(50))
            if (condition())
                return true;
        return false;
    }

    [Fact]
    public void TimelineElementsAreSetReadAndDeleted()
    {
        var client = Connected();
        var key = "test-" + Guid.NewGuid();
        client.SetTimelineElement(key, "<Clip/>", out var set);
        Assert.True(WaitFor(() => client.GetTimelineElement(key) == "<Clip/>"));
        Assert.Equal("<Clip/>", client.GetTimeline()[key]);
        client.DeleteTimelineElement(key, out var deleted);
        Assert.True(deleted >= set);
        Assert.True(WaitFor(() => client.GetTimelineElement(key) == null));
    }

    [Fact]
    public void AClipStreamReachesASubscribedClient()
    {
        var sender = Connected();
        var receiver = Connected();
        receiver.Subscribe(out var status);
        Assert.Equal("Success", status);
        var key = "clip-" + Guid.NewGuid();
        var clips = ImmutableDictionary<string, string>.Empty.Add(key, "<Clip/>");
        sender.PopulateClipsStream(TClient.ClipStream.AddedClips, clips, out _, out var published);
        Assert.Equal("Published to AddedClips_notifications", published);
        Assert.True(WaitFor(() => receiver.GetClipsFromStream(TClient.ClipStream.AddedClips).Values.Any(v => v[0] == key && v[1] == "<Clip/>")));
    }

    [Fact]
    public void APushReachesTheOtherClientOnce()
    {
        var pusher = Connected();
        var puller = Connected();
        // Both clients subscribe before the push so the puller can receive it.
        puller.Subscribe(out _);
        pusher.Subscribe(out _);
        pusher.PushNotification();
        Assert.True(WaitFor(() => puller.Pull()));
        // A second pull returns false, so the notification is delivered once, and the pusher does
        // not receive its own push.
        Assert.False(puller.Pull());
        Assert.False(pusher.Pull());
    }

    [Fact]
    public void ConnectingWhereNothingListensGivesTheFailure()
    {
        var client = new TClient();
        // Port 1 with a 500 ms timeout makes the failure come fast, and it is reported through
        // status rather than thrown.
        client.Connect(out var status, "127.0.0.1:1,connectTimeout=500");
        Assert.Contains("RedisConnectionException", status);
        Assert.False(client.IsConnected());
    }
}
