/// <summary>
/// Abstract contract that makes subclasses supply a string ID, a resource path and an integer
/// index.
/// </summary>
public abstract class base_character
{
	public abstract string ID {get;}
	
	public abstract string path {get;}
	
	public abstract int index { get;}
}
