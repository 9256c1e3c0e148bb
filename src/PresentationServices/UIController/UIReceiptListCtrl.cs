/*
 * Configures the base list controller for receipts: a receipt business controller, ReceiptModel
 * objects, and Receipt.xml as the search configuration.
 */
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    public class UIReceiptListCtrl : UIListCtrl
    {
        public UIReceiptListCtrl()
        {
            _uCCtrl = new UCManageReceiptCtrl();
            _type = typeof(ReceiptModel);
            _searchConfigFile = "Receipt.xml";
        }
    }
}
