/*
 * Detail controller for contract types; the constructor only picks the use-case controller that
 * the UIDetailCtrl base uses.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIContractTypeCtrl : UIDetailCtrl
    {
         public UIContractTypeCtrl()
         {
             _uCCtrl = new UCManageContractTypeCtrl();
         }
    }
}
