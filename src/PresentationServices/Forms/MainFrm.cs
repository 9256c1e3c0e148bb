/*
 * MainFrm builds the MDI main window and its three menus. Each list entry opens a new
 * ListObjectsFrm as an MDI child around one controller, created when the menu is built, so every
 * reopening of that list reuses the same controller. Each detail entry creates a fresh controller
 * and ObjectDetailFrm on every click and usually asks for a code first. The system menu opens the
 * print settings dialog modally.
 */
using System;
using System.Windows.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms
{
    /// <summary>The main window: its menu opens every list, detail and settings screen.</summary>
    public class MainFrm : Form
    {
        private readonly MenuStrip _menu = new MenuStrip();

        public MainFrm()
        {
            Text = "Quản lý quảng cáo truyền hình";
            Width = 900;
            Height = 600;
            // Lets the list windows open inside this window, which Show does by setting MdiParent.
            IsMdiContainer = true;

            ToolStripMenuItem lists = Menu("Danh mục");
            AddList(lists, "Kênh", new UIChanelListCtrl());
            AddList(lists, "Điều khoản thanh toán", new UIPaymentTermListCtrl());
            AddList(lists, "Chương trình", new UIProgramListCtrl());
            AddList(lists, "Hóa đơn", new UIReceiptListCtrl());
            AddList(lists, "Quy tắc", new UIRuleListCtrl());
            AddList(lists, "Sub-block", new UISubBlockListCtrl());
            // The booking list uses its own form subclass instead of the generic list, and each
            // click creates a new one.
            lists.DropDownItems.Add("Lịch book", null, delegate { Show(new BookSchedulerListFrm()); });

            ToolStripMenuItem details = Menu("Chi tiết");
            AddDetail(details, "Loại hợp đồng", "ContractType", () => new UIContractTypeCtrl());
            AddDetail(details, "Điều khoản hợp đồng", "ContractSection", () => new UIContractSectionCtrl());
            AddDetail(details, "Playlist", "Playlist", () => new UIPlaylistCtrl());
            AddDetail(details, "Bảng giá", "PriceDetail", () => new UIPriceDetailCtrl());
            AddDetail(details, "Chính sách ưu tiên", "PriorityPolicy", () => new UIPriorityPolicyCtrl());

            Menu("Hệ thống").DropDownItems.Add("Cấu hình in", null, delegate { new ReportConfigurationFrm().ShowDialog(); });
            MainMenuStrip = _menu;
            Controls.Add(_menu);
        }

        private ToolStripMenuItem Menu(string text)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            _menu.Items.Add(item);
            return item;
        }

        private void Show(Form frm)
        {
            // Making the form an MDI child keeps it inside the main window.
            frm.MdiParent = this;
            frm.Show();
        }

        private void AddList(ToolStripMenuItem menu, string text, UIListCtrl ctrl)
        {
            // The ctrl passed in is captured here, so all windows opened from this entry share it.
            menu.DropDownItems.Add(text, null, delegate { Show(new ListObjectsFrm(ctrl, text)); });
        }

        /// <summary>Asks for a code: a code opens that record, an empty one a new record.</summary>
        private void AddDetail(ToolStripMenuItem menu, string text, string businessObject, Func<UIDetailCtrl> ctrl)
        {
            menu.DropDownItems.Add(text, null, delegate
            {
                ObjectDetailFrm frm = new ObjectDetailFrm(ctrl(), businessObject, text);
                // Playlist never asks for a code: the prompt is skipped and a new record opens
                // every time.
                string code = businessObject == "Playlist" ? "" : AskCode(text);
                // null means the prompt was closed without OK, so nothing opens.
                if (code == null)
                    return;
                // An empty code opens a new record as Guid.Empty; any other code goes to the
                // Display overload that takes a string.
                if (code == "")
                    frm.Display(Guid.Empty);
                else
                    frm.Display(code);
            });
        }

        private static string AskCode(string text)
        {
            using (Form ask = new Form())
            {
                ask.Text = text;
                ask.Width = 340;
                ask.Height = 130;
                ask.FormBorderStyle = FormBorderStyle.FixedDialog;
                Label label = new Label { Text = "Mã (để trống để thêm mới):", Left = 10, Top = 10, Width = 300 };
                TextBox code = new TextBox { Left = 10, Top = 32, Width = 200 };
                Button ok = new Button { Text = "Mở", Left = 220, Top = 30, DialogResult = DialogResult.OK };
                ask.Controls.AddRange(new Control[] { label, code, ok });
                ask.AcceptButton = ok;
                // Only the OK button, or Enter through AcceptButton, returns the typed text;
                // closing the box returns null. The text is read before the using block disposes
                // the dialog.
                return ask.ShowDialog() == DialogResult.OK ? code.Text : null;
            }
        }
    }
}
