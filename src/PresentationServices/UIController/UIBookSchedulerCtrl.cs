using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail screen for bookings, backed by their business controller.
    /// </summary>
    class UIBookSchedulerCtrl : UIDetailCtrl
    {
         public UIBookSchedulerCtrl()
         {
             _uCCtrl = new UCManageBookSchedulerCtrl();
         }
    }
}
