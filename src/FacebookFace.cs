/// <summary>
/// A friend's face with their endless score, shown on the road and the radar.
/// </summary>
public class FacebookFace
{
}
