// Plays the engine's part: boots the scripts, sends the server queue, pauses and resumes the app.
using System;
using Kanga;
using KangaRequests;
using LanneVik;

if (args.Length > 0)
{
    Server.Instance.serverFolder = args[0];
}

var gameSettingsUtils = GameSettingsUtils.Instance;
// UseStatsManager's Init, which runs when its instance is first created, has already raised the
// boot count by one.
Console.WriteLine("Boots: " + UseStatsManager.Instance.GetNumberOfBoots());

// This only queues the request, and no callback runs until SendQueuedRequests. One printer handles
// both the fresh reply and a reply cached to disk.
Quests.GetQuests(new Quests.QuestsOptions(),
    error => Console.WriteLine("Quests error: " + error["error"]),
    PrintQuests,
    PrintQuests);
Server.Instance.SendQueuedRequests();

Console.WriteLine("Interstitial at next level: "
    + gameSettingsUtils.CanShowInterstitialAtLocation(GameSettingsUtils.INTERSTITIAL_NEXT_LEVEL));

// The tests expect the pause to schedule the settings' notifications and the resume to cancel
// them.
gameSettingsUtils.OnApplicationPause(true);
gameSettingsUtils.OnApplicationPause(false);

static void PrintQuests(ResponseObjectHandler response)
{
    foreach (var json in response.json.EnumerateArray())
    {
        var quest = new Quest();
        quest.ReadJson(json);
        Console.Write("Quest: " + quest.name);
        // Lists that are absent from the JSON may be null, so an empty array is looped over
        // instead.
        foreach (var reward in quest.rewards ?? new Quest.Reward[0])
        {
            Console.Write(", reward " + reward.rewardAmount + " " + reward.rewardType);
        }
        foreach (var subQuest in quest.subQuests ?? new Quest.SubQuest[0])
        {
            Console.Write(", " + subQuest.description + " (" + (subQuest.valueObjectives ?? new Quest.ValueObjective[0]).Length + " objectives)");
        }
        Console.WriteLine();
    }
}
