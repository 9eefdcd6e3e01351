// Replacement for the third-party PreviewLabs.PlayerPrefs script (a faster PlayerPrefs): the same
// calls the game makes, keeping the keys in memory and in one file, "playerprefs.txt", in the folder
// that the environment variable GAME_SAVE_DIR names (else the working folder). Flush writes the file.
using System.Collections.Generic;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> keys;
		static string folder;

		/// <summary>The folder of the save file; setting it forgets the keys read so far.</summary>
		public static string Folder
		{
			get => folder ??= System.Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Directory.GetCurrentDirectory();
			set { folder = value; keys = null; }
		}
		static string FilePath => Path.Combine(Folder, "playerprefs.txt");

		static Dictionary<string, string> Keys
		{
			get {
				if (keys != null) return keys;
				keys = new Dictionary<string, string>();
				if (File.Exists(FilePath)) {
					foreach (string line in File.ReadAllLines(FilePath)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) keys[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				}
				return keys;
			}
		}

		public static void SetInt(string key, int value) { Keys[key] = "" + value; }
		public static int GetInt(string key) => Keys.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		public static void SetString(string key, string value) { Keys[key] = value ?? ""; }
		public static string GetString(string key) => Keys.TryGetValue(key, out string v) ? v : "";

		public static void Flush()
		{
			Directory.CreateDirectory(Folder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> k in Keys) lines.Add(k.Key + "\t" + k.Value.Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
	}
}
