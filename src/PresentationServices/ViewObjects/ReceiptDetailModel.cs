/*
 * Copies a receipt line's ID, receipt ID, description and amount between its DTO and the screen
 * model, field for field, with no lookups or normalising. Receipt lines have no code, so the code
 * accessors ObjectModel requires throw NotSupportedException.
 */
using System;
using System.ComponentModel;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>One line of a receipt.</summary>
    public class ReceiptDetailModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Hóa đơn")]
        public Guid ReceiptID { get; set; }

        [Description("Nội dung")]
        public string Description { get; set; }

        [Description("Số tiền")]
        public decimal Amount { get; set; }

        /// <summary>
        /// A new line gets a fresh ID and an empty description; ReceiptID stays Guid.Empty and
        /// Amount stays zero until they are set.
        /// </summary>
        public ReceiptDetailModel()
        {
            ID = Guid.NewGuid();
            Description = "";
        }

        public static ReceiptDetailModel FromDTO(ReceiptDetailDTO dto)
        {
            ReceiptDetailModel model = new ReceiptDetailModel();
            model.ID = dto.ID;
            model.ReceiptID = dto.ReceiptID;
            model.Description = dto.Description;
            model.Amount = dto.Amount;
            return model;
        }

        public static ReceiptDetailDTO ToDTO(ReceiptDetailModel model)
        {
            ReceiptDetailDTO dto = new ReceiptDetailDTO();
            dto.ID = model.ID;
            dto.ReceiptID = model.ReceiptID;
            dto.Description = model.Description;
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
        /// Any caller that shows or searches by code fails on this model instead of getting an
        /// empty code.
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
