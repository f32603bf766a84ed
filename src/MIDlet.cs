/// <summary>
/// The phone application model the game was written for: the host starts a midlet by calling
/// startApp once.
/// </summary>
public abstract class MIDlet
{
	protected internal abstract void startApp();
}
