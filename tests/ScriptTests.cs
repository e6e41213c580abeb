/*
 * Checks small scripts directly: the keys BucketProgress registers, that the static event hubs
 * call subscribers only while subscribed, and that FileUtils reads back a file it wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Events;
using Utils;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void BucketProgressRegistersItsKeysOnce()
    {
        var bucket = new BucketProgress();
        var keyBucketDict = new Dictionary<string, BucketBase>();
        bucket.AddKeys(keyBucketDict);
        Assert.Equal("BUCKET_PROGRESS", bucket.GetBucketKey());
        Assert.Equal(5, keyBucketDict.Count);
        Assert.All(keyBucketDict.Values, registered => Assert.Same(bucket, registered));
        // A second BucketProgress registering into the same dictionary must throw, so each key
        // belongs to only one bucket.
        Assert.Throws<ArgumentException>(() => new BucketProgress().AddKeys(keyBucketDict));
    }

    [Fact]
    public void EventHubsReachTheirSubscribers()
    {
        int heard = 0;
        string questId = null, category = null;
        GeneralEvents.GameEvent onBack = () => heard++;
        QuestEvents.QuestEvent onQuest = id => questId = id;
        UIEvents.XPRewardEquipEvent onEquip = c => category = c;
        GeneralEvents.SystemBackPressed += onBack;
        QuestEvents.QuestCompleted += onQuest;
        UIEvents.XPRewardEquip += onEquip;

        GeneralEvents.SendSystemBackPressedEvent();
        QuestEvents.SendQuestCompletedEvent("quest_1");
        UIEvents.SendXPRewardEquip("hats");
        Assert.Equal((1, "quest_1", "hats"), (heard, questId, category));

        // After unsubscribing, sending again must leave all three captured values as they were.
        GeneralEvents.SystemBackPressed -= onBack;
        QuestEvents.QuestCompleted -= onQuest;
        UIEvents.XPRewardEquip -= onEquip;
        GeneralEvents.SendSystemBackPressedEvent();
        QuestEvents.SendQuestCompletedEvent("quest_2");
        UIEvents.SendXPRewardEquip("shoes");
        Assert.Equal((1, "quest_1", "hats"), (heard, questId, category));
    }

    [Fact]
    public void FileUtilsReadsWhatItWrote()
    {
        string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "level1");
        FileUtils.WriteTextFile(file + ".txt", "row");
        // ReadTextFile takes the name without .txt and returns the text with a trailing newline; a
        // missing file gives null.
        Assert.Equal("row" + Environment.NewLine, FileUtils.ReadTextFile(file));
        Assert.Null(FileUtils.ReadTextFile(file + "_missing"));
    }
}
