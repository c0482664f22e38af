using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using StringTables;

namespace AppShell
{
    public class VersionScanner
    {
        private int majorVersion;
        private string valueName;

        public int MajorVersion
        {
            get { return majorVersion; }
            set { majorVersion = value; }
        }

        public string ValueName
        {
            get { return valueName; }
            set { valueName = value; }
        }

        public VersionScanner()
        {
            int major;
            string folder;

            ReadVersion(out major, out folder);

            if (folder.Length > 0)
            {
                // Drops the last character of the matched value name; an empty name is left as is.
                folder = folder.Substring(0, folder.Length - 1);
            }
            
            MajorVersion = major;
            ValueName = folder;

            return;

        }

        private List<string> ReadValueNames(string s)     // gets registry data pointed to by "s"
        {
            List<string> valueNames;

            // The 64-bit view is read even when the process runs as 32-bit.
            RegistryKey parent_key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);       
            RegistryKey regKey = parent_key.OpenSubKey(s, false);       // get the registry branch requested
            
            // A missing key gives an empty list, so major stays 0 and MainForm shows no status.
            valueNames = (regKey != null) ? (regKey.GetValueNames().ToList()) : (new List<string>());     // read list of branch children 

            if (regKey != null)
            {
                regKey.Close();
            }
            parent_key.Close();
            return valueNames;     // return the value names of the requested branch

        }

        private List<string> ReadCurrentVersionValues()        // get the registry value names under the configured branch
        {

            return this.ReadValueNames(StringTable.GetString152());

        }

        private void ReadVersion(out int major, out string folder)      
        {
            // 0 means no match. MainForm only reports versions above 0.
            major = 0;                       // start by assuming it's "invalid"
            folder = string.Empty;

            List<string> folders = ReadCurrentVersionValues();

            foreach (string entry in folders)
            {
                // The major < n guards make the highest match win whatever the value order. For
                // example, names matching the 9 and 7 suffixes give 9. Among equal majors, the
                // first match is kept.
                if (entry.EndsWith(StringTable.GetString153()) && (major < 7))
                {
                    major = 7;
                    folder = entry;
                }
                if (entry.EndsWith(StringTable.GetString154()) && (major < 8))
                {
                    major = 8;
                    folder = entry;
                }

                if (entry.EndsWith(StringTable.GetString155()) && (major < 9))
                {
                    major = 9;
                    folder = entry;
                }
            }
        }
    }
}
