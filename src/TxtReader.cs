using UnityEngine;

// Reads a table of Resources/<folder><name>.txt: one row a line, no header row; a reader stops at the first empty row.
public class TxtReader
{
	public enum ReaderType { Resources }

	public static string[] Read(string folder, string name, ReaderType type)
	{
		TextAsset asset = (TextAsset)Resources.Load(folder + name, typeof(TextAsset));
		// Stripping \r makes CRLF and LF files split the same way. A trailing newline yields a
		// final empty entry.
		return asset.text.Replace("\r", "").Split('\n');
	}
}
