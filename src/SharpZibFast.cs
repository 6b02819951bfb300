using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Unzips downloaded zip data into a folder (SharpZipLib's FastZip); files already there are
/// overwritten.
/// </summary>
public static class SharpZibFast
{
    public static void DeCompressionFastZip(byte[] data, string targetDirectory)
    {
        using (MemoryStream stream = new MemoryStream(data))
        {
            new FastZip().ExtractZip(stream, targetDirectory, FastZip.Overwrite.Always, null, null, null, false, true);
        }
    }
}
