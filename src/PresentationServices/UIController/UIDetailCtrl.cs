using System;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Holds the record a detail screen shows, as a model, and loads and stores it through the
    /// business controller of its entity.
    /// </summary>
    public class UIDetailCtrl
    {
        public enum UIDetailMode { ID, Code }

        protected UCManageInfoCtrl _uCCtrl;

        public ObjectModel ObjModel { get; set; }

        public UIDetailMode Mode { get; set; }

        public string ErrorsMsg { get; private set; }

        /// <summary>How many records Save has inserted.</summary>
        public int NewRowCount { get; private set; }

        public string BusinessObject { get; set; }

        /// <summary>Loads that record; Guid.Empty gives a new model of the entity with a new ID.</summary>
        public Guid ObjID
        {
            get { return ObjModel == null ? Guid.Empty : ObjModel.GetID(); }
            set
            {
                if (value == Guid.Empty)
                    ObjModel = (ObjectModel)Activator.CreateInstance(Mapper.ModelType(_uCCtrl.DTOType));
                else
                    ObjModel = Mapper.FromDTO(_uCCtrl.GetByID(value));
            }
        }

        /// <summary>Loads the record with that code; ObjModel is null when there is none.</summary>
        public string ObjCode
        {
            get { return ObjModel == null ? "" : ObjModel.GetCode(); }
            set { ObjModel = Mapper.FromDTO(_uCCtrl.GetByCode(value)); }
        }

        /// <summary>Stores ObjModel; false with ErrorsMsg set when the rules refuse it.</summary>
        public bool Save()
        {
            if (!_uCCtrl.Save(Mapper.ToDTO(ObjModel)))
            {
                ErrorsMsg = string.Join(Environment.NewLine, _uCCtrl.ValidationErrors);
                return false;
            }
            if (_uCCtrl.Inserted)
                NewRowCount++;
            return true;
        }

        public Permission GetPermission()
        {
            return SecurityManager.GetPermission(BusinessObject);
        }
    }
}
