/*
 * Appends time-stamped messages to SSMSFather.Dbg.txt in the current working directory, filtered
 * by a level read from HKLM\Software\SSMS++ value DebugLevel. The single instance is created by
 * the first Output call and kept in g_DebugHelp; its writer stays open, and every line is flushed
 * as soon as it is written. Output swallows every exception, so logging never raises an error to
 * its callers.
 */
using System;
using Microsoft.Win32;
using System.IO;


namespace SSMSFather
{
    class DebugHelp
    {
        // singleton, ugh.
        public static DebugHelp g_DebugHelp;

        public enum DebugLevel
        {
            DebugNone = 0,
            DebugErrors = 1,
            DebugExtreme = 2,
        }
        private DebugLevel _lvl;
        private StreamWriter _sw;

        public DebugLevel Level
        {
            get { return _lvl;}
            set { _lvl = value;}
        }

        public DebugHelp()
        {
            _lvl = DebugLevel.DebugNone;

            // Overwrites any existing log and runs before the registry read, so the file exists
            // even at DebugNone. If this throws, the constructor fails, g_DebugHelp stays null and
            // the next Output call tries again.
            _sw = new StreamWriter(".\\SSMSFather.Dbg.txt");

            try
            {
                RegistryKey rk;
                rk = Registry.LocalMachine.OpenSubKey("Software\\SSMS++", true);
                // A missing key makes rk null, and a value that is not an integer makes the cast
                // fail; both land in the catch and select DebugNone.
                int iLevel = (int)rk.GetValue("DebugLevel", (int)DebugLevel.DebugNone);
                // Only 0, 1 and 2 are kept; any other number, such as 5, becomes DebugNone.
                switch(iLevel)
                {
                    case (int)DebugLevel.DebugNone:
                        break;
                    case (int)DebugLevel.DebugErrors:
                        break;
                    case (int)DebugLevel.DebugExtreme:
                        break;
                    default:
                        iLevel = (int)DebugLevel.DebugNone;
                        break;
                }
                Level = (DebugLevel)iLevel;
            }
            catch(Exception)
            {
                Level = DebugLevel.DebugNone;
            }
        }

        private void OutputString(string sz)
        {
            // DateTime.Now is formatted with the current culture.
            _sw.WriteLine(DateTime.Now + " > " + sz);
            _sw.Flush();
        }

        public static void Output(string s, DebugLevel lvl)
        {
            try
            {
                if (g_DebugHelp == null)
                {
                    g_DebugHelp = new DebugHelp();
                }
                // A message is written when its level is at most the configured one. With
                // DebugNone (0), no message passes; DebugExtreme writes errors too.
                if (lvl <= g_DebugHelp.Level)
                {
                    g_DebugHelp.OutputString(s);
                }
            }
            catch (Exception )
            {
            }
        } 
    }
}
