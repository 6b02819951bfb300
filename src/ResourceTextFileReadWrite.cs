/*
 * Reads text through Resources.Load by turning a project path into a resource name, and writes
 * text to a file path with a StreamWriter.
 */
using UnityEngine;
using System.IO;

public class ResourceTextFileReadWrite
{
	public static string ReadTextFile( string sFileName )
	{
		return ReadTextFileDevice(sFileName);
	}

	public static string ReadTextFileDevice( string sFileName )
	{
		// For example, "Assets/Resources/AppConfig/AppVersion.txt" becomes "AppConfig/AppVersion".
		// Every ".txt" in the path is removed, not only the suffix.
		string sFileNameExceptExtension = sFileName.Replace("Assets/Resources/", string.Empty);
		sFileNameExceptExtension = sFileNameExceptExtension.Replace(".txt",string.Empty);
		var textAsset = Resources.Load(sFileNameExceptExtension) as TextAsset;

		// Returns null when no TextAsset is found at that resource name.
		return null != textAsset ? textAsset.text : null;
	}

	static string ReadEditorTextFile( string sFileName)
	{
		// Returns null for a missing file or one that cannot be opened.
		if ( !File.Exists( sFileName ) ) return null;
		
		StreamReader theReader;
		try {
			theReader = new StreamReader( sFileName );
		}
		catch ( System.Exception ) {
			return null;
		}
		
		string sResText = theReader.ReadToEnd();
		theReader.Close();
		
		return sResText;
	}	
	
	public static void WriteTextFile( string sFilePathAndName, string sTextContents )
	{
		StreamWriter theWriter = new StreamWriter( sFilePathAndName );

		// Overwrites the file, and WriteLine adds a newline after the contents.
		theWriter.WriteLine(sTextContents);

		theWriter.Flush();
		theWriter.Close();
	}
}
