/// <summary>
/// The midlet of the desktop build. It makes the game and hands it to the canvas, which runs it.
/// </summary>
public class BoxALMidlet : MIDlet
{
	internal static BoxALMidlet iBoxALMidlet = null;
	internal static GoGoRescue iBoxALApplication = null;

	protected internal override void startApp()
	{
		iBoxALMidlet = this;
		GoGoRescue game = new GoGoRescue();
		iBoxALApplication = game;
		BoxALApplication.setTheDisplay(game);
	}

	/// <summary>
	/// Called just before the game asks to be closed; the sounds stop here.
	/// </summary>
	internal void destroyApp(bool unconditional)
	{
		BoxALApplication.stopAllSounds();
	}

	/// <summary>
	/// This build opens no browser, so nothing is launched and false is returned.
	/// </summary>
	internal bool platformRequest(string url)
	{
		return false;
	}
}
