/*
 * Base list controller that turns results from a business controller in _uCCtrl into ObjectModel
 * instances held in _objModels for display. Derived classes must assign _uCCtrl, _type and
 * _searchConfigFile in their constructors, because the ParentID setter and every query method use
 * _uCCtrl. Search, RefreshObjectModels and getDanhSachLichBook rebuild _objModels from a fresh
 * query, and getDanhSachLichBook also stores the raw DTOs in the static listBookLich.
 * setTableForBookLich then updates that cached list in place by replacing, appending or removing
 * entries, and rebuilds _objModels from it, so getDanhSachLichBook must run first.
 */
using System;
using System.Collections.Generic;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.Global;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.UIController
{
    public class UIListCtrl
    {
        protected UCManageInfoCtrl _uCCtrl;
        protected Type _type;

        /// <summary>
        /// Shared by every instance and null until getDanhSachLichBook assigns it; it holds the
        /// same list object the search returned, not a copy.
        /// </summary>
        public static IList<ObjectDTO> listBookLich;
        
        // Parent ID
        private Guid _parentID;

        public string LayoutPath
        {
            get
            {
                if (string.IsNullOrEmpty(_searchConfigFile))
                    return "";
                // Drops the last four characters as the extension, e.g. "Receipt.xml" gives
                // RefPath\Layouts\Receipt_Layout.xml.
                return string.Format("{0}\\Layouts\\{1}_Layout.xml", Global.Global.RefPath
                                    , _searchConfigFile.Substring(0, _searchConfigFile.Length - 4));
            }
        }

        public string SearchConfigFile
        {
            get { return _searchConfigFile; }
            set { _searchConfigFile = value; }
        }

        public Type ObjType
        {
            get { return _type; }
            set { _type = value; }
        }

        public IList<ObjectModel> ObjModels
        {
            get { return _objModels; }
            // The setter ignores its value. The one list created with the instance is cleared and
            // refilled in place, so a reference taken earlier sees later results.
            set { }
        }
        protected IList<ObjectModel> _objModels = new List<ObjectModel>();
        protected string _searchConfigFile = "";

        public UIListCtrl() { }

        /// <summary>
        /// Gets or sets the parent ID of the objects in this UICtrl ( Search, Update methods work ).
        /// If ParentID is Guid.Empty then don't work on the objects with the parent.
        /// </summary>
        public Guid ParentID
        {
            get { return _parentID; }
            // Also pushes the value into _uCCtrl so its parent-filtered queries use it.
            set { _parentID = value; _uCCtrl.ParentID = value; }
        }

        public void RefreshObjectModels()
        {
            IList<ObjectDTO> objList;
            // Guid.Empty means no parent filter: the full list is loaded instead of the children
            // of ParentID.
            if (ParentID == Guid.Empty)
            {
                objList = _uCCtrl.GetDTOList();
            }
            else
            {
                objList = _uCCtrl.GetDTOListByParentID(ParentID);
            }
            _objModels.Clear();
            for (int i = 0; i < objList.Count; i++)
            {
                _objModels.Add(Mapper.FromDTO(objList[i]));
            }
        }

        public IList<string> ValidationErrors
        {
            get
            {
                return _uCCtrl.ValidationErrors;
            }
        }

        public bool Delete(Guid SelectedID)
        {
            // Returns the business controller's result unchanged.
            if (_uCCtrl.Delete(SelectedID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses one of four cases from SelectedID. If it is empty and
        /// BookScheduler.NewbookSchedulerID holds a pending new ID, that record is loaded and
        /// merged into listBookLich. If it is the marker ID below, the pending deletions in
        /// BookScheduler.iddelete are applied. Any other non-empty ID refreshes that one cached
        /// record, and an empty ID with no pending ID runs a plain search. Unless a fallback search
        /// ran, _objModels is rebuilt from listBookLich at the end.
        /// </summary>
        public void setTableForBookLich(IList<SearchFilter> filters, Guid SelectedID)
        {
            bool useBookList = true;
            UCManageBookSchedulerCtrl uc = new UCManageBookSchedulerCtrl();
            _uCCtrl.ParentID = ParentID;
            IList<ObjectDTO> ret = null;
            // Compared against SelectedID only, to select the deletion case.
            Guid deleteMarkerID = new Guid("11111111-1111-1111-1111-111111111111");

            if (SelectedID == Guid.Empty && BookScheduler.NewbookSchedulerID != "")
            {
                SelectedID = new Guid(BookScheduler.NewbookSchedulerID);
                // Fetches only the record with this ID, under the same filters.
                ret = uc.GetBookSchedulerList_where(filters, SelectedID.ToString());
                bool notFound = true;
                if (ret.Count > 0)
                {
                    for (int i = 0; i < listBookLich.Count; i++)
                    {
                        // Each cached DTO is mapped to a model only to read its ID; the cast
                        // requires every cached entry to map to BookSchedulerModel.
                        BookSchedulerModel model = (BookSchedulerModel)Mapper.FromDTO(listBookLich[i]);
                        if (model.ID == SelectedID)
                        {
                            listBookLich[i] = ret[0];
                            notFound = false;
                            break;
                        }
                    }
                    // Replaces the matching cached entry, or appends the record if no entry has
                    // its ID.
                    if (notFound)
                    {
                        listBookLich.Add(ret[0]);
                    }
                }
                else
                {
                    _uCCtrl.ParentID = ParentID;
                    // When the query returns no record, this falls back to a full search and
                    // leaves listBookLich untouched.
                    IList<ObjectDTO> objList = _uCCtrl.Search(filters);
                    _objModels.Clear();
                    for (int i = 0; i < objList.Count; i++)
                    {
                        _objModels.Add(Mapper.FromDTO(objList[i]));
                    }
                    useBookList = false;
                }

                if (useBookList)
                    _objModels.Clear();

                // Recorded in both outcomes of this case.
                DetailFrm.NewbookSchedulerID.Add(SelectedID);
            }
            else if (SelectedID == deleteMarkerID)
            {
                IList<Guid> xoa = BookScheduler.iddelete;
                if (xoa.Count > 0)
                {
                    for (int i = 0; i < xoa.Count; i++)
                    {
                        // Removes at most one entry per ID; e.g. pending {A, C} on cached [A, B,
                        // C] leaves [B].
                        for (int j = 0; j < listBookLich.Count; j++)
                        {
                            BookSchedulerModel model = (BookSchedulerModel)Mapper.FromDTO(listBookLich[j]);
                            if (model.ID == xoa[i])
                            {
                                listBookLich.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    // Clearing the shared pending list keeps the same IDs from being removed again
                    // on the next call.
                    xoa.Clear();
                }
                // If the pending ID is not a valid GUID, SelectedID becomes Guid.Empty.
                Guid.TryParse(BookScheduler.NewbookSchedulerID, out SelectedID);
                ret = uc.GetBookSchedulerList_where(filters, SelectedID.ToString());
                _objModels.Clear();
            }
            else if (SelectedID != Guid.Empty)
            {
                ret = uc.GetBookSchedulerList_where(filters, SelectedID.ToString());
                for (int i = 0; i < listBookLich.Count; i++)
                {
                    BookSchedulerModel model = (BookSchedulerModel)Mapper.FromDTO(listBookLich[i]);
                    if (model.ID == SelectedID)
                    {
                        // An ID not in the cache, or a query that returns no row, leaves the cache
                        // unchanged; nothing is appended here.
                        if (ret.Count > 0)
                            listBookLich[i] = ret[0];
                        break;
                    }
                }
            }
            else
            {
                _uCCtrl.ParentID = ParentID;
                IList<ObjectDTO> objList = _uCCtrl.Search(filters);
                _objModels.Clear();
                for (int i = 0; i < objList.Count; i++)
                {
                    _objModels.Add(Mapper.FromDTO(objList[i]));
                }
                useBookList = false;
            }
            if (useBookList)
            {
                // Rebuilt from scratch so _objModels matches the cache after any replace, append
                // or removal.
                _objModels.Clear();
                for (int i = 0; i < listBookLich.Count; i++)
                {
                    _objModels.Add(Mapper.FromDTO(listBookLich[i]));
                }
            }
           
           
        }

        public void getDanhSachLichBook(IList<SearchFilter> filters)
        {
            _uCCtrl.ParentID = ParentID;
            IList<ObjectDTO> objList = _uCCtrl.Search(filters);
            // Seeds the cache that setTableForBookLich later patches.
            listBookLich = objList;
            _objModels.Clear();
            for (int i = 0; i < objList.Count; i++)
            {
                _objModels.Add(Mapper.FromDTO(objList[i]));
            }
        }

        public void Search(IList<SearchFilter> filters)
        {
            _uCCtrl.ParentID = ParentID;
            IList<ObjectDTO> objList = _uCCtrl.Search(filters);
            _objModels.Clear();
            for (int i = 0; i < objList.Count; i++)
            {
                _objModels.Add(Mapper.FromDTO(objList[i]));
            }
        }

        #region Properties

        public string BusinessObj { get; set; }

        #endregion Properties
   
        internal string GetFullCode(string txt)
        {
            return _uCCtrl.GetFullCode(txt);
        }
    }
}
