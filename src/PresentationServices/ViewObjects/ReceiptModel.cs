/*
 * View model for a receipt that converts to and from ReceiptDTO, translating two fields on the
 * way. The contract is stored as an ID in the DTO but shown as a "[code] name" string, looked up
 * through Contract by ID on load and by code on save. The payment type is a short index in the DTO
 * and one of the _PaymentType strings in the model. GetDetails and GetPaids query child records by
 * this receipt's ID on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.Collections;
using TVAMS.DataMapper;
using TVAMS.Context;


namespace TVAMS.PresentationServices.ViewObjects
{
    public class ReceiptModel : ObjectModel
    {
        /// <summary>
        /// The first character of each entry is its numeric payment code: ToDTO reads it back, and
        /// FromDTO uses that number as an index into this array.
        /// </summary>
        private static string[] _PaymentType = new string[] { "0-Tiền mặt", "1-Chuyển khoản" };

        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Hợp đồng")]
        public string ContractCode { get; set; }

        [Description("ContractID")]
        public Guid ContractID { get; set; }

        [Description("Số hóa đơn")]
        public string Code { get; set; }

        [Description("Mã phụ")]
        public string SubCode { get; set; }

        [Description("Ngày hóa đơn")]
        public DateTime Date { get; set; }

        [Description("Số tiền")]
        public decimal Amount { get; set; }

        [Description("Giá trị book")]
        public decimal ForBook { get; set; }

        [Description("Giá trị ưu tiên")]
        public decimal ForPriority { get; set; }

        [Description("Hình thức thanh toán")]
        public string PaymentType { get; set; }

        [Description("Ghi chú")]
        public string Description { get; set; }

        public static string[] GetPaymentTypeDic()
        {
            return _PaymentType;
        }

        public ReceiptModel()
        {
            ID = Guid.NewGuid();
            ContractCode = "";
            Code = "";
            SubCode = "";
            // A new receipt defaults to the current time from TVAMSContext and to payment type 0.
            Date = TVAMSContext.GetNow();
            Amount = 0;
            ForBook = 0;
            ForPriority = 0;
            PaymentType = _PaymentType[0];
            Description = "";
        }

        public static ReceiptModel FromDTO(ReceiptDTO dto)
        {
            ReceiptModel model = new ReceiptModel();
            model.ID = dto.ID;
            // Mã - Tên hợp đồng
            ContractDTO ContractDTO = Contract.GetContractByID(dto.ContractID);
            // If no contract has this ID, ContractCode stays empty and ContractID stays
            // Guid.Empty.
            if (ContractDTO != null)
            {
                model.ContractCode = ToCode(ContractDTO.Code, ContractDTO.Name);
                model.ContractID = ContractDTO.ID;
            }

            model.Code = dto.Code;
            model.SubCode = dto.SubCode;
            model.Date = dto.Date;
            model.Amount = dto.Amount;
            model.ForBook = dto.ForBook;
            model.ForPriority = dto.ForPriority;
            // Indexes the array directly, so a stored value other than 0 or 1 throws
            // IndexOutOfRangeException.
            model.PaymentType = _PaymentType[dto.PaymentType];
            model.Description = dto.Description;
            return model;
        }

        public static ReceiptDTO ToDTO(ReceiptModel model)
        {
            ReceiptDTO dto = new ReceiptDTO();
            dto.ID = model.ID;
            // Đổi về mã
            ContractDTO _ContractDTO = Contract.GetContractByCode(GetCodeFrom(model.ContractCode));
            // ContractID is not set when no contract matches the code.
            if (_ContractDTO != null)
            {
                dto.ContractID = _ContractDTO.ID;
            }
            dto.Code = model.Code;
            dto.SubCode = model.SubCode;
            dto.Date = model.Date;
            dto.Amount = model.Amount;
            dto.ForBook = model.ForBook;
            dto.ForPriority = model.ForPriority;
            // Turns the leading digit back into the index, e.g. "1-..." gives '1' - '0' = 1; an
            // empty PaymentType throws.
            dto.PaymentType = (short)(model.PaymentType[0] - '0');
            dto.Description = model.Description;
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
            // The receipt number serves as this model's code.
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        internal IList<ReceiptDetailModel> GetDetails()
        {
            // Reads from storage on each call and returns a new list that is not cached.
            IList<ReceiptDetailDTO> DTOList = ReceiptDetail.GetReceiptDetailByReceiptID(this.ID);
            IList<ReceiptDetailModel> ModelList = new List<ReceiptDetailModel>();
            for(int i = 0; i < DTOList.Count; i++)
            {
                ModelList.Add(ReceiptDetailModel.FromDTO(DTOList[i]));
            }
            return ModelList;
        }

        internal IList<PaidForReceiptModel> GetPaids()
        {
            IList<PaidForReceiptDTO> DTOList = PaidForReceipt.GetPaidForReceiptByReceiptID(this.ID);
            IList<PaidForReceiptModel> ModelList = new List<PaidForReceiptModel>();
            for (int i = 0; i < DTOList.Count; i++)
            {
                ModelList.Add(PaidForReceiptModel.FromDTO(DTOList[i]));
            }
            return ModelList;
        }
    }
}
