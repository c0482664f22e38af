using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using StringTables;

namespace AppShell
{
    public static class UpdateChecker
    {
        

        //returns true if an update is needed
        public static bool IsUpdateAvailable()
        {
            // Any download failure yields an empty page, then an empty version, and so false.
            string upstreamVersion = FindReleaseValue(SplitTags(DownloadPage(StringTable.GetString158())));
            // This is an exact string comparison with the file version. Any difference, including
            // an older published version, counts as an update.
            return (!string.IsNullOrWhiteSpace(upstreamVersion) && upstreamVersion != GetCurrentVersion());
        }

        private static string DownloadPage(string u)
        {
            string r = string.Empty;
            // Every exception is swallowed, and a non-OK status also leaves the result empty.
            try
            {
                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(u);
                hwr.UserAgent = StringTable.GetString29();
                HttpWebResponse resp = (HttpWebResponse)hwr.GetResponse();
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    Stream s = resp.GetResponseStream();
                    StreamReader sr = null;
                    // Without a charset header, StreamReader falls back to UTF-8 with
                    // byte-order-mark detection.
                    if (resp.CharacterSet == null)
                    {
                        sr = new StreamReader(s);
                    }
                    else
                    {
                        sr = new StreamReader(s, Encoding.GetEncoding(resp.CharacterSet));
                    }
                    r = sr.ReadToEnd();
                    resp.Close();
                    sr.Close();
                    s.Close();
                }
            }
            catch
            {
                //didn't work
            }
            return r;
        }

        //split up the data by angle brackets
        private static List<string> SplitTags(string p)
        {
            // Tags and text alternate after the split. For example, "<b> 1.2 </b>" gives "b",
            // "1.2", "/b" once blank parts are dropped and the rest is trimmed and lowercased.
            string[] parts = p.Split(new char[] { '<', '>' });
            List<string> r = new List<string>();
            foreach (string s in parts)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    r.Add(s.Trim().ToLower());
                }
            }
            return r;
        }

        //get the published version from the data
        private static string FindReleaseValue(List<string> s)
        {
            for (int x = 0; x < s.Count; x++)
            {
                // The pattern is opening marker, value, closing marker, and the first match wins.
                // The x + 2 bound keeps s[x + 2] inside the list.
                if (s[x] == StringTable.GetString159() && x + 2 < s.Count && s[x +2] == StringTable.GetString160())
                {
                    return s[x+1];
                }
            }
            return string.Empty;
        }
        
        private static string GetCurrentVersion()
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }
    }
}
