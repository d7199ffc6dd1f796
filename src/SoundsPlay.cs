/*
 * Holds the game's sound-effect sources and switches background music while keeping a separate
 * playhead for each music status. A switch saves the current track's position under
 * CurrentMusicStatusInGame. It then picks the new clip with its saved position and swaps it in
 * after half the given time via Invoke. PlaySelectedMusic never sets CurrentMusicStatusInGame, so
 * callers must keep it current or the position is saved under the wrong track.
 */
using UnityEngine;
using UnityEngine.Audio;


public class SoundsPlay : MonoBehaviour {
	
	public AudioSource
		AudioBtnClick,
		AudioMenuMove,
		AudioItemSalve,
		AudioItemClarity,
		AudioItemDust,
		AudioitemBottle,
		AudioitemBottleRuneIn,
		AudioRune,
		AudioEndSupply,
		AudioEndBottle,
		AudioStartSlot,
		AudioEndSlot,
		AudioitemTango,
		AudioitemMango,
		AudiogoodCraft,
		AudiobadCraft,
		AudioitemCheese,
		Audiocoins,
		AudiogameOverPanel,
		AudioReincarnate,
		AudioSmoke,
		AudioRecreatingSlots,
		AudioDenyCooldown,
        AudioEndSlotBase,
        AudioitemMagicWand,
        AudiogoodHandOfMidas,
        AudiogoodMekansm,
        AudiogoodArcaneBoots,
        AudiogoodGuardianGreaves,
        AudioitemFF,
        AudioSkill4,
        AudioBuy,
        AudioAlert,
        AudioCameraMove,
        AudioLvlUp,
        AudioAbility,
        AudioCoinsBig,
        AudioAdsBad,
        AudioAdsGood,
        AudioPanelResultGame,
        AudioUserPanelClose,
        AudioBonusGive;

    public AudioSource[] SoundsSource;
    public AudioClip[] musicClips;

    public AudioMixerSnapshot volumeDown;
    public AudioMixerSnapshot volumeUp;
    
    public AudioSource musicSource;

    public AudioClip
        musicMenu,
        musicGameEasy,
        musicGameMiddle,
        musicGameHard,
        changeClip,
        currentInGame;

    /// <summary>
    /// Each status has its own saved playback position in the fields below.
    /// </summary>
    public enum MusicStatus
    {
        Menu,
        GameEasy,
        GameMiddle,
        GameHard
    }

    public MusicStatus CurrentMusicStatusInGame;

    float _timeOfMusicMenu;
    float _timeOfMusicEasy;
    float _timeOfMusicMiddle;
    float _timeOfMusicHard;
    float _tempTime;

    /// <summary>
    /// The first switch stores the outgoing position, and the second selects the incoming clip and
    /// its start time.
    /// </summary>
    public void PlaySelectedMusic(MusicStatus musicStatus, float time)
    {
        //----получение времени для левой музыки
        switch (CurrentMusicStatusInGame)
        {
            case MusicStatus.Menu:
                _timeOfMusicMenu = musicSource.time;
                break;
            case MusicStatus.GameEasy:
                _timeOfMusicEasy = musicSource.time;
                break;
            case MusicStatus.GameMiddle:
                _timeOfMusicMiddle = musicSource.time;
                break;
            case MusicStatus.GameHard:
                _timeOfMusicHard = musicSource.time;
                break;
        }
        switch (musicStatus)
        {
            case MusicStatus.Menu:
                changeClip = musicMenu;
                _tempTime = _timeOfMusicMenu;
                break;
            // Menu and easy do not change currentInGame; only middle and hard record the track
            // that PlayResumedMusic returns to.
            case MusicStatus.GameEasy:
                changeClip = musicGameEasy;
                _tempTime = _timeOfMusicEasy;
                break;
            case MusicStatus.GameMiddle:
                changeClip = musicGameMiddle;
                currentInGame = musicGameMiddle;
                _tempTime = _timeOfMusicMiddle;
                break;
            case MusicStatus.GameHard:
                changeClip = musicGameHard;
                currentInGame = musicGameHard;
                _tempTime = _timeOfMusicHard;
                break;
        }
         
        // A time of 2 swaps the clip after 1 second.
        fadeTimeHalf = time/2f;

        Invoke("DoChangeMusic", fadeTimeHalf);
    }
    public void PlayResumedMusic(float time = 1)
    {
        // The easy track that played in the menu keeps its position, and the game track resumes
        // at its own saved one.
        _timeOfMusicEasy = musicSource.time;
        // Resumes the hard track's position only when currentInGame is the hard clip. Anything
        // else, null included, uses the middle position.
        _tempTime = currentInGame == musicGameHard ? _timeOfMusicHard : _timeOfMusicMiddle;
        changeClip = currentInGame;
        fadeTimeHalf = time / 2f;
        
        Invoke("DoChangeMusic", fadeTimeHalf);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks both callers silently.
    /// </summary>
    public void DoChangeMusic()
    {
        musicSource.clip = changeClip;
        // Setting time before Play restores the saved playhead instead of starting from zero.
        musicSource.time = _tempTime;
        musicSource.Play();
        
    }

    void Awake()
    {
        // Takes the AudioSource on this GameObject, replacing any inspector assignment.
        musicSource = GetComponent<AudioSource>();       
    }

    /// <summary>
    /// Moves the mixer to the snapshot over fadeTime seconds.
    /// </summary>
    public void FadeUp(float fadeTime)
    {
        volumeUp.TransitionTo(fadeTime);
    }

    public void FadeDown(float fadeTime)
    {
        volumeDown.TransitionTo(fadeTime);
    }

    float fadeTimeHalf;
}
