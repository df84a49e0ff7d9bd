using System;
using System.IO;

namespace SharedTypes
{
	public static class FileUtils
	{
		/// <summary>
		/// The path of a file in the program's own folder.
		/// </summary>
		public static string GetExePath( string relPath )
		{
			return Path.Combine( AppDomain.CurrentDomain.BaseDirectory, relPath );
		}

		/// <summary>
		/// The path of a file in the user's data folder, which is created when missing.
		/// </summary>
		public static string GetUserPath( string fileName )
		{
			string folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "PcTexting" );
			Directory.CreateDirectory( folder );
			return Path.Combine( folder, fileName );
		}
	}
}
