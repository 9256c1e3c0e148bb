/*
 * Sets up the program list controller: its use-case controller, ProgramModel as the row type, and
 * Program.xml as the search configuration for the UIListCtrl base.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIProgramListCtrl : UIListCtrl
    {
         public UIProgramListCtrl()
         {
             _uCCtrl = new UCManageProgramCtrl();
             ObjType = typeof(ProgramModel);
             _searchConfigFile = "Program.xml";
         }
    }
}
