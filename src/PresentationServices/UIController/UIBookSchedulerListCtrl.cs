using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// List screen for bookings, with its search fields set from BookScheduler.xml.
    /// </summary>
    public class UIBookSchedulerListCtrl : UIListCtrl
    {
         public UIBookSchedulerListCtrl()
         {
             _uCCtrl = new UCManageBookSchedulerCtrl();
             ObjType = typeof(BookSchedulerModel);
             _searchConfigFile = "BookScheduler.xml";
         }
    }
}
