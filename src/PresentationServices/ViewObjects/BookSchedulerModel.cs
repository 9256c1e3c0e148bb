/*
 * Maps a booking between its DTO, which refers to its contract by ID, and the screen model, which
 * shows the contract as the text ToCode builds from its code and name. FromDTO looks the contract
 * up by ID. ToDTO pulls the code back out of that text with GetCodeFrom and looks the contract up
 * by code, so the two must agree for a round trip to keep the contract.
 */
using System;
using System.ComponentModel;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>A booking; its contract is shown as "[code] name" like ReceiptModel's.</summary>
    public class BookSchedulerModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Mã")]
        public string Code { get; set; }

        [Description("Tên")]
        public string Name { get; set; }

        [Description("Hợp đồng")]
        public string ContractCode { get; set; }

        [Description("Ngày")]
        public DateTime Date { get; set; }

        public BookSchedulerModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            ContractCode = "";
            Date = DateTime.Today;
        }

        public static BookSchedulerModel FromDTO(BookSchedulerDTO dto)
        {
            BookSchedulerModel model = new BookSchedulerModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            // When no contract has that ID, ContractCode keeps the empty string the constructor
            // set.
            ContractDTO contract = Contract.GetContractByID(dto.ContractID);
            if (contract != null)
            {
                model.ContractCode = ToCode(contract.Code, contract.Name);
            }
            model.Date = dto.Date;
            return model;
        }

        public static BookSchedulerDTO ToDTO(BookSchedulerModel model)
        {
            BookSchedulerDTO dto = new BookSchedulerDTO();
            dto.ID = model.ID;
            // The code is stored trimmed and upper-cased, so "b1 " is saved as "B1".
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            // If the text names no known contract, dto.ContractID stays at the new DTO's default
            // value.
            ContractDTO contract = Contract.GetContractByCode(GetCodeFrom(model.ContractCode));
            if (contract != null)
            {
                dto.ContractID = contract.ID;
            }
            dto.Date = model.Date;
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
}
