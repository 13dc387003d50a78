// Stand-in for the FMOD Studio API: event instances keep their playback state, pause, volume and parameters, and play no sound.
using System.Collections.Generic;

namespace FMOD.Studio
{
	public enum PLAYBACK_STATE
	{
		PLAYING,
		SUSTAINING,
		STOPPED,
		STARTING,
		STOPPING
	}

	public enum STOP_MODE
	{
		ALLOWFADEOUT,
		IMMEDIATE
	}

	public abstract class HandleBase
	{
	}

	public class ParameterInstance : HandleBase
	{
		public float Value { get; private set; }

		public RESULT setValue(float value)
		{
			Value = value;
			return RESULT.OK;
		}
	}

	public class EventInstance : HandleBase
	{
		private readonly FMOD_StudioSystem system;
		private readonly Dictionary<string, ParameterInstance> parameters = new Dictionary<string, ParameterInstance>();
		private PLAYBACK_STATE state = PLAYBACK_STATE.STOPPED;
		private bool released;

		public FMODAsset Asset { get; private set; }
		public bool Paused { get; private set; }
		public float Volume { get; private set; }

		internal EventInstance(FMOD_StudioSystem system, FMODAsset asset)
		{
			this.system = system;
			Asset = asset;
			Volume = 1f;
		}

		/// <summary>
		/// Plays no sound in this stub, unlike FMOD Studio: it only sets the state to PLAYING and
		/// adds the asset's path to the system's Played list.
		/// </summary>
		public RESULT start()
		{
			if (released)
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			state = PLAYBACK_STATE.PLAYING;
			system.Played.Add(Asset.path);
			return RESULT.OK;
		}

		public RESULT stop(STOP_MODE mode)
		{
			if (released)
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			state = PLAYBACK_STATE.STOPPED;
			return RESULT.OK;
		}

		public RESULT release()
		{
			released = true;
			return RESULT.OK;
		}

		public RESULT getPlaybackState(out PLAYBACK_STATE state)
		{
			state = this.state;
			return released ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
		}

		public RESULT setPaused(bool paused)
		{
			if (released)
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			Paused = paused;
			return RESULT.OK;
		}

		public RESULT setVolume(float volume)
		{
			if (released)
			{
				return RESULT.ERR_INVALID_HANDLE;
			}
			Volume = volume;
			return RESULT.OK;
		}

		public RESULT getParameter(string name, out ParameterInstance instance)
		{
			if (released)
			{
				instance = null;
				return RESULT.ERR_INVALID_HANDLE;
			}
			// An unknown parameter name gets a new parameter in this stub, where FMOD Studio
			// returns an error.
			if (!parameters.TryGetValue(name, out instance))
			{
				instance = new ParameterInstance();
				parameters.Add(name, instance);
			}
			return RESULT.OK;
		}
	}
}
