/*
 * Detail controller for price details; the constructor only assigns the use-case controller that
 * the UIDetailCtrl base relies on.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIPriceDetailCtrl : UIDetailCtrl
    {
         public UIPriceDetailCtrl()
         {
             _uCCtrl = new UCManagePriceDetailCtrl();
         }
    }
}
