namespace WorkAround.IO
{
	/// <summary>
	/// Whole-file text reads and writes, through System.IO.File.
	/// </summary>
	public static class File
	{
		public static string ReadAllText(string path)
		{
			return System.IO.File.ReadAllText(path);
		}

		public static void WriteAllText(string path, string contents)
		{
			System.IO.File.WriteAllText(path, contents);
		}
	}
}
