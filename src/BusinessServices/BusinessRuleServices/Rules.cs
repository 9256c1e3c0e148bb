/*
 * Rules.cs holds static entry points for business code. Configuration reads and writes named
 * settings through Database, and Audit records and lists who changed a record. BookScheduler holds
 * static booking state that UCManageBookSchedulerCtrl fills. The remaining classes look entities
 * up by ID, by code or by parent receipt: each call creates a fresh UCManageInfoCtrl or subclass
 * and casts its result to the specific DTO type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>Named settings stored in the Configuration table.</summary>
    public static class Configuration
    {
        public static string GetValue(string key, string defaultValue)
        {
            DataTable table = Database.Query("SELECT Value FROM Configuration WHERE Name = @p0", key);
            // Only the first matching row is read; when no row matches, the caller's defaultValue
            // comes back.
            return table.Rows.Count > 0 ? (string)table.Rows[0][0] : defaultValue;
        }

        public static void Save(string key, string description, string value)
        {
            // INSERT OR REPLACE lets one call both add a setting and overwrite a conflicting row
            // instead of failing.
            Database.Execute("INSERT OR REPLACE INTO Configuration (Name, Description, Value) VALUES (@p0, @p1, @p2)", key, description, value);
        }
    }

    /// <summary>Who saved or deleted which record, and when.</summary>
    public static class Audit
    {
        public static void Write(Guid objectID, string action)
        {
            // UCManageInfoCtrl.Save and Delete call this after the change has been written, and
            // only when it succeeded. The user name comes from SecurityManager and the time from
            // TVAMSContext.GetNow, which is local time.
            Database.Execute("INSERT INTO Audit (ObjectID, Action, UserName, Time) VALUES (@p0, @p1, @p2, @p3)",
                objectID, action, Security.SecurityManager.UserName, TVAMSContext.GetNow());
        }

        public static DataTable GetByObjectID(Guid objectID)
        {
            // The column aliases become the grid headings the user sees, and ordering by rowid
            // lists the entries in the order they were stored, oldest first.
            return Database.Query("SELECT UserName AS [Người dùng], Action AS [Thao tác], Time AS [Thời gian] FROM Audit WHERE ObjectID = @p0 ORDER BY rowid", objectID);
        }
    }

    /// <summary>What the booking list follows: the booking inserted last and the ones deleted since.</summary>
    public static class BookScheduler
    {
        /// <summary>
        /// Holds the string form of the last booking that UCManageBookSchedulerCtrl.Save inserted;
        /// each insert overwrites the previous ID.
        /// </summary>
        public static string NewbookSchedulerID = "";
        /// <summary>
        /// Gets each booking ID that UCManageBookSchedulerCtrl.Delete actually removed; the list is
        /// static, so all callers share it.
        /// </summary>
        public static IList<Guid> iddelete = new List<Guid>();
    }

    public static class Chanel
    {
        public static ChanelDTO GetChanelByID(Guid id)
        {
            // Returns null when no record matches, because the controller's lookups take
            // FirstOrDefault.
            return (ChanelDTO)new UCManageChanelCtrl().GetByID(id);
        }

        public static ChanelDTO GetChanelByCode(string code)
        {
            // The code is compared case-insensitively, because the lookup uses COLLATE NOCASE.
            return (ChanelDTO)new UCManageChanelCtrl().GetByCode(code);
        }
    }

    public static class Contract
    {
        public static ContractDTO GetContractByID(Guid id)
        {
            return (ContractDTO)new UCManageInfoCtrl(typeof(ContractDTO)).GetByID(id);
        }

        public static ContractDTO GetContractByCode(string code)
        {
            return (ContractDTO)new UCManageInfoCtrl(typeof(ContractDTO)).GetByCode(code);
        }
    }

    public static class ContractSection
    {
        public static ContractSectionDTO GetContractSectionByID(Guid id)
        {
            return (ContractSectionDTO)new UCManageContractSectionCtrl().GetByID(id);
        }

        public static ContractSectionDTO GetContractSectionByCode(string code)
        {
            return (ContractSectionDTO)new UCManageContractSectionCtrl().GetByCode(code);
        }
    }

    public static class ReceiptDetail
    {
        public static IList<ReceiptDetailDTO> GetReceiptDetailByReceiptID(Guid id)
        {
            // The "ReceiptID" argument makes GetDTOListByParentID filter on that column; an
            // unknown receipt gives an empty list.
            return new UCManageInfoCtrl(typeof(ReceiptDetailDTO), "ReceiptID").GetDTOListByParentID(id).Cast<ReceiptDetailDTO>().ToList();
        }
    }

    public static class PaidForReceipt
    {
        public static IList<PaidForReceiptDTO> GetPaidForReceiptByReceiptID(Guid id)
        {
            return new UCManageInfoCtrl(typeof(PaidForReceiptDTO), "ReceiptID").GetDTOListByParentID(id).Cast<PaidForReceiptDTO>().ToList();
        }
    }
}
