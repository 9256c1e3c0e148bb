// Stand-in for the DevExpress controls that DetailFrm's designer uses. DevExpress is not served by
// any registry; these are plain WinForms types with only the members the program calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A plain Button that carries a SuperTip.</summary>
    public class SimpleButton : Button
    {
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

    /// <summary>Only named with typeof by DetailFrm.SetupSecurity.</summary>
    public class SplitContainerControl : SplitContainer
    {
    }

    /// <summary>Shows a plain MessageBox and returns its answer.</summary>
    public static class XtraMessageBox
    {
        /// <summary>Set by a test to answer instead of the user; null shows the box.</summary>
        public static Func<string, DialogResult> Reply;

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (Reply != null)
                return Reply(text);
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.Utils
{
    public class ToolTipTitleItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        private readonly List<ToolTipTitleItem> _items = new List<ToolTipTitleItem>();
        public List<ToolTipTitleItem> Items { get { return _items; } }
    }
}
