/*
 * Sets up the payment-term list controller: its use-case controller, PaymentTermModel as the row
 * type, and PaymentTerm.xml as the search configuration that the UIListCtrl base reads.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIPaymentTermListCtrl : UIListCtrl
    {
         public UIPaymentTermListCtrl()
         {
             _uCCtrl = new UCManagePaymentTermCtrl();
             ObjType = typeof(PaymentTermModel);
             _searchConfigFile = "PaymentTerm.xml";
         }
    }
}
