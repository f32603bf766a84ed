/// <summary>
/// Asset-file labels that BoxALApplication uses. FILE_SIZE_OF_I is the size disopen reads first;
/// it matches the copies in Game, GamePlay and GoGoRescue.
/// </summary>
public class imagelabels
{
	public const int FILE_SIZE_OF_I = 7551403;
}
