/*
 * Drives the contract-type detail screen, and the authorization, audit and help screens reached
 * from it, through a user's steps. The checks cover the form, the messages shown and what the
 * business controller stores. Each test builds a fresh ObjectDetailFrm with ContractTypeFrm, and
 * Modal runs the checks while the opened dialog is up. Answer sets the reply to the next prompt,
 * and Messages collects the shown message texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    public class DetailScreenTests : TestBase
    {
        private static ObjectDetailFrm ContractTypeFrm()
        {
            return new ObjectDetailFrm(new UIContractTypeCtrl(), "ContractType", "Loại hợp đồng");
        }

        [Fact]
        public void ContractTypeIsAddedSavedReopenedByCodeAndChanged()
        {
            // The same form is reused for both openings, so the final NewRowsCount of 1 covers
            // only the insert made during the first one; the second save is an update.
            ObjectDetailFrm frm = ContractTypeFrm();
            Modal<ObjectDetailFrm>(() => frm.Display(Guid.Empty), f =>
            {
                Assert.Equal("[Thêm mới]", Header(f).Code);
                Assert.False(Find(f, "simpleButton_Save").Enabled);
                // The code is typed in lower case. After saving, the header shows it upper-cased,
                // and the save button is disabled again because nothing is left unsaved.
                Edit(f, "Code", "lh01");
                Edit(f, "Name", "Thường");
                Assert.True(Find(f, "simpleButton_Save").Enabled);
                Assert.True(f.Save());
                Assert.Equal("LH01", Header(f).Code);
                Assert.False(Find(f, "simpleButton_Save").Enabled);
            });
            Assert.False(frm.Visible);

            // Opening by "lh01" still finds the record that was stored as "LH01".
            Modal<ObjectDetailFrm>(() => frm.Display("lh01"), f =>
            {
                Assert.Equal("Thường", ((ContractTypeModel)f.Grid.SelectedObject).Name);
                Edit(f, "Name", "Đặc biệt");
                Assert.Equal("LH01*", Header(f).Code);
                // Answering Yes to the unsaved-changes prompt on closing saves the edit, which the
                // controller lookup after the dialog confirms.
                Answer = DialogResult.Yes;
            });
            Assert.Contains("trước khi thoát", Messages.Single());
            Assert.Equal("Đặc biệt", ((ContractTypeDTO)new UCManageContractTypeCtrl().GetByCode("LH01")).Name);
            Assert.Equal(1, frm.NewRowsCount);
        }

        [Fact]
        public void AnUnknownCodeSaysSoAndOpensANewRecord()
        {
            // An unknown code shows one not-found message and leaves the form on a new, empty
            // record instead of failing.
            Modal<ObjectDetailFrm>(() => ContractTypeFrm().Display("XX"), f =>
            {
                Assert.Equal("[Thêm mới]", Header(f).Code);
                Assert.Equal("", ((ContractTypeModel)f.Grid.SelectedObject).Code);
            });
            Assert.Equal("Không tìm thấy Loại hợp đồng XX", Messages.Single());
        }

        [Fact]
        public void AddAsksAboutUnsavedChangesAndSaveShowsErrors()
        {
            Modal<ObjectDetailFrm>(() => ContractTypeFrm().Display(Guid.Empty), f =>
            {
                Edit(f, "Code", "LH01");
                // Cancel on the unsaved-changes prompt keeps the typed code. No discards it and
                // starts a new record. Each Add asks once, which gives the two messages.
                Answer = DialogResult.Cancel;
                f.Add();
                Assert.Equal("LH01", ((ContractTypeModel)f.Grid.SelectedObject).Code);
                Answer = DialogResult.No;
                f.Add();
                Assert.Equal("", ((ContractTypeModel)f.Grid.SelectedObject).Code);
                Assert.Equal(2, Messages.Count);

                // A record with a name but no code is refused: Save returns false, an error
                // mentioning an empty field is shown, and the save button stays enabled.
                Edit(f, "Name", "không mã");
                Assert.False(f.Save());
                Assert.Contains("trống", Messages.Last());
                Assert.True(Find(f, "simpleButton_Save").Enabled);
                // Closing with Yes tries to save the invalid record, and the form stays visible
                // because that save fails.
                Answer = DialogResult.Yes;
                f.Close();
                Assert.True(f.Visible);
                Answer = DialogResult.No;
            });
        }

        [Fact]
        public void SearchReturnsTheEnteredCriteria()
        {
            ObjectDTO criteria = null;
            // In search mode, clicking the search button returns the entered fields as a DTO, and
            // no message is shown.
            Modal<ObjectDetailFrm>(() => criteria = ContractTypeFrm().Search(), f =>
            {
                Assert.True(Find(f, "button_Search").Visible);
                Edit(f, "Name", "Thường");
                ((Button)Find(f, "button_Search")).PerformClick();
            });
            Assert.Equal("Thường", ((ContractTypeDTO)criteria).Name);
            Assert.Empty(Messages);
        }

        [Fact]
        public void SeveralIDsAreSavedEachAndCodesAreLookedUp()
        {
            UCManageContractTypeCtrl uc = new UCManageContractTypeCtrl();
            ContractTypeDTO a = Put(uc, new ContractTypeDTO { Code = "A", Name = "Một" });
            ContractTypeDTO b = Put(uc, new ContractTypeDTO { Code = "B", Name = "Hai" });
            ObjectDetailFrm frm = ContractTypeFrm();
            // With several IDs set, one save writes the edited Description to each record, and
            // each record keeps its own code.
            frm.IDs = new List<Guid> { a.ID, b.ID };
            Modal<ObjectDetailFrm>(() => frm.Display(Guid.Empty), f =>
            {
                Edit(f, "Description", "chung");
                f.Save();
            });
            Assert.Equal(new[] { "A:chung", "B:chung" }, uc.GetDTOList().Cast<ContractTypeDTO>().Select(d => d.Code + ":" + d.Description));
            // SearchObjCode matches the code regardless of case and returns "[code] name", or an
            // empty string when no record has that code.
            Assert.Equal("[B] Hai", frm.SearchObjCode("b"));
            Assert.Equal("", frm.SearchObjCode("C"));
            Assert.Equal("[A] Một", ContractTypeFrm().SearchObjCode("a"));
        }

        [Fact]
        public void RightsComeFromTheAuthorizationScreen()
        {
            // A non-admin user with no rights set can neither open the detail screen nor reach the
            // authorization screen from its system menu.
            SecurityManager.UserName = "khach";
            SecurityManager.RegisterUser();
            Assert.False(SecurityManager.IsAdminAuthorizated());
            ContractTypeFrm().Display(Guid.Empty);
            Assert.Equal("Bạn không có quyền xem thông tin chi tiết của Loại hợp đồng", Messages.Single());
            SystemCommand(ContractTypeFrm(), DetailFrm.AUTHORIZATION_MENU_ID);
            Assert.Contains("không có quyền phân quyền", Messages.Last());

            SecurityManager.UserName = "admin";
            // As admin, the authorization screen opens. Ticking cells 1 and 3 for that user grants
            // read and update only, and only on ContractType.
            Modal<AuthorizationFrm>(() => SystemCommand(ContractTypeFrm(), DetailFrm.AUTHORIZATION_MENU_ID), f =>
            {
                DataGridView grid = f.Controls.OfType<DataGridView>().Single();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "khach");
                row.Cells[1].Value = true;
                row.Cells[3].Value = true;
                f.SaveRights();
            });
            Permission p = SecurityManager.GetPermission("khach", "ContractType");
            Assert.Equal(new[] { true, false, true, false, false }, new[] { p.CanRead, p.CanCreate, p.CanUpdate, p.CanDelete, p.CanPrintReport });
            Assert.False(SecurityManager.GetPermission("khach", "Playlist").CanRead);
            Assert.True(SecurityManager.GetPermission("Playlist").CanDelete);
        }

        [Fact]
        public void TheAuditListShowsTheSaves()
        {
            ObjectDetailFrm frm = ContractTypeFrm();
            Modal<ObjectDetailFrm>(() => frm.Display(Guid.Empty), f =>
            {
                // Two saves of one record, an insert and then an update, give two audit rows in
                // that order, each showing the user and the kind of change.
                Edit(f, "Code", "LH01");
                f.Save();
                Edit(f, "Name", "Thường");
                f.Save();
                Modal<AuditObjectListFrm>(() => SystemCommand(f, DetailFrm.AUDIT_MENU_ID), audit =>
                {
                    DataTable rows = (DataTable)audit.Controls.OfType<DataGridView>().Single().DataSource;
                    Assert.Equal(new[] { "admin Thêm", "admin Sửa" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
                });
            });
        }

        [Fact]
        public void HelpPagesAndSettingsShip()
        {
            // Each listed business object has a help file, so each call shows one help message
            // box, six in all.
            foreach (string businessObject in new[] { "ContractType", "ContractSection", "Playlist", "PriceDetail", "PriorityPolicy", "BookScheduler" })
                Util.CallHelpProvider("", businessObject);
            Assert.Equal(6, Messages.Count(m => m.StartsWith("Trợ giúp")));
            Assert.Equal(Color.FromArgb(-2302756).ToArgb(), Find(ContractTypeFrm(), "panel1").BackColor.ToArgb());
        }
    }
}
