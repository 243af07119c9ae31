/// <summary>
/// In-memory local data; gameUpdateLevel sets how many level packs are available.
/// </summary>
public class LocalData
{
	public int gameUpdateLevel;
}
