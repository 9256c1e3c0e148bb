/*
 * Detail controller for playlists; the constructor only assigns the use-case controller that the
 * UIDetailCtrl base relies on.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIPlaylistCtrl : UIDetailCtrl
    {
         public UIPlaylistCtrl()
         {
             _uCCtrl = new UCManagePlaylistCtrl();
         }
    }
}
