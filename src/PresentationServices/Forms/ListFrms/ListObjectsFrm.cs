/*
 * ListObjectsFrm is a generic list window for any UIListCtrl. It builds grid columns from the
 * model type's properties and offers a search over the properties the DTO also has. It deletes the
 * selected record through the controller. Each row's Tag holds its model, which SelectedID and
 * RefreshRowData read back. RunSearch and AfterDelete are virtual, so a subclass can change how
 * the list reloads; the first search runs on Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// The list screen of a UIListCtrl: one column per property of its ObjType headed by the
    /// property's Description; the user searches one column for a value and deletes the selected row.
    /// </summary>
    public class ListObjectsFrm : Form
    {
        protected readonly UIListCtrl _ctrl;
        protected readonly DataGridView _grid = new DataGridView();
        private readonly FlowLayoutPanel _bar = new FlowLayoutPanel();
        private readonly ComboBox _field = new ComboBox();
        private readonly TextBox _value = new TextBox();
        /// <summary>
        /// These are the model properties in reflection order. ShowRows fills cells in this same
        /// order, which is the order the constructor added the columns.
        /// </summary>
        private readonly PropertyInfo[] _columns;
        /// <summary>
        /// Holds only the properties the DTO also declares, without ID. The combo box lists them in
        /// the same order, so its SelectedIndex indexes this list.
        /// </summary>
        private readonly List<PropertyInfo> _searchFields;

        public ListObjectsFrm(UIListCtrl ctrl, string title)
        {
            _ctrl = ctrl;
            Text = title;
            Width = 760;
            Height = 480;
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.MultiSelect = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _columns = ctrl.ObjType.GetProperties();
            foreach (PropertyInfo p in _columns)
                _grid.Columns.Add(p.Name, Header(p));
            // The model type must have an ID property; otherwise Columns["ID"] is null and this
            // line throws.
            _grid.Columns["ID"].Visible = false;

            // Mapper.DTOType reads the return type of the model's static ToDTO.
            Type dtoType = Mapper.DTOType(ctrl.ObjType);
            _searchFields = _columns.Where(p => dtoType.GetProperty(p.Name) != null && p.Name != "ID").ToList();
            _field.DropDownStyle = ComboBoxStyle.DropDownList;
            _field.Items.AddRange(_searchFields.Select(p => (object)Header(p)).ToArray());
            // With no searchable field, SelectedIndex stays -1.
            if (_field.Items.Count > 0)
                _field.SelectedIndex = 0;

            _bar.Dock = DockStyle.Top;
            _bar.Height = 34;
            _bar.Controls.Add(_field);
            _bar.Controls.Add(_value);
            AddButton("Tìm", delegate { RunSearch(); });
            AddButton("Xóa", delegate { DeleteSelected(); });
            Controls.Add(_grid);
            Controls.Add(_bar);
        }

        /// <summary>
        /// Buttons are added to the top bar after the search controls, in call order, so a
        /// subclass's buttons follow the base buttons.
        /// </summary>
        protected void AddButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            _bar.Controls.Add(button);
        }

        private static string Header(PropertyInfo p)
        {
            // A [Description] on the property supplies the column header and the combo text;
            // without one, the property name is used.
            DescriptionAttribute d = (DescriptionAttribute)Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
            return d == null ? p.Name : d.Description;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first search runs on load rather than in the constructor, so a subclass's
            // RunSearch override runs after its constructor has finished.
            RunSearch();
        }

        /// <summary>The criteria typed in: the chosen column contains the value.</summary>
        protected IList<SearchFilter> Filters()
        {
            List<SearchFilter> filters = new List<SearchFilter>();
            // Empty text gives no filter, so every record is listed; any other text is passed
            // exactly as typed, spaces included.
            if (_value.Text != "")
                filters.Add(new SearchFilter(_searchFields[_field.SelectedIndex].Name, _value.Text));
            return filters;
        }

        internal virtual void RunSearch()
        {
            _ctrl.Search(Filters());
            ShowRows(_ctrl.ObjModels);
        }

        protected void ShowRows(IEnumerable<ObjectModel> models)
        {
            // Clearing the grid drops the current selection; RefreshRowData selects a row again
            // afterwards.
            _grid.Rows.Clear();
            foreach (ObjectModel model in models)
            {
                object[] values = _columns.Select(p => p.GetValue(model, null)).ToArray();
                // Rows.Add returns the new row's index. The model is kept in Tag so that
                // SelectedID reads its ID without parsing cells.
                _grid.Rows[_grid.Rows.Add(values)].Tag = model;
            }
        }

        internal Guid SelectedID
        {
            // Guid.Empty means no row is selected.
            get { return _grid.CurrentRow == null ? Guid.Empty : ((ObjectModel)_grid.CurrentRow.Tag).GetID(); }
        }

        /// <summary>Deletes the selected record, or shows why it was refused.</summary>
        internal void DeleteSelected()
        {
            if (_grid.CurrentRow == null)
                return;
            if (!_ctrl.Delete(SelectedID))
            {
                // The controller's ValidationErrors give the reasons, one per line.
                XtraMessageBox.Show(string.Join(Environment.NewLine, _ctrl.ValidationErrors), "Không xóa được", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This runs only after a successful delete.
            AfterDelete();
        }

        protected virtual void AfterDelete()
        {
            // By default the current search runs again; subclasses may refresh another way.
            RunSearch();
        }

        /// <summary>Reloads the list and selects the row of that record.</summary>
        public void RefreshRowData(Guid id)
        {
            RunSearch();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                // If several rows share the ID, the last one ends up selected; if none does, the
                // selection stays where RunSearch left it. The first visible cell is used because
                // the hidden ID column cannot hold the current cell.
                if (((ObjectModel)row.Tag).GetID() == id)
                    _grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            }
        }
    }
}
