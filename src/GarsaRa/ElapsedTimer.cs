using System;
using StringTables;

namespace AppShell
{

    class ElapsedTimer
    {
        private DateTime invocation_time;

        public ElapsedTimer()                      // constructor
        {
            invocation_time = DateTime.Now;
        }

        public string FormatElapsed(string s)     // time elapsed since the timer started, after string <s>
        {
            // Only the minute, second and millisecond parts are shown, so whole hours are dropped:
            // 1 h 2 min 3 s shows as 2 min 3 s.
            TimeSpan elapsed = DateTime.Now - invocation_time;

            string time_span = string.Format(StringTable.GetString156(), elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds);
            // s must not be null. Padding to 40 characters keeps the times aligned in a column.
            return string.Format(StringTable.GetString157(), s.PadRight(40), time_span);

        }
    }
}
