/*
 * View model for a contract type that converts to and from ContractTypeDTO. The screen holds the
 * contract section as one combined code-and-name string, not as an ID. FromDTO turns the DTO's
 * section ID into that string, and ToDTO extracts the code and turns it back into an ID. Both
 * conversions look the section up through ContractSection.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.ComponentModel;
using TVAMS.DataMapper;
using System.Linq.Expressions;
using TVAMS.UTIL;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ContractTypeModel : ObjectModel
    {
       [Description("ID")]
        public Guid ID { get; set; }

        [Description("Mã")]
        public string Code { get; set; }

        [Description("Tên")]
        public string Name { get; set; }

        [Description("Điều khoản mặc định")]
        public string ContractSectionCode { get; set; }

        [Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// A new model gets a fresh Guid and empty strings, so none of its text fields start out
        /// null.
        /// </summary>
        public ContractTypeModel()
        {
            ID = System.Guid.NewGuid();
            Code = "";
            Name = "";
            ContractSectionCode = "";
            Description = "";
        }

        public static ContractTypeModel FromDTO(ContractTypeDTO dto)
        {
            ContractTypeModel model = new ContractTypeModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;

            // If no section matches the ID, ContractSectionCode keeps the empty default set by the
            // constructor.
            ContractSectionDTO section = ContractSection.GetContractSectionByID(dto.ContractSectionID);
            if (section != null)
            {
                model.ContractSectionCode = ObjectModel.ToCode(section.Code, section.Name);
            }

            model.Description = dto.Description;
            return model;
        }

        public static ContractTypeDTO ToDTO(ContractTypeModel model)
        {
            ContractTypeDTO dto = new ContractTypeDTO();

            dto.ID = model.ID;
            // Only Code passes through Util.StandardString; Name and Description are copied as
            // typed.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;

            // When no section matches the extracted code, dto.ContractSectionID keeps the default
            // value of the new DTO.
            ContractSectionDTO section = ContractSection.GetContractSectionByCode(ObjectModel.GetCodeFrom(model.ContractSectionCode));
            if (section != null)
            {
                dto.ContractSectionID = section.ID;
            }

            dto.Description = model.Description;
            return dto;
        }

        /// <summary>
        /// These overrides let code that works through ObjectModel read and set this model's ID and
        /// Code.
        /// </summary>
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
}
