/*
 * Detail controller for contract sections. GetDefaultContractSection fetches a section by ID
 * through the use-case controller set in the constructor, maps it with Mapper.FromDTO and stores
 * the result in ObjModel.
 */
using System;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;

namespace TVAMS.PresentationServices.UIController
{
    class UIContractSectionCtrl : UIDetailCtrl
    {
        public UIContractSectionCtrl()
         {
             _uCCtrl = new UCManageContractSectionCtrl();
         }

         public void GetDefaultContractSection(Guid typeID)
         {
             TVAMS.DataTranslationServices.DataTranslationObjects.ObjectDTO dto = _uCCtrl.GetByID(typeID);
             // When the ID matches nothing, ObjModel keeps whatever it held before instead of
             // being cleared.
             if (dto != null)
             {
                 this.ObjModel = Mapper.FromDTO(dto);
             }
         }
    }
}
