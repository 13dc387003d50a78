/*
 * Plays the daily mode's FMOD audio. Start creates one music event and one reusable head-hit
 * event. The other effects are fired as one-shots at the main camera's position. Every effect
 * method checks GameInfo.SFXEnabled before playing. The music respects GameInfo.MusicEnabled by
 * pausing rather than by not starting. Start must run before any Play call, because it caches the
 * camera transform and the head-hit event and parameter those calls use.
 */
using System.Collections;
using FMOD.Studio;
using UnityEngine;

public class DailySoundManager : MonoBehaviour
{
    private static DailySoundManager _instance;
    public FMODAsset CannonBoom;
    public FMODAsset DailyMusic;
    public FMODAsset Diamond_pick;
    private const float FRAME_SKIP = 5f;
    public FMODAsset HeadHitAsset;
    public FMODAsset WindowShow;
    public FMODAsset victoryFanfareAsset;
    public FMODAsset ButtonClick;
    public FMODAsset Rope_break;

    #region properties

    /// <summary>
    /// Looks the component up in the scene on first use and caches it; while none exists it
    /// searches again on every access and returns null.
    /// </summary>
    public static DailySoundManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<DailySoundManager>();
            }
            return _instance;
        }
    }

    #endregion

    #region Uunity3D event functions

    private Transform cameraTransform;
    private FMODAsset musicInstance;
    private EventInstance music;
    private EventInstance headHit;
    private ParameterInstance headHitINTENSITY;

    private ParameterInstance victoryFanfareINTENSITY;

    private PLAYBACK_STATE state;
    private FMOD.Channel channel;
    private float dspAverage;

    private bool isScreeching;

    void Start()
    {
        // Camera.main must exist at this point. Its transform is read again at each play, so
        // one-shots sound wherever the camera currently is.
        cameraTransform = Camera.main.transform;
        LoadMusic();
        LoadSFX();
    }

    /// <summary>
    /// Fades the music and the head-hit effect out and releases them so the events do not keep
    /// playing after this object is disabled.
    /// </summary>
    void OnDisable()
    {
        if (music != null)
        {
            music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            music.release();
        }

        if (headHit != null)
        {
            headHit.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            headHit.release();
        }
    }

    #endregion

    #region functions

    private void LoadSFX()
    {
        headHit = FMOD_StudioSystem.instance.GetEvent(HeadHitAsset);
        // The "force" parameter handle is kept so PlayHeadHitEffect can set it before each restart
        // of this same event instance.
        headHit.getParameter("force", out headHitINTENSITY);

    }

    private void LoadMusic()
    {
        musicInstance = DailyMusic;
        if (music == null)
        {
            music = FMOD_StudioSystem.instance.GetEvent(musicInstance);
        }
        if (GameInfo.MusicEnabled)
        {
            music.start();
        }
        else
        {
            // With music off the event is still started and then paused, so flipping the pause
            // state later resumes it without needing a new start.
            music.start();
            music.setPaused(true);
        }

    }

    private void StopMusic()
    {
        if (music != null)
            music.setPaused(!GameInfo.MusicEnabled);
    }

    public void PlayHeadHitEffect(float force)
    {
        if (GameInfo.SFXEnabled)
        {
            // The force value is written to the parameter before start, so each hit plays with its
            // own intensity on the shared instance.
            headHitINTENSITY.setValue(force);
            headHit.start();
        }
    }

    public void PlayCannonBoom()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(CannonBoom, cameraTransform.position);
        }
    }

    public void PlayRope()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Rope_break, cameraTransform.position);
        }
    }

    public void PlayButtonClick()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(ButtonClick, cameraTransform.position);
        }
    }

    public void PlayPickDiamond()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(Diamond_pick, cameraTransform.position);
        }
    }
    public void PlayWindowShow()
    {
        if (GameInfo.SFXEnabled)
        {
            WindowSound();
        }
    }

    private void WindowSound()
    {
        if (GameInfo.SFXEnabled)
        {
            FMOD_StudioSystem.instance.PlayOneShot(WindowShow, cameraTransform.position);
        }
    }

    public void FadeOutMusic()
    {
        // At 0.1 per frame the volume reaches zero after about ten frames, so the fade's length
        // depends on frame rate; only the volume changes and the event itself keeps running.
        StartCoroutine(FadeOut(0.1f, music));
    }

    private IEnumerator FadeOut(float speed, EventInstance sound)
    {
        if (sound != null)
        {
            float fader = 1;
            while (fader > 0)
            {
                fader -= speed;
                sound.setVolume(fader);
                yield return null;
            }
        }
    }

    #endregion
}
