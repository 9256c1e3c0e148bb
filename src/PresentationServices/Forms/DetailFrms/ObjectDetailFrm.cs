using System;
using System.Drawing;
using System.Windows.Forms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// The detail screen of any entity: its model is edited in a PropertyGrid, and every edit goes
    /// through ChildControlsChanged as a text change does on a classic detail form.
    /// </summary>
    public class ObjectDetailFrm : DetailFrm
    {
        internal readonly PropertyGrid Grid = new PropertyGrid();

        internal ObjectDetailFrm(UIDetailCtrl ctrl, string businessObject, string info)
        {
            _uIDetailCtrl = ctrl;
            BusinessObject = businessObject;
            Info = info;
            Grid.Location = new Point(0, detailInfrmUserCtrl2.Bottom);
            Grid.Size = new Size(ClientSize.Width, panel1.Top - detailInfrmUserCtrl2.Bottom);
            Grid.ToolbarVisible = false;
            Grid.PropertyValueChanged += delegate(object sender, PropertyValueChangedEventArgs e) { ChildControlsChanged(Grid, e); };
            Controls.Add(Grid);
            LoadSettings();
        }

        protected override void DataToForm()
        {
            Grid.SelectedObject = _uIDetailCtrl.ObjModel;
        }

        /// <summary>The grid edits ObjModel itself, so there is nothing to copy back.</summary>
        protected override void FormToData()
        {
        }

        /// <summary>Loads the record and shows the screen until it is closed.</summary>
        public override void Display(Guid SelectedID)
        {
            base.Display(SelectedID);
            if (_permission.CanRead && !Visible)
                ShowDialog();
        }
    }
}
