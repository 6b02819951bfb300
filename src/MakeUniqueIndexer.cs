/// <summary>
/// Keys that differ for every call in the process.
/// </summary>
public static class MakeUniqueIndexer
{
    static long _index;

    public static string GetKey()
    {
        return System.Threading.Interlocked.Increment(ref _index).ToString();
    }
}
