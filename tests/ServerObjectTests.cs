using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Kanga;
using KangaRequests;
using LanneVik;
using Xunit;

public class ServerObjectTests
{
    /// <summary>
    /// Turns each element of the reply's JSON array into a Quest.
    /// </summary>
    static List<Quest> ReadQuests(ResponseObjectHandler response)
    {
        var quests = new List<Quest>();
        foreach (var json in response.json.EnumerateArray())
        {
            var quest = new Quest();
            quest.ReadJson(json);
            quests.Add(quest);
        }
        return quests;
    }

    [Fact]
    public void GetQuestsReadsTheReplyThenErrorsAndHandsOnTheCachedReply()
    {
        // Points the shared Server at a fresh temporary folder, so replies and cache don't mix
        // with other runs.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Server.Instance.serverFolder = Path.Combine(folder, "server");
        Server.Instance.cacheFolder = Path.Combine(folder, "cache");
        Directory.CreateDirectory(Server.Instance.serverFolder);
        File.WriteAllText(Path.Combine(Server.Instance.serverFolder, "quests.json"),
            "[{\"id\":\"q1\",\"name\":\"Collect\",\"rewards\":[{\"reward_amount\":5,\"reward_type\":\"coins\"}]}]");
        var options = new Quests.QuestsOptions { cacheTimeOut = 60 };
        List<Quest> replied = null, cached = null;
        Hashtable error = null;

        Quests.GetQuests(options, e => error = e, r => replied = ReadQuests(r), r => cached = ReadQuests(r));
        // Nothing is sent until the queue is flushed.
        Assert.Null(replied);
        Server.Instance.SendQueuedRequests();
        Assert.Equal("Collect", replied[0].name);
        Assert.Equal("q1", replied[0].id);
        Assert.Equal(5, replied[0].rewards[0].rewardAmount);
        Assert.Equal("coins", replied[0].rewards[0].rewardType);
        // No cache file exists on the first send, so only the fresh reply arrives.
        Assert.Null(cached);

        File.Delete(Path.Combine(Server.Instance.serverFolder, "quests.json"));
        // With the reply file gone, the second send hands the cache written by the first send to
        // the cache callback, within 60 seconds, and then reports an error.
        Quests.GetQuests(options, e => error = e, r => replied = ReadQuests(r), r => cached = ReadQuests(r));
        Server.Instance.SendQueuedRequests();
        Assert.NotNull(error["error"]);
        Assert.Equal("Collect", cached[0].name);
    }

    [Fact]
    public void QuestReadsItsSubQuestsAndTheirValueObjectives()
    {
        var quest = new Quest();
        quest.ReadJson(JsonDocument.Parse(
            "{\"sub_quests\":[{\"description\":\"Win\",\"values_objectives\":[{\"comparator\":\">=\",\"value\":3,\"accumulates\":true}]}]}").RootElement);
        var subQuest = quest.subQuests[0];
        Assert.Equal("Win", subQuest.description);
        // The JSON key is values_objectives, and the number under value is read into objectValue.
        Assert.Equal(3, subQuest.valueObjectives[0].objectValue);
        Assert.Equal(">=", subQuest.valueObjectives[0].comparator);
        Assert.True(subQuest.valueObjectives[0].accumulates);
    }
}
