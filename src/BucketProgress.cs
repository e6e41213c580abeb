/*
 * Names the progress bucket's storage key and the progress entries it owns, and registers each
 * entry name against this bucket in a shared lookup map.
 */
using System.Collections.Generic;
using UnityEngine;

public class BucketProgress : BucketBase
{
    const string BUCKET_KEY = "BUCKET_PROGRESS";
    public const string LEVEL_STATE = "level_state";
    public const string LAST_LEVEL_PLAYED = "last_level_played";
    public const string TUTORIAL_COMPLETED = "tutorial_completed";
    public const string LEVEL_LOST_COUNT = "level_lost_count_";
    public const string HAS_SEEN_SPECIAL_LEVEL_NEXT_POP_UP = "HAS_SEEN_SPECIAL_LEVEL_NEXT_POP_UP";

    public BucketProgress()
    {

    }

    public override string GetBucketKey()
    {
        return BUCKET_KEY;
    }


    public override void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
    {
        base.AddKeys(keyBucketDict);

        // Dictionary.Add throws ArgumentException if a name is already mapped, so each name must
        // be unique within the shared map.
        keyBucketDict.Add(LAST_LEVEL_PLAYED, this);
        keyBucketDict.Add(LEVEL_STATE, this);
        keyBucketDict.Add(TUTORIAL_COMPLETED, this);
        keyBucketDict.Add(LEVEL_LOST_COUNT, this);
        keyBucketDict.Add(HAS_SEEN_SPECIAL_LEVEL_NEXT_POP_UP, this);
    }

    public enum LevelState
    {
        LOCKED,
        UNLOCKED,
        COMPLETED,
        AVAILABLE_LOCKED,
        /// <summary>
        /// NUM comes after the four states, so its value, 4, equals their count.
        /// </summary>
        NUM,
    }
}
