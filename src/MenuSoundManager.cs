/*
 * Controls menu sound through FMOD Studio event instances, which are created from the assigned
 * assets on Start. Each instance plays on request only when music or sound effects are enabled in
 * GameInfo, and each one is stopped with fade-out and released in OnDisable. Whether music, the
 * map mix and the ambience start depends on the previous window and the current window. Every
 * frame, the ambience "level" parameter follows the map holder's horizontal position. FadeOutMusic
 * and FadeInMusic switch the map mix on and off, and restart ambience or music only when it has
 * stopped.
 */
using UnityEngine;

public class MenuSoundManager : MonoBehaviour
{
	/// <summary>
	/// Looked up lazily with FindObjectOfType. The cached reference is refreshed whenever it
	/// compares equal to null.
	/// </summary>
	private static MenuSoundManager _instance;
	
	public static MenuSoundManager instance
	{	
		
		get		
		{			
			if (_instance == null)			
			{				
				_instance = (MenuSoundManager) FindObjectOfType(typeof(MenuSoundManager));			
			}				
			return _instance;		
		}	
	}
	
	public FMODAsset MenuMusic;
	public FMODAsset MenuAmbience;

	public FMODAsset ClickSound;
	public FMODAsset CurtainSound;
	public FMODAsset TabChangeSound;
	public FMODAsset CashRegisterSound;

	public FMODAsset UpgradeEffectSound;
	public FMODAsset Gasoline;
	public FMODAsset Splitter;

	public FMODAsset Jingle;
	public FMODAsset CheckpointJingle;

	public FMODAsset MapMix;

	private FMOD.Studio.EventInstance music;
	private FMOD.Studio.EventInstance menuAmbience;

	private FMOD.Studio.EventInstance click;
	private FMOD.Studio.EventInstance curtain;
	private FMOD.Studio.EventInstance tab;
	private FMOD.Studio.EventInstance cashRegister;

	private FMOD.Studio.EventInstance upgradeEffect;
	private FMOD.Studio.EventInstance gasolineEffect;
	private FMOD.Studio.EventInstance splitterEffect;
	
	private FMOD.Studio.EventInstance jingleEffect;
	private FMOD.Studio.EventInstance checkpointJingleEffect;

	private FMOD.Studio.EventInstance mapMix;

	private FMOD.Studio.ParameterInstance musicMIX;
	/// <summary>
	/// Filled in LoadSFX from the ambience event's "level" parameter. It stays null until LoadSFX
	/// has run, and Update checks for that.
	/// </summary>
	private FMOD.Studio.ParameterInstance ambienceLEVEL;
	
	void Start ()
	{
		// LoadMusic receives the previous window as its argument, while LoadSFX reads both windows
		// from GameInfo itself.
		LoadMusic(GameInfo.PreviousWindow);
		LoadSFX();
	}
	
	void Update ()
	{
		if(ambienceLEVEL != null)
		{
			// The map holder's x position divided by -100 drives the parameter. Example: x = -50
			// gives 0.5, and Lerp(0, 5, 0.5) sets level 2.5. Mathf.Lerp clamps its t, so any x ≥ 0
			// gives 0 and any x ≤ -100 gives 5.
			ambienceLEVEL.setValue(Mathf.Lerp(0f, 5, UIManagerMenu.instance.MapHolder.position.x/-100f));
		}
	}
	
	void OnDisable ()
	{
		// Each instance that was created is stopped and released here. The null checks skip
		// instances that were never fetched. StopMusic and StopSFX below only stop their instance
		// without releasing it, so it can be started again.
		if(music != null)
		{
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			music.release();
		}

		if(menuAmbience != null)
		{
			menuAmbience.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			menuAmbience.release();
		}
		
		if(click != null)
		{
			click.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			click.release();
		}

		if(tab != null)
		{
			tab.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			tab.release();
		}

		if(cashRegister != null)
		{
			cashRegister.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			cashRegister.release();
		}

		if(curtain != null)
		{
			curtain.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			curtain.release();
		}

		if(upgradeEffect != null)
		{
			upgradeEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			upgradeEffect.release();
		}
		
		if(gasolineEffect != null)
		{
			gasolineEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			gasolineEffect.release();
		}
		
		if(splitterEffect != null)
		{
			splitterEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			splitterEffect.release();
		}
		
		if(jingleEffect != null)
		{
			jingleEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			jingleEffect.release();
		}
		
		if(checkpointJingleEffect != null)
		{
			checkpointJingleEffect.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			checkpointJingleEffect.release();
		}

		if(mapMix != null)
		{
			mapMix.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
			mapMix.release();
		}
	}

	private void LoadSFX()
	{
		// LoadSFX runs from Start and again from the lazy Play methods when their instance is
		// null. Each call fetches every instance anew and repeats the map-mix and jingle decision
		// below.
		click = FMOD_StudioSystem.instance.GetEvent(ClickSound);
		curtain = FMOD_StudioSystem.instance.GetEvent(CurtainSound);
		tab = FMOD_StudioSystem.instance.GetEvent(TabChangeSound);
		cashRegister = FMOD_StudioSystem.instance.GetEvent(CashRegisterSound);

		upgradeEffect = FMOD_StudioSystem.instance.GetEvent(UpgradeEffectSound);
		gasolineEffect = FMOD_StudioSystem.instance.GetEvent(Gasoline);
		splitterEffect = FMOD_StudioSystem.instance.GetEvent(Splitter);

		jingleEffect = FMOD_StudioSystem.instance.GetEvent(Jingle);
		checkpointJingleEffect = FMOD_StudioSystem.instance.GetEvent(CheckpointJingle);
		
		// AMBIENCE
		menuAmbience = FMOD_StudioSystem.instance.GetEvent(MenuAmbience);
		menuAmbience.getParameter("level", out ambienceLEVEL);
		
		mapMix = FMOD_StudioSystem.instance.GetEvent(MapMix);

		// Returning to the episode selector from the Daily or Game window starts the map mix. With
		// sound effects on, it also plays the jingle and starts the ambience. Any other pair of
		// windows stops the map mix.
		if((GameInfo.PreviousWindow == Enums.Window.Daily || GameInfo.PreviousWindow == Enums.Window.Game) && GameInfo.CurrentWindow == Enums.Window.EpisodeSelector)
		{
			mapMix.start();

			if(GameInfo.SFXEnabled)
			{
				PlayJingle();
				menuAmbience.start();
			}
		}
		else
		{
			mapMix.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
	}
	
	private void LoadMusic(Enums.Window previousWindow = Enums.Window.Garage)
	{
		// The music instance is created only once and then reused. Later calls just start it
		// again.
		if(music == null)
		{
			music = FMOD_StudioSystem.instance.GetEvent(MenuMusic);
		}

		if(GameInfo.MusicEnabled)
		{
            Debug.Log("PreviousWindow : " + previousWindow);

			// Music starts unless the previous window was Daily or EpisodeSelector, but a current
			// window of Tuning or Garage overrides that. Example: previous Daily with current
			// Garage starts the music. Previous EpisodeSelector with current Start does not.
			if((previousWindow != Enums.Window.Daily && previousWindow != Enums.Window.EpisodeSelector) || (GameInfo.CurrentWindow == Enums.Window.Tuning || GameInfo.CurrentWindow == Enums.Window.Garage))
			{
				music.start();
			}
		}
	}
	
	/// <summary>
	/// Stops with fade-out but does not release the instance, so LoadMusic can start the same
	/// instance again.
	/// </summary>
	private void StopMusic()
	{
		if(music != null)
		{
			music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
	}
	
	private void StopSFX()
	{
		if(menuAmbience != null)
		{
			menuAmbience.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}
	}
	
	public void ToggleMusic(Enums.Window previousWindow)
	{
		if(GameInfo.MusicEnabled)
		{
			LoadMusic(previousWindow);
		}
		else
		{
			StopMusic();
		}
	}
	
	public void ToggleSFX(Enums.Window previousWindow)
	{
		if(GameInfo.SFXEnabled)
		{
			// Turning sound effects on restarts the ambience only when GameInfo's previous window
			// is the episode selector. Turning them off stops only the ambience, because the
			// one-shot effects are already gated inside each Play method.
			if(GameInfo.PreviousWindow == Enums.Window.EpisodeSelector)
			{
				menuAmbience.start();
			}
		}
		else
		{
			StopSFX();
		}
	}

	public void PlayClick()
	{
		if(GameInfo.SFXEnabled)
		{
			// If the instance is null, LoadSFX fetches all instances before this one is started.
			// The same lazy pattern is used by the curtain, tab and cash register sounds.
			if(click != null)
			{
				click.start();
			}
			else
			{
				LoadSFX();
				click.start();
			}
		}
	}
	public void PlayCurtain()
	{
		if(GameInfo.SFXEnabled)
		{
			if(curtain != null)
			{
				curtain.start();
			}
			else
			{
				LoadSFX();
				curtain.start();
			}
		}
	}
	public void PlayTab()
	{
		if(GameInfo.SFXEnabled)
		{
			if(tab != null)
			{
				tab.start();
			}
			else
			{
				LoadSFX();
				tab.start();
			}
		}
	}
	
	public void PlayCashRegister()
	{
		if(GameInfo.SFXEnabled)
		{
			if(cashRegister != null)
			{
				cashRegister.start();
			}
			else
			{
				LoadSFX();
				cashRegister.start();
			}
		}
	}

	public void PlayUpgradeEffect()
	{
		if(GameInfo.SFXEnabled)
		{
			// Unlike the click, curtain, tab and cash register methods, these Play methods do not
			// reload a missing instance. They depend on Start having already run LoadSFX.
			upgradeEffect.start();
		}
	}

	public void PlayGasolineEffect()
	{
		if(GameInfo.SFXEnabled)
		{
			gasolineEffect.start();
		}
	}

	public void PlaySplitter()
	{
		if(GameInfo.SFXEnabled)
		{
			splitterEffect.start();
		}
	}

	public void PlayJingle()
	{
		if(GameInfo.SFXEnabled)
		{
			jingleEffect.start();
		}
	}
	
	public void PlayCheckpointJingle()
	{
		if(GameInfo.SFXEnabled)
		{
			checkpointJingleEffect.start();
		}
	}

	public void FadeOutMusic()
	{
		// The map mix starts unconditionally. The ambience is started only when it is fully
		// stopped, so an ambience that is already playing or fading is not restarted.
		mapMix.start();

		FMOD.Studio.PLAYBACK_STATE state;
        menuAmbience.getPlaybackState(out state);

		if(GameInfo.SFXEnabled && state == FMOD.Studio.PLAYBACK_STATE.STOPPED)
		{
			menuAmbience.start();
		}
	}

	public void FadeInMusic()
	{
		// Stops the map mix with fade-out. Music restarts only when it is enabled and its playback
		// state is STOPPED.
		mapMix.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);

		FMOD.Studio.PLAYBACK_STATE state;
        music.getPlaybackState(out state);

		if(GameInfo.MusicEnabled && state == FMOD.Studio.PLAYBACK_STATE.STOPPED)
		{
			music.start();
		}
	}
}
