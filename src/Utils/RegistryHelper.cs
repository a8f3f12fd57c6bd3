using Microsoft.Win32;

namespace ScheduleSend.Utils
{
    /// <summary>
    /// Keeps the add-in's settings in its own key under HKEY_CURRENT_USER\Software.
    /// </summary>
    public static class RegistryHelper
    {
        private const string AddInKey = @"Software\List Leaker";

        /// <summary>
        /// Creates the add-in's key, or with a name the key of that name below it.
        /// </summary>
        public static void CreateRegistryKey(string name)
        {
            Registry.CurrentUser.CreateSubKey(name == null ? AddInKey : AddInKey + @"\" + name).Dispose();
        }

        /// <summary>
        /// Null when the value is absent.
        /// </summary>
        public static string GetString(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(AddInKey))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        public static void SetString(string name, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(AddInKey))
            {
                key.SetValue(name, value);
            }
        }
    }
}
