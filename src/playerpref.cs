/*
 * Stores volume and sensitivity slider values in a JSON file in the persistent data folder. It
 * loads them on Awake, or uses 1 for both when no file exists. It rewrites the whole file on every
 * slider change and again on quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

[System.Serializable]
public class Settings
{
    public float volume;
    public float sensitivity;
}

public class playerpref : MonoBehaviour
{
    public Slider volumeSlider;
    public Slider sensitivitySlider;
    private string settingsFilePath;

    void Awake()
    {
        settingsFilePath = Path.Combine(Application.persistentDataPath, "settings.json");
        // Loading happens before the listeners are attached, so setting the sliders here does not
        // trigger a save.
        LoadSettings();

        // Save settings whenever sliders change
        volumeSlider.onValueChanged.AddListener(OnVolumeChanged);
        sensitivitySlider.onValueChanged.AddListener(OnSensitivityChanged);
    }

    // Save when volume slider is adjusted
    void OnVolumeChanged(float value)
    {
        SaveSettings();
    }

    // Save when sensitivity slider is adjusted
    void OnSensitivityChanged(float value)
    {
        SaveSettings();
    }

    public void LoadSettings()
    {
        if (File.Exists(settingsFilePath))
        {
            string json = File.ReadAllText(settingsFilePath);
            Settings s = JsonUtility.FromJson<Settings>(json);
            // Both sliders must be assigned, or these assignments fail.
            volumeSlider.value = s.volume;
            sensitivitySlider.value = s.sensitivity;
        }
        else
        {
            // Default values
            volumeSlider.value = 1f;
            sensitivitySlider.value = 1f;
        }
    }

    public void SaveSettings()
    {
        Settings s = new Settings
        {
            volume = volumeSlider.value,
            sensitivity = sensitivitySlider.value
        };
        string json = JsonUtility.ToJson(s);
        // Each call overwrites the whole file with the current slider values.
        File.WriteAllText(settingsFilePath, json);
    }

    void OnApplicationQuit()
    {
        SaveSettings();
    }
}
