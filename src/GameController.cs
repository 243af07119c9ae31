/// <summary>
/// Singleton holding the current throttle and reverse inputs.
/// </summary>
public class GameController : CustomUnitySingleton<GameController>
{
	public float throttle;
	public float reverse;
}
