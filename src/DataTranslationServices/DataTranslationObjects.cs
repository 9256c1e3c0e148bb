/*
 * These DTOs are plain property bags that UCManageInfoCtrl reads and writes by reflection. Every
 * public property is a column of the same name, so adding or renaming a property changes the SQL
 * that Save builds and the columns Select expects. A Code property on any DTO, inherited or its
 * own, makes Save demand a unique non-empty code.
 */
using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>Base of all DTOs; each DTO is one row of the table named like it without "DTO".</summary>
    public class ObjectDTO
    {
        /// <summary>
        /// GetByID, UPDATE and Delete all use this key. Save inserts when no row has this ID, and
        /// the ID is not generated here.
        /// </summary>
        public Guid ID { get; set; }
    }

    /// <summary>Narrows a search to the records whose field contains the value.</summary>
    public class SearchFilter
    {
        public SearchFilter(string fieldName, string value)
        {
            FieldName = fieldName;
            Value = value;
        }
        /// <summary>
        /// Must name a property of the searched DTO type, or UCManageInfoCtrl.Search throws
        /// ArgumentException.
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// Search wraps the value in % on both sides, so it matches anywhere in the field. A % or _
        /// typed here acts as a LIKE wildcard.
        /// </summary>
        public string Value { get; set; }
    }

    public class CodeNameDTO : ObjectDTO
    {
        /// <summary>
        /// Save checks it case-insensitively against other rows, so codes that differ only in
        /// letter case collide.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class ChanelDTO : CodeNameDTO { }
    public class ContractSectionDTO : CodeNameDTO { }
    public class ContractDTO : CodeNameDTO { }
    public class PaymentTermDTO : CodeNameDTO { }
    public class ProgramDTO : CodeNameDTO { }
    public class RuleDTO : CodeNameDTO { }
    public class SubBlockDTO : CodeNameDTO { }
    public class PriceDetailDTO : CodeNameDTO { }
    public class PriorityPolicyDTO : CodeNameDTO { }

    public class BookSchedulerDTO : CodeNameDTO
    {
        /// <summary>
        /// This is the parent field that UCManageBookSchedulerCtrl filters on.
        /// </summary>
        public Guid ContractID { get; set; }
        public DateTime Date { get; set; }
    }

    public class ContractTypeDTO : CodeNameDTO
    {
        public Guid ContractSectionID { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// This type has no Code property, so Save runs no validation for it.
    /// </summary>
    public class DailyScheduleDTO : ObjectDTO
    {
        public Guid ChanelID { get; set; }
        public DateTime Date { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public int TotalSpot { get; set; }
        public int TotalDuration { get; set; }
    }

    public class ReceiptDTO : ObjectDTO
    {
        public Guid ContractID { get; set; }
        /// <summary>
        /// ReceiptDTO declares its own Code, so Save still demands a unique non-empty code for
        /// receipts.
        /// </summary>
        public string Code { get; set; }
        public string SubCode { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public decimal ForBook { get; set; }
        public decimal ForPriority { get; set; }
        public short PaymentType { get; set; }
        public string Description { get; set; }
    }

    public class ReceiptDetailDTO : ObjectDTO
    {
        /// <summary>
        /// This is the parent column that ReceiptDetail.GetReceiptDetailByReceiptID filters on.
        /// </summary>
        public Guid ReceiptID { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
    }

    public class PaidForReceiptDTO : ObjectDTO
    {
        /// <summary>
        /// This is the parent column that PaidForReceipt.GetPaidForReceiptByReceiptID filters on.
        /// </summary>
        public Guid ReceiptID { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
    }

    public class PlaylistDTO : ObjectDTO
    {
        public string FileName { get; set; }
        public string OnAir { get; set; }
        /// <summary>
        /// In and Out become SQL column names; Save and Search wrap column names in brackets.
        /// </summary>
        public string In { get; set; }
        public string Out { get; set; }
        public string Duration { get; set; }
        public string Note { get; set; }
        public DateTime DatePlayList { get; set; }
    }

    public class ByMinutesDTO : ObjectDTO
    {
        public DateTime Date { get; set; }
        public string Timebands { get; set; }
        public string Programs { get; set; }
        public string Bprograms { get; set; }
        public decimal Rtg { get; set; }
        public string Target { get; set; }
        public string Market { get; set; }
        public string Channel { get; set; }
    }
}
