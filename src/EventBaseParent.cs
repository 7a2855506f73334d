/// <summary>
/// Non-generic base that lets Events queue events of any type. It also holds the argument array
/// that all dispatches share.
/// </summary>
public abstract class EventBaseParent
{
    protected static object[] objectArrayForOptimization = new object[1];

    public abstract void CallSync();
}
