using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OutlookHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ListLeaker.Tests
{
    /// <summary>
    /// The add-in, loaded once by the Outlook stand-in over a mail store in a new temporary folder.
    /// </summary>
    internal static class AddIn
    {
        internal static readonly string Store = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        internal static readonly HostWindow Host = Load();

        private static HostWindow Load()
        {
            File.WriteAllText(Path.Combine(Store, "account.txt"), "owner@example.com");
            return new HostWindow(Store, typeof(Globals).Assembly.Location);
        }

        /// <summary>Empties the store, then puts these test messages in its Inbox.</summary>
        internal static void Reset(params string[] inbox)
        {
            foreach (var folder in new[] { "Inbox", "Sent" }.Select(name => Path.Combine(Store, name)).Where(Directory.Exists))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(Path.Combine(Store, "Inbox"));
            foreach (var message in inbox)
                File.Copy(Data(message), Path.Combine(Store, "Inbox", message));
        }

        internal static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        internal static List<string> Sent()
        {
            var sent = Path.Combine(Store, "Sent");
            return Directory.Exists(sent) ? Directory.GetFiles(sent).OrderBy(f => f).Select(File.ReadAllText).ToList() : new List<string>();
        }

        internal static string Csv(params string[] rows)
        {
            var path = Path.Combine(Store, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, rows);
            return path;
        }
    }
}
