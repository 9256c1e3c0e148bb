/*
 * Base detail window that loads one business object through UIDetailCtrl, shows it through the
 * subclass overrides DataToForm and FormToData, and writes it back on save. Display(Guid) or
 * Display(string) first calls SetupSecurity to load permissions for BusinessObject, then
 * PopulateContent picks the object by ID or code, binds it and fills the header code and title.
 * Once data is bound, text changes in the form's direct children enable Save through
 * ChildControlsChanged. Save reads the controls back through GetNewContent, saves through the
 * controller, reloads the record and refreshes ListFrm. On close, queued book scheduler rows are
 * refreshed in shared lists, and two extra system-menu items are handled in WndProc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Global;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;
using TVAMS.UTIL;
using TVAMS.BusinessServices.UCController;


namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    public partial class DetailFrm : Form, IView
    {
        #region Detail Form
        /// <summary>
        /// Holds the current model. Its Mode decides whether assigning ObjID or ObjCode selects the
        /// object, and ObjModel is read by GetValueOfProperty, Save and RefreshListFrm.
        /// </summary>
        protected UIDetailCtrl _uIDetailCtrl = new UIDetailCtrl();
        /// <summary>
        /// True only after PopulateContent has finished binding. ChildControlsChanged enables Save
        /// only when it is true, and GetNewContent clears it again.
        /// </summary>
        protected bool _boundData;

        /// <summary>
        /// Set by Display(Guid); Add resets it to Guid.Empty.
        /// </summary>
        protected System.Guid SelectedID;
        private string _info = "";
        private string _code="";
        /// <summary>
        /// Name of the model property shown as the record code. SetCodeTitle falls back to "Code"
        /// when it is empty.
        /// </summary>
        protected string _objIdentify = "";
        private bool _searchMode;
        private System.Guid _parentID = System.Guid.Empty;

        /// <summary>
        /// The Win32 system-command message and the flag for inserting by position. The two menu
        /// IDs below are inserted in DetailFrm_Load and matched in WndProc.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int MF_BYPOSITION = 0x0400;
        public const int AUTHORIZATION_MENU_ID = 1000;
        public const int AUDIT_MENU_ID = 1001;
        /// <summary>
        /// When it is not empty, LoadGridview adds this ID to NewbookSchedulerID so that its
        /// scheduler row is reloaded on close.
        /// </summary>
        public System.Guid SetSelectedID = new System.Guid();

        public IList<SearchFilter> TempFilter = new List<SearchFilter>();
        public IList<BookSchedulerModel> TempBookSchedulers = new List<BookSchedulerModel>();
        /// <summary>
        /// Static, so the queue is shared by every detail form; LoadGridview empties it after a
        /// refresh.
        /// </summary>
        public static List<Guid> NewbookSchedulerID = new List<Guid>();
        /// <summary>
        /// Called with bRevert false, it returns the window's own copy of the system menu, which
        /// InsertMenu then edits.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool InsertMenu(IntPtr hMenu, int wPosition, int wFlags, int wIDNewItem, string lpNewItem);


        /// <summary>
        /// The custom system-menu items arrive as WM_SYSCOMMAND, with their command ID in WParam.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WM_SYSCOMMAND)
            {
                switch (msg.WParam.ToInt32())
                {
                    case AUTHORIZATION_MENU_ID:
                        if (SecurityManager.IsAdminAuthorizated())
                        {
                            AuthorizationFrm frmAut = new AuthorizationFrm();
                            frmAut.Display(this.BusinessObject);
                        }
                        else
                        {
                            XtraMessageBox.Show(string.Format("Bạn không có quyền phân quyền cho form {0}", _info),
                                                "Không thể thực thi chức năng phân quyền",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                        }
                        // Returning without calling base stops default processing for the custom
                        // IDs. Every other message falls through to base.WndProc.
                        return;
                    case AUDIT_MENU_ID:
                        ShowAudit();
                        return;

                }

            }
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Used only by GetBookSchedulerList_where.
        /// </summary>
        private UCManageBookSchedulerCtrl _uCCtrl = new UCManageBookSchedulerCtrl();

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public System.Guid ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        /// <summary>
        /// Entering search mode shows only the Search button and retitles the form. Leaving it
        /// shows the other buttons again but does not restore the title.
        /// </summary>
        protected bool SearchMode
        {
            get { return _searchMode; }
            set
            {
                _searchMode = value;
                button_Search.Visible = _searchMode;
                button_Add.Visible = !_searchMode;
                button_Save.Visible = !_searchMode;
                if (_searchMode)
                {
                    this.Text = "Tìm kiếm " + _info;
                }
            }
        }


        public int NewRowsCount { get { return this._uIDetailCtrl.NewRowCount; } }
        /// <summary>
        /// An empty code shows the "new record" placeholder in the header, or the multi-select
        /// label while several IDs are edited together.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                if (string.IsNullOrEmpty(value))
                {
                    // For example, with three IDs in IDs and an empty code, the header reads the
                    // multi-select label instead of the new-record label.
                    this.detailInfrmUserCtrl2.Code = IDs != null && IDs.Count > 1 ? "[Chọn nhiều]" : "[Thêm mới]";
                }
                else
                {
                    this.detailInfrmUserCtrl2.Code = _code;
                }
            }
        }
        /// <summary>
        /// Also used in message texts and in the system-menu caption built in DetailFrm_Load, so it
        /// should be set before the form loads.
        /// </summary>
        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                this.detailInfrmUserCtrl2.DetailName = _info;
            }
        }

        /// <summary>
        /// Hooks only the form's direct children, not controls nested inside panels or user
        /// controls.
        /// </summary>
        protected virtual void AddTextChangedEvents()
        {
            foreach (Control c in Controls)
            {
                c.TextChanged += new EventHandler(ChildControlsChanged);
            }
        }

        /// <summary>
        /// Marks the form dirty. For an existing record, "*" is appended to the header code only
        /// when the Save button's state differs from _canUpdate. Example: with _canUpdate and
        /// _boundData true and Save disabled, the header becomes "ABC*" and Save is then enabled,
        /// so later edits skip the header step.
        /// </summary>
        protected virtual void ChildControlsChanged(object sender, EventArgs e)
        {
            if (!this.ISNew)
            {
                if (this.simpleButton_Save.Enabled != _canUpdate && _boundData)
                {
                    this.detailInfrmUserCtrl2.Code = this._code + ((_canUpdate && _boundData) ? "*" : "");
                    // The cast throws when the sender is not a Control. That case is caught and
                    // only written to the console.
                    try
                    {
                        ((Control)sender).Tag = "changed";
                    }
                    catch (Exception) { Console.Write("Error when assign control with tag changed"); }

                }
            }

            {
                // Runs for new and existing records alike. Save stays disabled when the user lacks
                // update rights or no data is bound.
                button_Save.Enabled = _canUpdate && _boundData;
                this.simpleButton_Save.Enabled = _canUpdate && _boundData;
                if (_boundData)
                {
                    try
                    {
                        ((Control)sender).Tag = "changed";
                    }
                    catch (Exception) { Console.Write("Error when assign control with tag changed"); }
                }
            }
        }

        public DetailFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subclasses must override both methods to copy values between controls and
        /// _uIDetailCtrl.ObjModel. The base versions throw, so PopulateContent and GetNewContent
        /// fail on the base form.
        /// </summary>
        protected virtual void DataToForm()
        {
            throw new Exception("Detail form DataToForm not implemented");
        }
        protected virtual void FormToData()
        {
            throw new Exception("Detail form FormToData not implemented");
        }

        private bool _iSNew;
        public bool ISNew
        {
            get { return _iSNew; }
            set { _iSNew = value; }
        }

        /// <summary>
        /// In Code mode, assigning ObjCode selects the model. If none is found, the user is told,
        /// the mode switches to ID and the method recurses with Guid.Empty, which opens a new,
        /// empty record.
        /// </summary>
        protected virtual void PopulateContent(System.Guid SelectedID)
        {
            if (_uIDetailCtrl.Mode == UIDetailCtrl.UIDetailMode.Code)
            {
                _uIDetailCtrl.ObjCode = Code;
                if (_uIDetailCtrl.ObjModel == null)
                {
                    XtraMessageBox.Show("Không tìm thấy " + _info + " " + Code);
                    _uIDetailCtrl.Mode = UIDetailCtrl.UIDetailMode.ID;
                    PopulateContent(System.Guid.Empty);
                }
            }
            else
            {
                // Guid.Empty means a new record. ISNew later decides whether SaveThisDetail checks
                // create or update permission.
                if (SelectedID == System.Guid.Empty)
                {
                    ISNew = true;
                }
                else
                {
                    ISNew = false;
                }
                _uIDetailCtrl.ObjID = SelectedID;
            }
            DataToForm();
            SetCodeTitle(SelectedID);
            // Set only after DataToForm and SetCodeTitle, so TextChanged events raised while the
            // controls are filled do not enable Save.
            this._boundData = true;
            // GetValueOfProperty returns null when there is no model or no such property, and the
            // title then reads just the prefix.
            this.Text = "Chi tiết " + this.GetValueOfProperty(this._objIdentify);
        }

        /// <summary>
        /// Copies the controls into the model and takes the header code from the identifying
        /// property. It throws when FormToData leaves no model. _boundData is cleared so that
        /// further change events cannot enable Save until PopulateContent runs again.
        /// </summary>
        protected void GetNewContent()
        {
            this.FormToData();
            if (_uIDetailCtrl.ObjModel == null)
            {
                throw new Exception("Can't get data from form");
            }

            Code = GetValueOfProperty(_objIdentify);
            _boundData = false;
        }

        /// <summary>
        /// Entry point by ID. It resets the Save state, _updated and ID mode, then loads
        /// permissions. Without read permission the form is closed and a message shown; otherwise
        /// the record is populated. Unlike Display(string), it does not show the form itself.
        /// </summary>
        public virtual void Display(System.Guid SelectedID)
        {                      
            if (IDs != null && IDs.Count > 1)
            {
                detailInfrmUserCtrl2.Code = "[Chọn nhiều]"; 
                // With several IDs the form opens as a new record. The later Code setter shows the
                // same multi-select label because the code is empty.
                SelectedID = System.Guid.Empty;
            }
            
            SetButtonLocations();
            this.button_Save.Enabled = false;
            this.simpleButton_Save.Enabled = false;
            _boundData = false;
            _uIDetailCtrl.Mode = UIDetailCtrl.UIDetailMode.ID;
            this.SelectedID = SelectedID;
            _updated = false;
            // Must run before PopulateContent, Add or Save, since all of them read _permission,
            // which is set here.
            this.SetupSecurity();
            if (!_permission.CanRead)
            {
                this.Close();
                XtraMessageBox.Show(string.Format("Bạn không có quyền xem thông tin chi tiết của {0}", _info), "Chi tiết " + _info, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                PopulateContent(SelectedID);
            }
        }

        /// <summary>
        /// The header code comes from the property named by _objIdentify, and ObjName comes from
        /// the "Name" property.
        /// </summary>
        private void SetCodeTitle(System.Guid SelectedID)
        {
            if (string.IsNullOrEmpty(_objIdentify))
            {
                _objIdentify = "Code";
            }

            this.Code = GetValueOfProperty(this._objIdentify);

            this._objName = GetValueOfProperty("Name");


        }

        /// <summary>
        /// Looks up a public property of the current model by reflection. The result is null when
        /// there is no model or no such property. A property that exists but holds null makes
        /// ToString throw.
        /// </summary>
        private string GetValueOfProperty(string proName)
        {
            if (_uIDetailCtrl.ObjModel == null)
                return null;

            PropertyInfo proInfo = _uIDetailCtrl.ObjModel.GetType().GetProperty(proName);
            if (proInfo != null)
            {
                return proInfo.GetValue(_uIDetailCtrl.ObjModel, null).ToString();
            }

            return null;
        }

        /// <summary>
        /// Offers to save unsaved changes first: Yes saves, No discards and Cancel aborts. Add then
        /// continues whether or not that save succeeded. It clears the ID and code and repopulates
        /// with Guid.Empty to show a new record, and it returns false on every path.
        /// </summary>
        public virtual bool Add()
        {
            if (!_permission.CanCreate)
                return false;

            // The enabled state of simpleButton_Save serves as the unsaved-changes flag.
            if (this.simpleButton_Save.Enabled)
            {
                switch (XtraMessageBox.Show(string.Format("Nội dung của {0} {1} đã thay đổi, bạn có muốn lưu nội dung hiện tại trước khi thêm {0} mới?", _info, _code), "Lưu nội dung hiện tại",
                   MessageBoxButtons.YesNoCancel,
                   MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:

                        this.Save();
                        break;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            this.SelectedID = System.Guid.Empty;
            _code = "";
            PopulateContent(System.Guid.Empty);
            this.simpleButton_Save.Enabled = false;
            return false;
        }

        /// <summary>
        /// Reset by each Display and set after a successful save, so callers can read Updated to
        /// learn whether anything was saved while the form was open.
        /// </summary>
        protected bool _updated;
        public bool Updated { get { return _updated; } }

        public System.Guid ObjID
        {
            get
            {
                return _uIDetailCtrl.ObjID;
            }
        }
        /// <summary>
        /// Virtual so subclasses can wrap it; the base only runs SaveThisDetail.
        /// </summary>
        public virtual bool Save()
        {
            return SaveThisDetail();
        }

        /// <summary>
        /// Permission is checked against create or update depending on ISNew. With several IDs,
        /// each one is loaded into ObjID and saved in turn; a failure shows an error and stops the
        /// save. The final save below then runs on whatever ObjID is current at that point.
        /// </summary>
        protected bool SaveThisDetail()
        {
            if (ISNew && !_permission.CanCreate)
                return false;
            if (!ISNew && !_permission.CanUpdate)
                return false;
            if (IDs != null && IDs.Count > 1)
            {
                for (int i = 0; i < IDs.Count; i++)
                {
                    _uIDetailCtrl.ObjID = IDs[i];
                    // FormToData writes the form's current values into the model selected for this
                    // ID, so every selected record receives the same edited fields.
                    GetNewContent();

                    if (!_uIDetailCtrl.Save())
                    {
                        XtraMessageBox.Show(_uIDetailCtrl.ErrorsMsg, "Lỗi khi lưu " + Info + " " + Code, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        simpleButton_Save.Enabled = true;
                        // Restores _boundData, which GetNewContent cleared, so that further edits
                        // can enable Save again.
                        this._boundData = true;
                        return false;
                    }
                }
            }
            GetNewContent();
            this.simpleButton_Save.Enabled = false;
            if (!_uIDetailCtrl.Save())
            {
                XtraMessageBox.Show(_uIDetailCtrl.ErrorsMsg, "Lỗi khi lưu " + Info + " " + Code, MessageBoxButtons.OK, MessageBoxIcon.Error);
                simpleButton_Save.Enabled = true;
                this._boundData = true;
                return false;
            }
            // Reloads by the saved model's ID. A new record therefore switches to ID mode with
            // ISNew false, and its assigned code appears in the header.
            this.PopulateContent(_uIDetailCtrl.ObjModel.GetID());
            this.simpleButton_Save.Enabled = false;
            this._updated = true;
            this.RefreshListFrm();
            return true;
        }

        /// <summary>
        /// Asks the owning list form to refresh just the saved row. Nothing happens when ListFrm is
        /// not set.
        /// </summary>
        protected void RefreshListFrm()
        {
            if (ListFrm != null)
            {
                ListFrm.RefreshRowData(_uIDetailCtrl.ObjModel.GetID());
            }
        }

        /// <summary>
        /// Queues SetSelectedID, then handles each queued ID that matches a row in
        /// TempBookSchedulers. That row is reloaded through GetBookSchedulerList_where, the first
        /// DTO is mapped back to a model, and the matching DTO in UIListCtrl.listBookLich is
        /// replaced. Example: queue [A] with A at index 2 replaces index 2 and A's entry in the
        /// cache.
        /// </summary>
        private void LoadGridview()
        {
            if (SetSelectedID != Guid.Empty)
            {
                NewbookSchedulerID.Add(SetSelectedID);
            }
            BookSchedulerListFrm frm = new BookSchedulerListFrm();


            if (NewbookSchedulerID.Count > 0)
            {
                for (int i = 0; i < NewbookSchedulerID.Count; i++)
                {
                    for (int j = 0; j < TempBookSchedulers.Count; j++)
                    {
                        if (NewbookSchedulerID[i] == TempBookSchedulers[j].ID)
                        {
                            IlistDTO = GetBookSchedulerList_where(TempFilter, NewbookSchedulerID[i].ToString());
                            // An empty query result leaves the row unchanged.
                            if (IlistDTO.Count > 0)
                            {

                                TempBookSchedulers[j] = (BookSchedulerModel)DataMapper.Mapper.FromDTO(IlistDTO[0]);
                                // Also replaces the matching DTO in the shared
                                // UIListCtrl.listBookLich cache; the loop stops at the first match.
                                for(int n = 0; n < UIListCtrl.listBookLich.Count; n++)
                                {
                                   BookSchedulerModel temp = (BookSchedulerModel)DataMapper.Mapper.FromDTO(UIListCtrl.listBookLich[n]);
                                   if(temp.ID == NewbookSchedulerID[i])
                                   {
                                       UIListCtrl.listBookLich[n] = IlistDTO[0];
                                       break;
                                   }

                                }

                            }
                        }
                    }
                }
                // Reached only when something was queued; with an empty queue nothing is reloaded
                // or cleared.
                frm.TempBookSchedulers = TempBookSchedulers;
                NewbookSchedulerID.Clear();
                frm.reloadGridView();
            }


        }
        /// <summary>
        /// Holds the last query result obtained in LoadGridview.
        /// </summary>
        protected IList<ObjectDTO> IlistDTO = new List<ObjectDTO>();

        private IList<ObjectDTO> GetBookSchedulerList_where(IList<SearchFilter> filters, string id)
        {

            return _uCCtrl.GetBookSchedulerList_where(filters, id);
        }
        /// <summary>
        /// Closing never really closes this window: e.Cancel is always set to true at the end and
        /// the form is hidden, so the same instance can be shown again. Cancel at the save prompt,
        /// or a save that fails, keeps it shown; otherwise LoadGridview runs and the form is hidden.
        /// </summary>
        private void DetailFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when there are unsaved changes and the form is not in search
            // mode.
            if (this.simpleButton_Save.Enabled && !SearchMode)
            {
                switch (XtraMessageBox.Show(string.Format("Nội dung của {0} {1} đã thay đổi, bạn có muốn lưu nội dung hiện tại trước khi thoát?", _info, _code), "Lưu nội dung hiện tại",
                   MessageBoxButtons.YesNoCancel,
                   MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (!this.Save())
                        {
                            e.Cancel = true;
                            return;
                        }

                        break;
                    case DialogResult.No:
                        e.Cancel = false;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;

                }
            }

            LoadGridview();
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// With Ctrl held, S saves, N adds and X closes. Without it, F8 shows the audit list, F1
        /// calls the help provider for BusinessObject and Escape closes. The designer sets
        /// KeyPreview, so the form sees these keys before the focused control does.
        /// </summary>
        private void DetailFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.S:
                        Save();
                        break;
                    case Keys.N:
                        Add();
                        break;
                    case Keys.X:
                        this.Close();
                        break;

                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F8:
                        ShowAudit();
                        break;
                    case Keys.F1:
                        string help_name = "";
                        string obj_name = this.BusinessObject;
                        help_name = Util.CallHelpProvider(help_name, obj_name);
                        break;

                    case Keys.Escape:
                        this.Close();
                        break;

                }
            }

        }

        /// <summary>
        /// Opens the audit list for the current object's ID. Reached from F8 and from the system
        /// menu.
        /// </summary>
        private void ShowAudit()
        {
            AuditObjectListFrm aof = new AuditObjectListFrm();
            aof.Display(_uIDetailCtrl.ObjID);
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void button_Add_Click(object sender, EventArgs e)
        {

            Add();
        }
        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Entry point by code. It sets Code mode and stores the code in _code directly, where
        /// PopulateContent reads it back through Code to look up the object. Unlike Display(Guid),
        /// it then shows the form modally.
        /// </summary>
        public virtual void Display(string code)
        {
            SetButtonLocations();
            this.simpleButton_Save.Enabled = false;
            _boundData = false;
            _uIDetailCtrl.Mode = UIDetailCtrl.UIDetailMode.Code;
            _code = code;
            _updated = false;
            this.SetupSecurity();
            if (!_permission.CanRead)
            {
                this.Close();
                XtraMessageBox.Show(string.Format("Bạn không có quyền xem thông tin chi tiết của {0}", _info), "Chi tiết " + _info, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                PopulateContent(SelectedID);
                ShowDialog();
            }
        }

        private void SetButtonLocations()
        {
        }

        /// <summary>
        /// Reads colours from the settings XML file when that file exists. A BackColor element sets
        /// the form background and a FooterColor element sets the footer panel, each from a "color"
        /// attribute parsed as a 32-bit ARGB integer. A missing attribute converts to 0, which is
        /// fully transparent black.
        /// </summary>
        public void LoadSettings()
        {
            string fileName = Global.Global.Settings;
            if (File.Exists(fileName))
            {
                XmlTextReader reader = new XmlTextReader(fileName);
                // With no resolver, external resources referenced by the file are not fetched.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "BackColor")
                            this.BackColor = Color.FromArgb(Convert.ToInt32(reader.GetAttribute("color")));
                        else if (reader.Name == "FooterColor")
                            panel1.BackColor = Color.FromArgb(Convert.ToInt32(reader.GetAttribute("color")));
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Copies the form into the model, then closes; the closing handler hides the form instead
        /// of disposing it.
        /// </summary>
        private void button_Search_Click(object sender, EventArgs e)
        {
            GetNewContent();
            Close();
        }
        /// <summary>
        /// Switches to search mode, loads an empty record and returns the current model converted
        /// to a DTO.
        /// </summary>
        public ObjectDTO Search()
        {
            SearchMode = true;
            Display(System.Guid.Empty);
            return DataMapper.Mapper.ToDTO(_uIDetailCtrl.ObjModel);
        }

        #endregion

        #region update control


        /// <summary>
        /// The base returns an empty list; subclasses override it to list their fields.
        /// </summary>
        public virtual IList<MyControl> GetControlFields()
        {
            IList<MyControl> arrCtrl = new List<MyControl>();
            return arrCtrl;
        }


        /// <summary>
        /// Reloads the current model by its ID and clears the dirty state. It throws when no model
        /// is loaded.
        /// </summary>
        public virtual void InvalidateContent()
        {
            this.PopulateContent(_uIDetailCtrl.ObjModel.GetID());
            this.simpleButton_Save.Enabled = false;
        }
        private string _objName="";
        public string ObjName { get { return this._objName; } }

        private System.Guid _defaultContractSection = System.Guid.Empty;
        /// <summary>
        /// Tự động chọn cơ cấu hợp đồng này, mặc định là None
        /// </summary>
        public System.Guid DefaultValueID
        {
            get { return _defaultContractSection; }
            set { _defaultContractSection = value; }
        }
        #endregion

        #region security

        private bool _canUpdate;
        public bool CanUpdate { get { return this._canUpdate; } }

        private bool _canCreate;
        public bool CanCreate { get { return this._canCreate; } }

        private bool _canDelete;
        public bool CanDelete { get { return this._canDelete; } }

        private bool _canPrint;
        public bool CanPrint { get { return this._canPrint; } }
        public string BusinessObject { get; set; }

        protected Permission _permission;
        private bool _canRead;
        /// <summary>
        /// Passes BusinessObject to the controller, fetches its Permission and caches the
        /// individual flags. It then anchors every direct child except split containers to the top
        /// left.
        /// </summary>
        public void SetupSecurity()
        {
            this._uIDetailCtrl.BusinessObject = this.BusinessObject;
            this._permission = _uIDetailCtrl.GetPermission();
            this._canRead = this._permission.CanRead;

            this._canUpdate = _permission.CanUpdate;
            this._canCreate = _permission.CanCreate;
            this._canDelete = _permission.CanDelete;
            this._canPrint = _permission.CanPrintReport;

            // Only button_Add is gated here. Save is enabled later by ChildControlsChanged through
            // _canUpdate.
            button_Add.Enabled = this._canCreate;


            for (int i = 0; i < this.Controls.Count; i++)
            {
                if ((this.Controls[i].GetType() != typeof(SplitContainer)) &&
                    (this.Controls[i].GetType() != typeof(SplitContainerControl)))
                    this.Controls[i].Anchor = AnchorStyles.Left | AnchorStyles.Top;
            }


        }

        public ListObjectsFrm ListFrm { get; set; }
        #endregion

        private void DetailFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }



        /// <summary>
        /// Looks up an object by code through the controller, which leaves the controller holding
        /// the found model. It returns the combined code and name from ObjectModel.ToCode, or an
        /// empty string when nothing matches.
        /// </summary>
        public string SearchObjCode(string str)
        {
            this._uIDetailCtrl.ObjCode = str;
            if (this._uIDetailCtrl.ObjModel != null)
                return ObjectModel.ToCode(GetValueOfProperty(this._objIdentify), GetValueOfProperty("Name"));
            else
                return "";
        }

        /// <summary>
        /// Needs the window handle, so this runs on Load. It inserts the authorization and audit
        /// items at positions 5 and 6 of the system menu, moves the DevExpress buttons into the
        /// header control and hides the standard buttons.
        /// </summary>
        private void DetailFrm_Load(object sender, EventArgs e)
        {
            IntPtr hWndMyForm = GetSystemMenu(this.Handle, false);
            InsertMenu(hWndMyForm, 5, MF_BYPOSITION, AUTHORIZATION_MENU_ID, string.Format("Phân quyền cho form {0}", _info));
            InsertMenu(hWndMyForm, 6, MF_BYPOSITION, AUDIT_MENU_ID, "Xem audit");
            detailInfrmUserCtrl2.Controls.Add(simpleButton_Add);
            detailInfrmUserCtrl2.Controls.Add(simpleButton_Save);             
            detailInfrmUserCtrl2.Controls.Add(simpleButton_Del);
            detailInfrmUserCtrl2.Controls.Add(simpleButton_Close);
            button_Add.Visible = false;
            button_Close.Visible = false;
            button_Save.Visible = false;
            detailInfrmUserCtrl2.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
        }

        /// <summary>
        /// True only for an exact type match with these three types, so subclasses of them are not
        /// excluded.
        /// </summary>
        private bool IsExcludedType(object sender)
        {
            Type t = sender.GetType();
            if (t == typeof(ButtonEditUserCtrl) || t == typeof(Panel) || t == typeof(ListObjectsUserCtrl))
                return true;
            return false;
        }

        protected void ctrl_Leave(object sender, EventArgs e)
        {
        }

        protected void ctrl_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The standard Save button stays hidden after Load but still drives state; this handler
        /// copies its enabled flag to the DevExpress Save button.
        /// </summary>
        private void button_Save_EnabledChanged(object sender, EventArgs e)
        {
            this.simpleButton_Save.Enabled = this.button_Save.Enabled;

        }

        /// <summary>
        /// With more than one ID, the form edits them together: Display opens it as new, Code shows
        /// the multi-select label, and SaveThisDetail saves each ID.
        /// </summary>
        public List<System.Guid> IDs { get; set; }

        /// <summary>
        /// True once ChildControlsChanged has tagged the control with "changed".
        /// </summary>
        protected bool IsChanged(Control ct)
        {
            return ct.Tag == "changed";
        }

    }

}
