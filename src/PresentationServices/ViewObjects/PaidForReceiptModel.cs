/*
 * Copies a payment's ID, receipt ID, date and amount between its DTO and the screen model, field
 * for field, with no lookups. The payment has no code, so the code accessors that ObjectModel
 * requires throw NotSupportedException instead of returning a value.
 */
using System;
using System.ComponentModel;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>One payment made for a receipt.</summary>
    public class PaidForReceiptModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Hóa đơn")]
        public Guid ReceiptID { get; set; }

        [Description("Ngày trả")]
        public DateTime Date { get; set; }

        [Description("Số tiền")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Only the ID and date get starting values. A new payment has a fresh ID and today's date,
        /// while ReceiptID stays Guid.Empty and the amount stays zero.
        /// </summary>
        public PaidForReceiptModel()
        {
            ID = Guid.NewGuid();
            Date = DateTime.Today;
        }

        public static PaidForReceiptModel FromDTO(PaidForReceiptDTO dto)
        {
            PaidForReceiptModel model = new PaidForReceiptModel();
            model.ID = dto.ID;
            model.ReceiptID = dto.ReceiptID;
            model.Date = dto.Date;
            model.Amount = dto.Amount;
            return model;
        }

        public static PaidForReceiptDTO ToDTO(PaidForReceiptModel model)
        {
            PaidForReceiptDTO dto = new PaidForReceiptDTO();
            dto.ID = model.ID;
            dto.ReceiptID = model.ReceiptID;
            dto.Date = model.Date;
            dto.Amount = model.Amount;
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

        /// <summary>
        /// Any caller that looks records up by code cannot be used with this model.
        /// </summary>
        public override string GetCode()
        {
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
    }
}
