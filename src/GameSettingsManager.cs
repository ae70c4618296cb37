/*
 * Loads the sound, music and frame-rate choices from PlayerPrefs at start, applies them to the
 * frame rate, audio sources and mixer groups, and mirrors them onto the UI controls. The public
 * handlers are wired to toggle and dropdown changes. Each handler updates one field, then
 * SaveSettings writes all three prefs and reapplies everything, so the stored values and the live
 * state stay in step.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class GameSettingsManager : MonoBehaviour
{
    public Toggle soundToggle;
    public Toggle musicToggle;
    public Dropdown fpsLimitDropdown;

    private int fpsLimit;
    /// <summary>
    /// sound and music hold 1 for on and 0 for off; ApplySettings tests only for 0, so any nonzero
    /// value counts as on.
    /// </summary>
    private int sound = 1;
    private int music = 1;

    // Start is called before the first frame update
    void Start()
    {
        sound = PlayerPrefs.GetInt("sound", 1);
        music = PlayerPrefs.GetInt("music", 1);
        // fpsLimit is the dropdown index; its default 0 maps to 50 FPS in ApplySettings.
        fpsLimit = PlayerPrefs.GetInt("fpsLimit", 0);

        ApplySettings();
        ApplySettingsToUI();
    }

    void ApplySettingsToUI() {
        if (music == 0) {
            musicToggle.isOn = false;
        } else {
            musicToggle.isOn = true;
        }

        if (sound == 0) {
            soundToggle.isOn = false;
        } else {
            soundToggle.isOn = true;
        }

        fpsLimitDropdown.value = fpsLimit;
    }

    void ApplySettings() {
        // vSync is switched off because Unity ignores targetFrameRate while vSync is active. Index
        // 1 gives 40 FPS, and any index outside 0–2 gives 60.
        QualitySettings.vSyncCount = 0;
        if (fpsLimit == 0) {
            Application.targetFrameRate = 50;
        } else if (fpsLimit == 1) {
            Application.targetFrameRate = 40;
        } else if (fpsLimit == 2) {
            Application.targetFrameRate = 30;
        } else {
            Application.targetFrameRate = 60;
        }

        // Audio sources are disabled only when both music and sound are off; if either is on they
        // stay enabled and the mixer groups below silence the other one.
        if (music == 0 && sound == 0) {
            AudioManager.instance.DisableAllAudioSource();
        } else {
            AudioManager.instance.EnableAllAudioSource();
        }

        // -80 is used as the off level for a mixer group; music on uses -7 and effects on use 0.
        if (music == 0) {
            mainMixer.SetFloat("MusicVolume", -80f);
        } else {
            AudioManager.instance.MusicEnabled();
            mainMixer.SetFloat("MusicVolume", -7f);
        }

        if (sound == 0) {
            mainMixer.SetFloat("EffectsVolume", -80f);
        } else {
            mainMixer.SetFloat("EffectsVolume", 0f);
        }
    }

    void SaveSettings() {
        PlayerPrefs.SetInt("sound", sound);
        PlayerPrefs.SetInt("music", music);
        PlayerPrefs.SetInt("fpsLimit", fpsLimit);

        ApplySettings();
    }

    public void SoundToggleChanged(bool state) {
        if (state == true) {
            sound = 1;
        } else {
            sound = 0;
        }

        SaveSettings();
    }

    public void MusicToggleChanged(bool state) {
        if (state == true) {
            music = 1;
        } else {
            music = 0;
        }

        SaveSettings();
    }

    public void FpsLimitChanged(int index) {
        fpsLimit = index;
        SaveSettings();
    }

    public AudioMixer mainMixer;
}
