using System.Drawing;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    /// <summary>
    /// Header of a detail screen: the record's code (or "[Thêm mới]") and the screen's name; the
    /// detail form moves its buttons into it on Load.
    /// </summary>
    public class DetailInfrmUserCtrl : UserControl
    {
        private readonly Label _code = new Label();
        private readonly Label _detailName = new Label();

        public DetailInfrmUserCtrl()
        {
            _code.Location = new Point(10, 6);
            _code.AutoSize = true;
            _code.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            _detailName.Location = new Point(12, 34);
            _detailName.AutoSize = true;
            Controls.Add(_code);
            Controls.Add(_detailName);
        }

        public string Code
        {
            get { return _code.Text; }
            set { _code.Text = value; }
        }

        public string DetailName
        {
            get { return _detailName.Text; }
            set { _detailName.Text = value; }
        }
    }

    /// <summary>A button-edit field; DetailFrm leaves it out of change tracking.</summary>
    public class ButtonEditUserCtrl : UserControl
    {
    }

    /// <summary>An embedded list; DetailFrm leaves it out of change tracking.</summary>
    public class ListObjectsUserCtrl : UserControl
    {
    }

    /// <summary>One field of a detail form, as GetControlFields lists them.</summary>
    public class MyControl
    {
    }
}
