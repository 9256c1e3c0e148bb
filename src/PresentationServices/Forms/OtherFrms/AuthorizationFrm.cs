/*
 * Builds a grid with one row for each user from SecurityManager.GetUsers and one checkbox column
 * for each right. Display fills each row from that user's current Permission on the business
 * object it receives. Clicking save writes every row back through SecurityManager.SetPermission
 * and closes the form. Display must run before SaveRights, because SaveRights uses the business
 * object that Display stored.
 */
using System;
using System.Windows.Forms;
using TVAMS.Security;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Sets each known user's five rights (read, create, update, delete, print) on one business object.
    /// </summary>
    public class AuthorizationFrm : Form
    {
        /// <summary>
        /// These are the headers of the checkbox columns in cell order 1 to 5. Display fills the
        /// cells, and SaveRights reads them back, in that same order: read, create, update, delete,
        /// print.
        /// </summary>
        private static readonly string[] RightNames = { "Xem", "Thêm", "Sửa", "Xóa", "In" };
        private readonly DataGridView _grid = new DataGridView();
        private string _businessObject;

        public AuthorizationFrm()
        {
            Width = 560;
            Height = 360;
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("UserName", "Người dùng");
            _grid.Columns[0].ReadOnly = true;
            foreach (string right in RightNames)
                _grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = right });
            Button save = new Button { Text = "Lưu", Dock = DockStyle.Bottom };
            save.Click += delegate { SaveRights(); Close(); };
            Controls.Add(_grid);
            Controls.Add(save);
        }

        public void Display(string businessObject)
        {
            _businessObject = businessObject;
            Text = "Phân quyền cho " + businessObject;
            _grid.Rows.Clear();
            foreach (string user in SecurityManager.GetUsers())
            {
                Permission p = SecurityManager.GetPermission(user, businessObject);
                _grid.Rows.Add(user, p.CanRead, p.CanCreate, p.CanUpdate, p.CanDelete, p.CanPrintReport);
            }
            ShowDialog();
        }

        internal void SaveRights()
        {
            // Commits the cell being edited, so a checkbox the user has just clicked counts in the
            // values read below.
            _grid.EndEdit();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                // Convert.ToBoolean turns an unset (null) cell into false, so a right never ticked
                // is saved as not granted.
                Func<int, bool> right = i => Convert.ToBoolean(row.Cells[i].Value);
                SecurityManager.SetPermission((string)row.Cells[0].Value, _businessObject, new Permission
                {
                    CanRead = right(1), CanCreate = right(2), CanUpdate = right(3), CanDelete = right(4), CanPrintReport = right(5)
                });
            }
        }
    }
}
