/*
 * Shows, in a read-only grid that fills the dialog, the rows Audit.GetByObjectID returns for one
 * record ID. Display sets the title and binds the grid before it opens the dialog modally, so the
 * grid already holds the rows when it first appears.
 */
using System;
using System.Windows.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>Lists who saved or deleted one record, and when.</summary>
    public class AuditObjectListFrm : Form
    {
        private readonly DataGridView _grid = new DataGridView();

        public AuditObjectListFrm()
        {
            Width = 520;
            Height = 320;
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(_grid);
        }

        public void Display(Guid objID)
        {
            Text = "Audit " + objID;
            _grid.DataSource = Audit.GetByObjectID(objID);
            ShowDialog();
        }
    }
}
