using System;
using System.Collections.Generic;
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
        private readonly List<string> _editedProperties = new List<string>();

        internal ObjectDetailFrm(UIDetailCtrl ctrl, string businessObject, string info)
        {
            _uIDetailCtrl = ctrl;
            BusinessObject = businessObject;
            Info = info;
            _objIdentify = "Code";
            Grid.Location = new Point(0, detailInfrmUserCtrl2.Bottom);
            Grid.Size = new Size(ClientSize.Width, panel1.Top - detailInfrmUserCtrl2.Bottom);
            Grid.ToolbarVisible = false;
            Grid.PropertyValueChanged += delegate(object sender, PropertyValueChangedEventArgs e)
            {
                _editedProperties.Add(e.ChangedItem.PropertyDescriptor.Name);
                ChildControlsChanged(Grid, e);
            };
            Controls.Add(Grid);
            LoadSettings();
        }

        protected override void DataToForm()
        {
            Grid.SelectedObject = _uIDetailCtrl.ObjModel;
            _editedProperties.Clear();
        }

        /// <summary>
        /// The grid edits the model it shows. When DetailFrm saves several IDs it loads each record
        /// into ObjModel in turn, and the edited properties are copied onto it.
        /// </summary>
        protected override void FormToData()
        {
            if (Grid.SelectedObject == _uIDetailCtrl.ObjModel)
                return;
            foreach (string name in _editedProperties)
            {
                System.Reflection.PropertyInfo property = Grid.SelectedObject.GetType().GetProperty(name);
                property.SetValue(_uIDetailCtrl.ObjModel, property.GetValue(Grid.SelectedObject, null), null);
            }
        }

        /// <summary>Loads the record and shows the screen until it is closed.</summary>
        public override void Display(Guid SelectedID)
        {
            base.Display(SelectedID);
            if (_permission.CanRead && !Visible)
                ShowDialog();
        }

        /// <summary>
        /// DetailFrm hides instead of closing. Mono then ends ShowDialog but leaves the other windows
        /// disabled, so they are enabled again here.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal)
            {
                foreach (Form form in Application.OpenForms)
                    form.Enabled = true;
            }
        }
    }
}
