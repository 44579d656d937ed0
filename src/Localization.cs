using System.Collections.Generic;

/// <summary>
/// Texts from the tab-separated asset "localization": column 1 holds the key, column 2 the text.
/// </summary>
public class Localization {

	private static CSVReader reader;

	/// <summary>
	/// An unknown key gives the key back.
	/// </summary>
	public static string getText(string key) {
		if (reader == null) {
			reader = new CSVReader("localization");
		}
		foreach (List<string> row in reader.data) {
			if (row.Count > 1 && row[0] == key) {
				return row[1];
			}
		}
		return key;
	}
}
