using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// The booking list. It lists through getDanhSachLichBook and, after a booking's detail screen
    /// closes or a booking is deleted, follows the change through setTableForBookLich.
    /// </summary>
    public class BookSchedulerListFrm : ListObjectsFrm
    {
        private static readonly Guid DeleteMarkerID = new Guid("11111111-1111-1111-1111-111111111111");

        /// <summary>The booking list that is open, which reloadGridView brings up to date.</summary>
        private static BookSchedulerListFrm _opened;

        public IList<BookSchedulerModel> TempBookSchedulers = new List<BookSchedulerModel>();

        public BookSchedulerListFrm() : base(new UIBookSchedulerListCtrl(), "Lịch book")
        {
            AddButton("Thêm mới", delegate { OpenBooking(Guid.Empty); });
            AddButton("Mở", delegate { OpenSelected(); });
            _grid.CellDoubleClick += delegate { OpenSelected(); };
            Shown += delegate { _opened = this; };
            FormClosed += delegate { if (_opened == this) _opened = null; };
        }

        internal override void RunSearch()
        {
            _ctrl.getDanhSachLichBook(Filters());
            ShowBookings();
        }

        protected override void AfterDelete()
        {
            _ctrl.setTableForBookLich(Filters(), DeleteMarkerID);
            ShowBookings();
        }

        private void OpenSelected()
        {
            if (SelectedID != Guid.Empty)
                OpenBooking(SelectedID);
        }

        /// <summary>
        /// Opens a booking (Guid.Empty: a new one); each save reloads this list, and after the
        /// screen closes the list follows what it did.
        /// </summary>
        internal void OpenBooking(Guid id)
        {
            ObjectDetailFrm frm = new ObjectDetailFrm(new UIBookSchedulerCtrl(), "BookScheduler", "lịch book");
            frm.SetSelectedID = id;
            frm.ListFrm = this;
            frm.TempFilter = Filters();
            frm.TempBookSchedulers = TempBookSchedulers;
            frm.Display(id);
            _ctrl.setTableForBookLich(frm.TempFilter, id);
            ShowBookings();
        }

        private void ShowBookings()
        {
            TempBookSchedulers = _ctrl.ObjModels.Cast<BookSchedulerModel>().ToList();
            ShowRows(TempBookSchedulers);
        }

        /// <summary>Shows the open list's TempBookSchedulers again.</summary>
        public void reloadGridView()
        {
            BookSchedulerListFrm list = _opened ?? this;
            list.ShowRows(list.TempBookSchedulers);
        }
    }
}
