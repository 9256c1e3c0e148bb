/*
 * Sets up the sub-block list controller: its use-case controller, SubBlockModel as the row type,
 * and SubBlock.xml as the search configuration for the UIListCtrl base.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UISubBlockListCtrl : UIListCtrl
    {
         public UISubBlockListCtrl()
         {
             _uCCtrl = new UCManageSubBlockCtrl();
             ObjType = typeof(SubBlockModel);
             _searchConfigFile = "SubBlock.xml";
         }
    }
}
