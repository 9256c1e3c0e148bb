/*
 * Sets up the channel list controller by filling the three inherited fields the UIListCtrl base
 * works from: the use-case controller, ChanelModel as the row type, and Chanel.xml as the search
 * configuration.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIChanelListCtrl : UIListCtrl
    {
         public UIChanelListCtrl()
         {
             _uCCtrl = new UCManageChanelCtrl();
             ObjType = typeof(ChanelModel);
             _searchConfigFile = "Chanel.xml";
         }
    }
}
