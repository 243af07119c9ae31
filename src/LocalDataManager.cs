using System;

public class LocalDataManager : CustomUnitySingletonPersistent<LocalDataManager>
{
	public LocalData localData = new LocalData();

	/// <summary>
	/// The data is kept in memory, so onLoaded runs at once.
	/// </summary>
	public void getLocalData(Action onLoaded)
	{
		onLoaded();
	}
}
