using FMOD.Studio;
using UnityEngine;

/// <summary>
/// Sound for the game scene: the level music and the in-game effects. Effects play only while
/// GameInfo.SFXEnabled; the music is paused while GameInfo.MusicEnabled is off.
/// </summary>
public class GameSoundManager : MonoBehaviour
{
    private static GameSoundManager _instance;

    public static GameSoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameSoundManager>();
            }
            return _instance;
        }
    }

    public FMODAsset GameMusic;
    public FMODAsset AirScoreSound;
    public FMODAsset BodyHitSound;
    public FMODAsset ChingSound;
    public FMODAsset ClickSound;
    public FMODAsset CountDownSound;
    public FMODAsset DestructableSound;
    public FMODAsset FanfareSound;
    public FMODAsset FlipScoreSound;
    public FMODAsset MetalBoardClankSound;
    public FMODAsset PauseSound;
    public FMODAsset RedBullSlurbSound;
    public FMODAsset VictoryWindowSound;

    private Transform cameraTransform;

    private EventInstance music;
    private EventInstance airScore;
    private EventInstance bodyHit;
    private EventInstance countDown;
    private EventInstance fanfare;

    private ParameterInstance airScorePITCH;
    private ParameterInstance bodyHitINTENSITY;
    private ParameterInstance countDownCOUNT;

    /// <summary>
    /// One-shot effects play at the main camera's position, so a camera tagged MainCamera must
    /// exist before Start runs.
    /// </summary>
    void Start()
    {
        cameraTransform = Camera.main.transform;
        LoadMusic();
        LoadSFX();
    }

    void OnDisable()
    {
        if (music != null)
        {
            music.stop(STOP_MODE.ALLOWFADEOUT);
            music.release();
        }

        if (airScore != null)
        {
            airScore.stop(STOP_MODE.ALLOWFADEOUT);
            airScore.release();
        }

        if (bodyHit != null)
        {
            bodyHit.stop(STOP_MODE.ALLOWFADEOUT);
            bodyHit.release();
        }

        if (countDown != null)
        {
            countDown.stop(STOP_MODE.ALLOWFADEOUT);
            countDown.release();
        }

        if (fanfare != null)
        {
            fanfare.stop(STOP_MODE.ALLOWFADEOUT);
            fanfare.release();
        }
    }

    /// <summary>
    /// Music is started either way; when disabled it is paused at once, so the option only has to
    /// unpause it.
    /// </summary>
    private void LoadMusic()
    {
        music = FMOD_StudioSystem.instance.GetEvent(GameMusic);
        music.start();
        music.setPaused(!GameInfo.MusicEnabled);
    }

    private void LoadSFX()
    {
        airScore = FMOD_StudioSystem.instance.GetEvent(AirScoreSound);
        airScore.getParameter("pitch", out airScorePITCH);

        bodyHit = FMOD_StudioSystem.instance.GetEvent(BodyHitSound);
        bodyHit.getParameter("intensity", out bodyHitINTENSITY);

        countDown = FMOD_StudioSystem.instance.GetEvent(CountDownSound);
        countDown.getParameter("count", out countDownCOUNT);

        fanfare = FMOD_StudioSystem.instance.GetEvent(FanfareSound);
    }

    /// <summary>
    /// Pausing holds the music; resuming follows the music option, which the pause menu may have
    /// changed.
    /// </summary>
    public void TogglePause(bool paused)
    {
        music.setPaused(paused || !GameInfo.MusicEnabled);
    }

    /// <summary>
    /// The pitch rises with the air score; for example, 500 points give 0.5.
    /// </summary>
    public void PlayAirScoreEffect(float pitch)
    {
        if (GameInfo.SFXEnabled)
        {
            airScorePITCH.setValue(pitch);
            airScore.start();
        }
    }

    public void PlayBodyHitEffect(float intensity)
    {
        if (GameInfo.SFXEnabled)
        {
            bodyHitINTENSITY.setValue(intensity);
            bodyHit.start();
        }
    }

    /// <summary>
    /// Count 0 is the start signal, the others are ticks.
    /// </summary>
    public void PlayCountDownTick(int count)
    {
        if (GameInfo.SFXEnabled)
        {
            countDownCOUNT.setValue(count);
            countDown.start();
        }
    }

    public void PlayFanfare(bool play)
    {
        if (play && GameInfo.SFXEnabled)
        {
            fanfare.start();
        }
        else
        {
            fanfare.stop(STOP_MODE.ALLOWFADEOUT);
        }
    }

    public void PlayChing()
    {
        PlayOneShot(ChingSound);
    }

    public void PlayClick()
    {
        PlayOneShot(ClickSound);
    }

    public void PlayDestructableEffect()
    {
        PlayOneShot(DestructableSound);
    }

    public void PlayFlipScoreEffect()
    {
        PlayOneShot(FlipScoreSound);
    }

    public void PlayMetalBoardClank()
    {
        PlayOneShot(MetalBoardClankSound);
    }

    public void PlayPauseEffect()
    {
        PlayOneShot(PauseSound);
    }

    public void PlayRedBullSlurb()
    {
        PlayOneShot(RedBullSlurbSound);
    }

    public void PlayVictoryWindow()
    {
        PlayOneShot(VictoryWindowSound);
    }

    private void PlayOneShot(FMODAsset asset)
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(asset, cameraTransform.position);
        }
    }
}
