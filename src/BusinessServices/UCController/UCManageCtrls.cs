/*
 * These are thin subclasses of UCManageInfoCtrl that each bind one DTO type, so callers create
 * them without passing a type. The receipt and booking controllers also bind ContractID as their
 * parent field. UCManageBookSchedulerCtrl also publishes its inserts and deletions into the static
 * BookScheduler fields, after the base class has written and audited the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.BusinessServices.UCController
{
    public class UCManageChanelCtrl : UCManageInfoCtrl
    {
        /// <summary>
        /// The base drops the last three characters of the type name, so ChanelDTO is stored in
        /// table Chanel.
        /// </summary>
        public UCManageChanelCtrl() : base(typeof(ChanelDTO)) { }
    }

    public class UCManageContractSectionCtrl : UCManageInfoCtrl
    {
        public UCManageContractSectionCtrl() : base(typeof(ContractSectionDTO)) { }
    }

    public class UCManageContractTypeCtrl : UCManageInfoCtrl
    {
        public UCManageContractTypeCtrl() : base(typeof(ContractTypeDTO)) { }
    }

    public class UCManagePaymentTermCtrl : UCManageInfoCtrl
    {
        public UCManagePaymentTermCtrl() : base(typeof(PaymentTermDTO)) { }
    }

    public class UCManagePlaylistCtrl : UCManageInfoCtrl
    {
        public UCManagePlaylistCtrl() : base(typeof(PlaylistDTO)) { }
    }

    public class UCManagePriceDetailCtrl : UCManageInfoCtrl
    {
        public UCManagePriceDetailCtrl() : base(typeof(PriceDetailDTO)) { }
    }

    public class UCManagePriorityPolicyCtrl : UCManageInfoCtrl
    {
        public UCManagePriorityPolicyCtrl() : base(typeof(PriorityPolicyDTO)) { }
    }

    public class UCManageProgramCtrl : UCManageInfoCtrl
    {
        public UCManageProgramCtrl() : base(typeof(ProgramDTO)) { }
    }

    /// <summary>Receipts hang on their contract.</summary>
    public class UCManageReceiptCtrl : UCManageInfoCtrl
    {
        /// <summary>
        /// With ContractID as the parent field, GetDTOListByParentID, and Search once ParentID is
        /// set, narrow the result to one contract's receipts.
        /// </summary>
        public UCManageReceiptCtrl() : base(typeof(ReceiptDTO), "ContractID") { }
    }

    public class UCManageRuleCtrl : UCManageInfoCtrl
    {
        public UCManageRuleCtrl() : base(typeof(RuleDTO)) { }
    }

    public class UCManageSubBlockCtrl : UCManageInfoCtrl
    {
        public UCManageSubBlockCtrl() : base(typeof(SubBlockDTO)) { }
    }

    /// <summary>
    /// Bookings hang on their contract. A new booking's ID goes to BookScheduler.NewbookSchedulerID
    /// and every deleted one to BookScheduler.iddelete, for the booking list to follow.
    /// </summary>
    public class UCManageBookSchedulerCtrl : UCManageInfoCtrl
    {
        public UCManageBookSchedulerCtrl() : base(typeof(BookSchedulerDTO), "ContractID") { }

        public override bool Save(ObjectDTO dto)
        {
            // A save that fails validation returns here before any state is touched. Inserted was
            // just set by this base.Save call, so an update leaves NewbookSchedulerID unchanged.
            if (!base.Save(dto))
                return false;
            if (Inserted)
                BookScheduler.NewbookSchedulerID = dto.ID.ToString();
            return true;
        }

        public override bool Delete(Guid id)
        {
            // The ID is recorded only when the base reports a deleted row, so deleting an ID that
            // is already gone adds nothing.
            if (!base.Delete(id))
                return false;
            BookScheduler.iddelete.Add(id);
            return true;
        }

        /// <summary>The bookings that match the filters and have that ID.</summary>
        public IList<ObjectDTO> GetBookSchedulerList_where(IList<SearchFilter> filters, string id)
        {
            // Runs the whole filtered search, plus the ParentID restriction if it is set, and then
            // keeps the rows whose ID text equals id. To match, id must use Guid.ToString's
            // default lowercase hyphenated form.
            return Search(filters).Where(dto => dto.ID.ToString() == id).ToList();
        }
    }
}
