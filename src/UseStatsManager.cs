/*
 * Counts boots in PlayerPrefs: creating the singleton raises the stored count by one, starting
 * from 0.
 */
using Core;
using UnityEngine;

public class UseStatsManager : MonoSingleton<UseStatsManager>
{
    const string NUMBER_OF_BOOTS = "number_of_boots";

    protected override void Init()
    {
        PlayerPrefs.SetInt(NUMBER_OF_BOOTS, GetNumberOfBoots() + 1);
    }

    public int GetNumberOfBoots()
    {
        return PlayerPrefs.GetInt(NUMBER_OF_BOOTS, 0);
    }
}
