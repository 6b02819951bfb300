/// <summary>
/// Bundles destX, elaspsedTime and dir into one value to pass to a unit state.
/// </summary>
public struct StateParam
{
    public float destX;
    public float elaspsedTime;
    public int dir;
}
