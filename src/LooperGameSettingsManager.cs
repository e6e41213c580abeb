/*
 * Loads the game settings from a JSON file beside the program once, when the singleton is first
 * created, and hands out that one parsed object.
 */
using System;
using System.IO;
using System.Text.Json;
using Core;
using Utils;

public class LooperGameSettingsManager : MonoSingleton<LooperGameSettingsManager>
{
    const string SETTINGS_FILE = "Data/game_settings.json";

    LooperServerObject.LooperGameSettings m_gameSettings;

    protected override void Init()
    {
        string json = FileUtils.ReadTextFile(Path.Combine(AppContext.BaseDirectory, SETTINGS_FILE));
        m_gameSettings = new LooperServerObject.LooperGameSettings();
        m_gameSettings.ReadJson(JsonDocument.Parse(json).RootElement);
    }

    public LooperServerObject.LooperGameSettings GetGameSettings()
    {
        // Returns the shared instance, so edits to it reach every later reader.
        return m_gameSettings;
    }
}
