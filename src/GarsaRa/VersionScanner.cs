using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using StringTables;

namespace AppShell
{
    public class VersionScanner
    {
        private int containing_int;
        private string containing_string;

        public int MajorVersion
        {
            get { return containing_int; }
            set { containing_int = value; }
        }

        public string ValueName
        {
            get { return containing_string; }
            set { containing_string = value; }
        }

        public VersionScanner()
        {
            int           what_system;
            string        what_release;

            ReadVersion(out what_system, out what_release);

            if (what_release.Length > 0)
            {
                what_release = what_release.Substring(0, what_release.Length - 1);
            }
            
            MajorVersion = what_system;
            ValueName = what_release;

            return;

        }

        private List<string> ReadValueNames(string s)     // gets registry data pointed to by "s"
        {
            List<string> Data_n_names;

            RegistryKey parent_key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);       
            RegistryKey regKey = parent_key.OpenSubKey(s, false);       // get the registry branch requested
            
            Data_n_names = (regKey != null) ? (regKey.GetValueNames().ToList()) : (new List<string>());     // read list of branch children 

            if (regKey != null)
            {
                regKey.Close();
            }
            parent_key.Close();
            return Data_n_names;     // return the value names of the requested branch

        }

        private List<string> ReadCurrentVersionValues()        // get the registry value names under the configured branch
        {

            return this.ReadValueNames(StringTable.GetString152());

        }

        private void ReadVersion(out int what_num, out string what_rel)      
        {
            what_num = 0;                       // start by assuming it's "invalid"
            what_rel = string.Empty;

            List<string> Reg_children = ReadCurrentVersionValues();

            foreach (string entry in Reg_children)
            {
                if (entry.EndsWith(StringTable.GetString153()) && (what_num < 7))
                {
                    what_num = 7;
                    what_rel = entry;
                }
                if (entry.EndsWith(StringTable.GetString154()) && (what_num < 8))
                {
                    what_num = 8;
                    what_rel = entry;
                }

                if (entry.EndsWith(StringTable.GetString155()) && (what_num < 9))
                {
                    what_num = 9;
                    what_rel = entry;
                }
            }
        }
    }
}
