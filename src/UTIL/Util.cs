using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TVAMS.UTIL
{
    public static class Util
    {
        /// <summary>A code as it is stored: trimmed and upper-cased.</summary>
        public static string StandardString(string s)
        {
            return (s ?? "").Trim().ToUpper();
        }

        /// <summary>
        /// Shows the help page of a business object from the Help folder of the reference files and
        /// returns its path.
        /// </summary>
        public static string CallHelpProvider(string helpName, string objName)
        {
            helpName = Path.Combine(Global.Global.RefPath, "Help", objName + ".txt");
            if (File.Exists(helpName))
                XtraMessageBox.Show(File.ReadAllText(helpName), "Trợ giúp " + objName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return helpName;
        }
    }

    public static class DateTimeUtil
    {
        private static readonly string[] _vnDays =
            { "Chủ nhật", "Thứ hai", "Thứ ba", "Thứ tư", "Thứ năm", "Thứ sáu", "Thứ bảy" };

        public static string GetVNDay(DateTime date)
        {
            return _vnDays[(int)date.DayOfWeek];
        }
    }
}
