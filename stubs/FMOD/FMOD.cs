// Stand-in for the FMOD low-level API types that the game names: call results and handles.
namespace FMOD
{
	public enum RESULT
	{
		OK,
		ERR_INVALID_HANDLE
	}

	public abstract class HandleBase
	{
	}

	public class Channel : HandleBase
	{
	}
}
