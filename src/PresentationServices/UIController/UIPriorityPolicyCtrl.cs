/*
 * Detail controller for priority policies; the constructor only assigns the use-case controller
 * that the UIDetailCtrl base relies on.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIPriorityPolicyCtrl : UIDetailCtrl
    {
         public UIPriorityPolicyCtrl()
         {
             _uCCtrl = new UCManagePriorityPolicyCtrl();
         }
    }
}
