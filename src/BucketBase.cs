/*
 * A bucket names its key, and AddKeys may register keys in a shared dictionary; by default it adds
 * none.
 */
using System.Collections.Generic;

public abstract class BucketBase
{
    public abstract string GetBucketKey();

    public virtual void AddKeys(Dictionary<string, BucketBase> keyBucketDict)
    {
    }
}
