/*
 * Tests for the record screens and their controllers, run against the fresh database that TestBase
 * creates for each test. Most tests first store rows through a UCManage controller with Put, then
 * read them back through a UI list or detail controller, or through Mapper. The checks cover
 * ordering, search filters, parent filters, code rules, display strings for lookups and statuses,
 * and audit rows. They also cover the static ID lists kept by BookScheduler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    public class RecordsTests : TestBase
    {
        [Fact]
        public void ChannelsAreListedSearchedAndDeleted()
        {
            UCManageChanelCtrl uc = new UCManageChanelCtrl();
            // Put gives each DTO a new ID and fails the test if the save is refused, so the
            // returned DTO carries the stored ID.
            ChanelDTO vtv = Put(uc, new ChanelDTO { Code = "VTV1", Name = "Thời sự" });
            Put(uc, new ChanelDTO { Code = "HTV7", Name = "Giải trí" });
            UIChanelListCtrl list = new UIChanelListCtrl();

            list.RefreshObjectModels();
            // Rows come back in the order they were saved, not sorted by code.
            Assert.Equal(new[] { "VTV1", "HTV7" }, list.ObjModels.Cast<ChanelModel>().Select(m => m.Code));

            // The filter matches part of the value: "sự" matches only VTV1's name.
            list.Search(new List<SearchFilter> { new SearchFilter("Name", "sự") });
            Assert.Equal(vtv.ID, list.ObjModels.Single().GetID());
            // Several filters must all match, so a name from VTV1 together with a code from HTV7
            // finds nothing.
            list.Search(new List<SearchFilter> { new SearchFilter("Name", "sự"), new SearchFilter("Code", "HTV") });
            Assert.Empty(list.ObjModels);

            Assert.True(list.Delete(vtv.ID));
            list.RefreshObjectModels();
            Assert.Equal("HTV7", list.ObjModels.Cast<ChanelModel>().Single().Code);
            // Deleting an ID that is already gone returns false and leaves one validation error
            // that mentions that ID.
            Assert.False(list.Delete(vtv.ID));
            Assert.Contains(vtv.ID.ToString(), list.ValidationErrors.Single());
        }

        [Fact]
        public void SearchRefusesAFieldTheEntityDoesNotHave()
        {
            // A filter on a field the entity has no property for is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new UIChanelListCtrl().Search(new List<SearchFilter> { new SearchFilter("Name; DROP", "x") }));
        }

        [Fact]
        public void ReceiptsOfOneContractShowTheirContract()
        {
            UCManageInfoCtrl contracts = new UCManageInfoCtrl(typeof(ContractDTO));
            ContractDTO c1 = Put(contracts, new ContractDTO { Code = "HD01", Name = "Hợp đồng A" });
            ContractDTO c2 = Put(contracts, new ContractDTO { Code = "HD02", Name = "Hợp đồng B" });
            UCManageReceiptCtrl receipts = new UCManageReceiptCtrl();
            // Only R1 gets an amount, payment type and date, so that the converted display values
            // can be checked on the first model.
            Put(receipts, new ReceiptDTO { ContractID = c1.ID, Code = "R1", Amount = 10.5m, PaymentType = 1, Date = new DateTime(2026, 1, 2) });
            Put(receipts, new ReceiptDTO { ContractID = c2.ID, Code = "R2" });
            Put(receipts, new ReceiptDTO { ContractID = c1.ID, Code = "R3" });

            UIReceiptListCtrl list = new UIReceiptListCtrl();
            // ParentID limits the list to receipts whose ContractID is c1, so R2 is left out.
            list.ParentID = c1.ID;
            list.RefreshObjectModels();
            List<ReceiptModel> models = list.ObjModels.Cast<ReceiptModel>().ToList();
            Assert.Equal(new[] { "R1", "R3" }, models.Select(m => m.Code));
            // A lookup is shown as "[Code] Name" of the referenced contract.
            Assert.All(models, m => Assert.Equal("[HD01] Hợp đồng A", m.ContractCode));
            Assert.Equal(10.5m, models[0].Amount);
            // The payment type number is shown as the number, a dash and its text.
            Assert.Equal("1-Chuyển khoản", models[0].PaymentType);

            // The search keeps the parent filter: "R" matches all three codes, but only c1's two
            // receipts come back.
            list.Search(new List<SearchFilter> { new SearchFilter("Code", "R") });
            Assert.Equal(2, list.ObjModels.Count);
        }

        [Fact]
        public void ContractTypeIsSavedAndLoadedByIdAndCode()
        {
            ContractSectionDTO section = Put(new UCManageContractSectionCtrl(), new ContractSectionDTO { Code = "DK1", Name = "Điều khoản 1" });
            UIContractTypeCtrl ctrl = new UIContractTypeCtrl();
            // Setting ObjID to Guid.Empty creates a new model that already has a non-empty ID.
            ctrl.ObjID = Guid.Empty;
            ContractTypeModel model = (ContractTypeModel)ctrl.ObjModel;
            Assert.NotEqual(Guid.Empty, model.ID);
            // The padded lower-case code is stored trimmed and upper-cased, as "LH01" (checked
            // below).
            model.Code = " lh01 ";
            model.Name = "Thường";
            // The section is chosen by its display text, and saving resolves it to the section's
            // ID (checked below).
            model.ContractSectionCode = "[DK1] Điều khoản 1";
            Assert.True(ctrl.Save());
            // The second save updates the same row, so NewRowCount stays at one.
            Assert.True(ctrl.Save());
            Assert.Equal(1, ctrl.NewRowCount);

            UIContractTypeCtrl other = new UIContractTypeCtrl();
            other.ObjID = model.ID;
            Assert.Equal("LH01", ((ContractTypeModel)other.ObjModel).Code);
            // Loading by code ignores case, since "lh01" finds the row stored as "LH01".
            other.ObjCode = "lh01";
            Assert.Equal("[DK1] Điều khoản 1", ((ContractTypeModel)other.ObjModel).ContractSectionCode);
            Assert.Equal(section.ID, ((ContractTypeDTO)new UCManageContractTypeCtrl().GetByID(model.ID)).ContractSectionID);
            // An unknown code leaves ObjModel null instead of keeping the previous model.
            other.ObjCode = "NONE";
            Assert.Null(other.ObjModel);
        }

        [Fact]
        public void SaveRefusesAnEmptyOrDuplicateCode()
        {
            UIContractTypeCtrl ctrl = new UIContractTypeCtrl();
            ctrl.ObjID = Guid.Empty;
            ((ContractTypeModel)ctrl.ObjModel).Code = "LH01";
            Assert.True(ctrl.Save());

            // This is a new model with another ID, so the code clashes with the row saved just
            // before.
            ctrl.ObjID = Guid.Empty;
            ((ContractTypeModel)ctrl.ObjModel).Code = "lh01";
            Assert.False(ctrl.Save());
            // The duplicate check ignores case, and the message names the stored code "LH01".
            Assert.Contains("LH01", ctrl.ErrorsMsg);
            ((ContractTypeModel)ctrl.ObjModel).Code = "";
            Assert.False(ctrl.Save());
            // An empty code is refused with a message containing "trống".
            Assert.Contains("trống", ctrl.ErrorsMsg);
            // Neither refused save wrote a row, so only the first type exists.
            Assert.Single(new UCManageContractTypeCtrl().GetDTOList());
        }

        [Fact]
        public void DefaultContractSectionIsLoaded()
        {
            ContractSectionDTO section = Put(new UCManageContractSectionCtrl(), new ContractSectionDTO { Code = "DK1", Name = "Điều khoản 1" });
            UIContractSectionCtrl ctrl = new UIContractSectionCtrl();
            ctrl.GetDefaultContractSection(section.ID);
            Assert.Equal("DK1", ((ContractSectionModel)ctrl.ObjModel).Code);
            // An ID that matches no section still leaves DK1 loaded, the only section in the
            // database.
            ctrl.GetDefaultContractSection(Guid.NewGuid());
            Assert.Equal("DK1", ctrl.ObjModel.GetCode());
        }

        [Fact]
        public void DailyScheduleAndReceiptRoundTripThroughTheirDTOs()
        {
            ChanelDTO chanel = Put(new UCManageChanelCtrl(), new ChanelDTO { Code = "VTV1", Name = "Thời sự" });
            DailyScheduleDTO schedule = new DailyScheduleDTO { ID = Guid.NewGuid(), ChanelID = chanel.ID, Date = new DateTime(2026, 12, 14), Status = 2, Description = "x", TotalSpot = 3, TotalDuration = 90 };
            // FromDTO fills the display fields: the channel lookup, the weekday name (the date is
            // a Monday) and the status as number and text.
            DailyScheduleModel model = (DailyScheduleModel)Mapper.FromDTO(schedule);
            Assert.Equal("[VTV1] Thời sự", model.ChanelCode);
            Assert.Equal("Thứ hai", model.VNDay);
            Assert.Equal("2-Đã phát sóng", model.Status);
            DailyScheduleDTO back = (DailyScheduleDTO)Mapper.ToDTO(model);
            // Comparing two object arrays checks all fields in one assertion and shows every
            // mismatch together.
            Assert.Equal(new object[] { schedule.ID, chanel.ID, schedule.Date, 2, "x", 3, 90 },
                         new object[] { back.ID, back.ChanelID, back.Date, back.Status, back.Description, back.TotalSpot, back.TotalDuration });
            schedule.Status = 4;
            // Status 4 has no text, so the mapping throws; Assert.Throws needs exactly Exception,
            // not a subclass.
            Assert.Throws<Exception>(() => Mapper.FromDTO(schedule));

            ContractDTO contract = Put(new UCManageInfoCtrl(typeof(ContractDTO)), new ContractDTO { Code = "HD01", Name = "A" });
            ReceiptDTO receipt = new ReceiptDTO { ID = Guid.NewGuid(), ContractID = contract.ID, Code = "R1", SubCode = "s", Date = new DateTime(2026, 5, 1), Amount = 5, ForBook = 2, ForPriority = 1, PaymentType = 1, Description = "d" };
            ReceiptDTO again = (ReceiptDTO)Mapper.ToDTO(Mapper.FromDTO(receipt));
            // The round trip turns the amounts into decimals and PaymentType into a short; the
            // expected values are typed to match.
            Assert.Equal(new object[] { receipt.ID, contract.ID, "R1", "s", receipt.Date, 5m, 2m, 1m, (short)1, "d" },
                         new object[] { again.ID, again.ContractID, again.Code, again.SubCode, again.Date, again.Amount, again.ForBook, again.ForPriority, again.PaymentType, again.Description });
        }

        [Fact]
        public void ReceiptDetailsAndPaymentsBelongToTheirReceipt()
        {
            // A new ReceiptModel already has an ID, which is used as the parent without saving the
            // receipt.
            ReceiptModel receipt = new ReceiptModel();
            UCManageInfoCtrl details = new UCManageInfoCtrl(typeof(ReceiptDetailDTO));
            UCManageInfoCtrl paids = new UCManageInfoCtrl(typeof(PaidForReceiptDTO));
            Put(details, new ReceiptDetailDTO { ReceiptID = receipt.ID, Description = "Spot", Amount = 7 });
            // A detail for another receipt ID must not appear in GetDetails.
            Put(details, new ReceiptDetailDTO { ReceiptID = Guid.NewGuid(), Description = "Khác" });
            Put(paids, new PaidForReceiptDTO { ReceiptID = receipt.ID, Amount = 3, Date = new DateTime(2026, 2, 1) });

            Assert.Equal("Spot", receipt.GetDetails().Single().Description);
            Assert.Equal(3m, receipt.GetPaids().Single().Amount);
        }

        [Fact]
        public void SavesAndDeletesWriteAuditRows()
        {
            UCManageChanelCtrl uc = new UCManageChanelCtrl();
            ChanelDTO chanel = Put(uc, new ChanelDTO { Code = "VTV1", Name = "A" });
            // Saving an existing channel again is an edit, so the audit gets three rows.
            Assert.True(uc.Save(chanel));
            Assert.True(uc.Delete(chanel.ID));
            DataTable audit = Audit.GetByObjectID(chanel.ID);
            // Column 1 holds the action text: the add done by Put, the edit, then the delete.
            Assert.Equal(new[] { "Thêm", "Sửa", "Xóa" }, audit.Rows.Cast<DataRow>().Select(r => (string)r[1]));
            // Column 0 holds the user name, which is "admin" as set by TestBase.
            Assert.All(audit.Rows.Cast<DataRow>(), r => Assert.Equal("admin", r[0]));
        }

        [Fact]
        public void BookingsReportNewAndDeletedIDs()
        {
            UCManageBookSchedulerCtrl uc = new UCManageBookSchedulerCtrl();
            BookSchedulerDTO a = Put(uc, new BookSchedulerDTO { Code = "B1", Name = "Sáng" });
            // NewbookSchedulerID holds the ID of the scheduler saved most recently as new.
            Assert.Equal(a.ID.ToString(), BookScheduler.NewbookSchedulerID);
            BookSchedulerDTO b = Put(uc, new BookSchedulerDTO { Code = "B2", Name = "Tối" });
            Assert.True(uc.Save(a));
            // Re-saving an existing scheduler does not change it; it still names b.
            Assert.Equal(b.ID.ToString(), BookScheduler.NewbookSchedulerID);

            // The ID string limits the list to that one booking, even with no filters.
            Assert.Equal("B2", ((BookSchedulerDTO)uc.GetBookSchedulerList_where(new List<SearchFilter>(), b.ID.ToString()).Single()).Code);
            // The filter and the ID both apply: b's name is not "Sáng", so nothing matches.
            Assert.Empty(uc.GetBookSchedulerList_where(new List<SearchFilter> { new SearchFilter("Name", "Sáng") }, b.ID.ToString()));
            // GetFullCode finds the code regardless of case and returns "[Code] Name", or "" when
            // no row has it.
            Assert.Equal("[B1] Sáng", uc.GetFullCode("b1"));
            Assert.Equal("", uc.GetFullCode("B9"));

            Assert.True(uc.Delete(a.ID));
            Assert.False(uc.Delete(a.ID));
            // iddelete records only the successful delete, so the failed second delete adds
            // nothing.
            Assert.Equal(new[] { a.ID }, BookScheduler.iddelete);
        }

        [Fact]
        public void CodesAndWeekdaysAreWrittenTheVietnameseWay()
        {
            // StandardString trims the ends and upper-cases but keeps the inner space.
            Assert.Equal("LH 01", Util.StandardString("  lh 01 "));
            Assert.Equal("Chủ nhật", DateTimeUtil.GetVNDay(new DateTime(2026, 12, 13)));
            Assert.Equal("Thứ bảy", DateTimeUtil.GetVNDay(new DateTime(2026, 12, 19)));
        }
    }
}
