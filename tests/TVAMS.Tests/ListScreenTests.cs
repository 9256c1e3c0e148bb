/*
 * Exercises the list screens: listing, searching and deleting channels, the booking list kept in
 * step with its detail dialog, and the main menu that opens every list. Rows reads the ObjectModel
 * that each grid row carries in its Tag, so the assertions compare records rather than cell text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using Xunit;

namespace TVAMS.Tests
{
    public class ListScreenTests : TestBase
    {
        private static ObjectModel[] Rows(Form frm)
        {
            return frm.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => (ObjectModel)r.Tag).ToArray();
        }

        [Fact]
        public void ChannelsAreListedSearchedAndDeleted()
        {
            UCManageChanelCtrl uc = new UCManageChanelCtrl();
            // The two channels are stored up front, so the list has two records when it loads.
            ChanelDTO vtv = Put(uc, new ChanelDTO { Code = "VTV1", Name = "Thời sự" });
            ChanelDTO htv = Put(uc, new ChanelDTO { Code = "HTV7", Name = "Giải trí" });
            using (ListObjectsFrm frm = new ListObjectsFrm(new UIChanelListCtrl(), "Kênh"))
            {
                frm.Show();
                DataGridView grid = frm.Controls.OfType<DataGridView>().Single();
                // Only the code and name columns are visible, in that order.
                Assert.Equal(new[] { "Mã", "Tên" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                Assert.Equal(2, Rows(frm).Length);

                // Choosing the name field, typing "trí" and searching leaves only the channel
                // whose name contains that text, here HTV7.
                frm.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<ComboBox>().Single().SelectedItem = "Tên";
                frm.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().Single().Text = "trí";
                frm.RunSearch();
                Assert.Equal(htv.ID, Rows(frm).Single().GetID());

                frm.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().Single().Text = "";
                // With the filter cleared, RefreshRowData selects the given record, so
                // DeleteSelected removes it and only HTV7 is left in the grid.
                frm.RefreshRowData(vtv.ID);
                Assert.Equal(vtv.ID, frm.SelectedID);
                frm.DeleteSelected();
                Assert.Equal(new[] { htv.ID }, Rows(frm).Select(m => m.GetID()));

                frm.RefreshRowData(htv.ID);
                // Deleting the record outside the list makes the next delete from the list report
                // it as not found.
                uc.Delete(htv.ID);
                frm.DeleteSelected();
                Assert.Contains("Không tìm thấy", Messages.Single());
            }
        }

        [Fact]
        public void TheBookingListFollowsAddEditAndDelete()
        {
            // A contract with code HD01 must exist so that the bookings below can refer to it by
            // code.
            Put(new UCManageInfoCtrl(typeof(ContractDTO)), new ContractDTO { Code = "HD01", Name = "Hợp đồng A" });
            using (BookSchedulerListFrm frm = new BookSchedulerListFrm())
            {
                frm.Show();
                Assert.Empty(Rows(frm));
                // Saving a new booking in the dialog adds it to the list and selects it while the
                // dialog is still open.
                Modal<ObjectDetailFrm>(() => frm.OpenBooking(Guid.Empty), f =>
                {
                    Edit(f, "Code", "B1");
                    Edit(f, "ContractCode", "HD01");
                    Assert.True(f.Save());
                    Assert.Equal(f.ObjID, Rows(frm).Single().GetID());
                    Assert.Equal(f.ObjID, frm.SelectedID);
                });
                BookSchedulerModel added = (BookSchedulerModel)Rows(frm).Single();
                // The contract, typed as its bare code, is shown as "[code] name" once the saved
                // record is read back.
                Assert.Equal("[HD01] Hợp đồng A", added.ContractCode);

                Modal<ObjectDetailFrm>(() => frm.OpenBooking(added.ID), f =>
                {
                    Assert.Equal("B1", Header(f).Code);
                    Edit(f, "Name", "Sáng");
                    Assert.True(f.Save());
                });
                // Editing refreshes both the grid row and the list's TempBookSchedulers copy.
                Assert.Equal("Sáng", ((BookSchedulerModel)Rows(frm).Single()).Name);
                Assert.Equal("Sáng", frm.TempBookSchedulers.Single().Name);

                BookScheduler.NewbookSchedulerID = "";
                frm.RefreshRowData(added.ID);
                // Deleting removes the booking from the grid and from storage.
                frm.DeleteSelected();
                Assert.Empty(Rows(frm));
                Assert.Empty(new UCManageBookSchedulerCtrl().GetDTOList());

                // A new booking that misses the list's filter leaves the bookings it matches listed;
                // one opened under a filter typed but not searched stays listed.
                Modal<ObjectDetailFrm>(() => frm.OpenBooking(Guid.Empty), f => { Edit(f, "Code", "B2"); Edit(f, "ContractCode", "HD01"); f.Save(); });
                // B2 is the only booking listed, since B1 was deleted above.
                Guid b2 = Rows(frm).Single().GetID();
                TextBox filter = frm.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().Single();
                filter.Text = "B2";
                Modal<ObjectDetailFrm>(() => frm.OpenBooking(Guid.Empty), f => { Edit(f, "Code", "B3"); Edit(f, "ContractCode", "HD01"); f.Save(); });
                Assert.Equal(b2, Rows(frm).Single().GetID());
                filter.Text = "ZZ";
                Modal<ObjectDetailFrm>(() => frm.OpenBooking(b2), f => { });
                Assert.Equal(b2, Rows(frm).Single().GetID());
            }
        }

        [Fact]
        public void TheMainMenuOpensEveryListScreen()
        {
            using (MainFrm main = new MainFrm())
            {
                main.Show();
                // The first top-level menu holds the list screens. Clicking each item opens one
                // MDI child, in menu order, with the titles checked below.
                ToolStripMenuItem lists = (ToolStripMenuItem)main.MainMenuStrip.Items[0];
                foreach (ToolStripItem item in lists.DropDownItems)
                    item.PerformClick();
                Assert.Equal(new[] { "Kênh", "Điều khoản thanh toán", "Chương trình", "Hóa đơn", "Quy tắc", "Sub-block", "Lịch book" },
                             main.MdiChildren.Select(f => f.Text));
                Assert.Equal(5, ((ToolStripMenuItem)main.MainMenuStrip.Items[1]).DropDownItems.Count);
            }
        }
    }
}
