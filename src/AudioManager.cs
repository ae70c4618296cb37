using UnityEngine;

/// <summary>
/// Owns the game's audio sources. GameSettingsManager mutes them and starts the music from its
/// Start, so the instance is set in Awake.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource musicSource;
    public AudioSource clickSource;
    public AudioSource cardDealSource;
    public AudioSource tapAttackSource;
    public AudioSource goldDropSource;
    public AudioSource inGameBonusAppearSource;

    void Awake()
    {
        instance = this;
    }

    public void Click()
    {
        clickSource.Play();
    }

    public void CardDeal()
    {
        cardDealSource.Play();
    }

    public void TapAttack()
    {
        tapAttackSource.Play();
    }

    public void GoldDrop()
    {
        goldDropSource.Play();
    }

    public void InGameBonusAppear()
    {
        inGameBonusAppearSource.Play();
    }

    public void DisableAllAudioSource()
    {
        SetMuteOnAllAudioSource(true);
    }

    public void EnableAllAudioSource()
    {
        SetMuteOnAllAudioSource(false);
    }

    /// <summary>
    /// Called on every settings change while music is on, so a track already playing is left
    /// alone rather than restarted.
    /// </summary>
    public void MusicEnabled()
    {
        if (!musicSource.isPlaying)
        {
            musicSource.Play();
        }
    }

    void SetMuteOnAllAudioSource(bool _mute)
    {
        musicSource.mute = _mute;
        clickSource.mute = _mute;
        cardDealSource.mute = _mute;
        tapAttackSource.mute = _mute;
        goldDropSource.mute = _mute;
        inGameBonusAppearSource.mute = _mute;
    }
}
