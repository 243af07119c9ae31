/// <summary>
/// Persistent singleton base that holds one in-memory progress record.
/// </summary>
public class BaseDataManager : CustomUnitySingletonPersistent<BaseDataManager>
{
	public PersistentObjectData persistentObject = new PersistentObjectData();
}
