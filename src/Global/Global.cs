using System;
using System.IO;

namespace TVAMS.Global
{
    /// <summary>
    /// Paths of the files the program ships beside its exe.
    /// </summary>
    public static class Global
    {
        /// <summary>Folder of the program's reference files (settings, schema, help, keys).</summary>
        public static string RefPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reference"); }
        }

        /// <summary>Path of the settings XML that DetailFrm.LoadSettings reads.</summary>
        public static string Settings
        {
            get { return Path.Combine(RefPath, "Global.Settings"); }
        }
    }
}
