/// <summary>
/// The online score service. Each level has its own entry, keyed by episode and checkpoint.
/// </summary>
public class Backend
{
	/// <summary>
	/// One endless run on a level's score list.
	/// </summary>
	public class EndlessScore
	{
	}

	/// <summary>
	/// The key of a level's entry, e.g. episode 2 checkpoint 3 gives "2-3".
	/// </summary>
	public static string EncodeLevel(int episode, int checkpoint)
	{
		return episode + "-" + checkpoint;
	}
}
