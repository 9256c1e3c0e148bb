/*
 * Gives every entity that carries only an ID, a code and a name one shared model. The
 * self-referencing type parameter lets the static FromDTO and ToDTO create and return the concrete
 * model and DTO types, so each subclass at the bottom needs no body. ID, code and name are copied
 * both ways, and the code is normalised on the way out.
 */
using System;
using System.ComponentModel;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Screen form of an entity that is only a code and a name; same shape as ContractTypeModel.
    /// </summary>
    public abstract class CodeNameModel<TModel, TDTO> : ObjectModel
        where TModel : CodeNameModel<TModel, TDTO>, new()
        where TDTO : CodeNameDTO, new()
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Mã")]
        public string Code { get; set; }

        [Description("Tên")]
        public string Name { get; set; }

        /// <summary>
        /// A new model gets a fresh ID and empty strings, so a record opened for adding already has
        /// an ID and no null code or name.
        /// </summary>
        protected CodeNameModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
        }

        public static TModel FromDTO(TDTO dto)
        {
            TModel model = new TModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            return model;
        }

        public static TDTO ToDTO(TModel model)
        {
            TDTO dto = new TDTO();
            dto.ID = model.ID;
            // Util.StandardString turns null into an empty string, then trims and upper-cases, so
            // " lh01" is saved as "LH01".
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            return dto;
        }

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        public override string GetCode()
        {
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }
    }

    public class ChanelModel : CodeNameModel<ChanelModel, ChanelDTO> { }
    public class ContractSectionModel : CodeNameModel<ContractSectionModel, ContractSectionDTO> { }
    public class PaymentTermModel : CodeNameModel<PaymentTermModel, PaymentTermDTO> { }
    public class ProgramModel : CodeNameModel<ProgramModel, ProgramDTO> { }
    public class RuleModel : CodeNameModel<RuleModel, RuleDTO> { }
    public class SubBlockModel : CodeNameModel<SubBlockModel, SubBlockDTO> { }
    public class PriceDetailModel : CodeNameModel<PriceDetailModel, PriceDetailDTO> { }
    public class PriorityPolicyModel : CodeNameModel<PriorityPolicyModel, PriorityPolicyDTO> { }
}
