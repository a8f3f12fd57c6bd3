using System;
using System.IO;

namespace ListLeaker
{
    /// <summary>
    /// Appends errors to Error.log in the "List Leaker" folder under the roaming application-data
    /// directory, beside the drop files of UCRegistration.
    /// </summary>
    public class Logger
    {
        internal static string LogPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "List Leaker", "Error.log"); }
        }

        public void LogError(Exception ex)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogPath));
            File.AppendAllText(LogPath, string.Format("{0}: {1}{2}", DateTime.Now, ex, Environment.NewLine));
        }
    }
}
