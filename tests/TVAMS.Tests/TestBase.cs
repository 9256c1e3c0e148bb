/*
 * Base class for the tests: each test gets a new database file in the temp folder with the user
 * "admin" registered, and message boxes are answered from Answer while their texts are collected
 * in Messages. The static BookScheduler lists are cleared first because static state outlives each
 * test; parallel runs are turned off so tests do not share it at the same time. Dispose removes
 * the message box hook and the database file. The helpers save DTOs, drive modal forms, edit
 * properties in the grid and send system commands, doing what a user would do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TVAMS.Tests
{
    /// <summary>
    /// Each test gets a new database made by the user "admin", and answers message boxes with
    /// Answer while recording their texts.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        /// <summary>
        /// Texts of all message boxes shown during the test, in order.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The reply to each message box; No unless a test sets it.
        /// </summary>
        protected DialogResult Answer = DialogResult.No;

        protected TestBase()
        {
            // A new GUID in the file name gives each test an empty database of its own.
            Database.Path = Path.Combine(Path.GetTempPath(), "tvams-test-" + Guid.NewGuid() + ".db");
            SecurityManager.UserName = "admin";
            SecurityManager.RegisterUser();
            BookScheduler.NewbookSchedulerID = "";
            BookScheduler.iddelete.Clear();
            // The hook records the text before replying, so tests can check the messages even
            // after a Yes/No answer.
            XtraMessageBox.Reply = text => { Messages.Add(text); return Answer; };
        }

        public void Dispose()
        {
            XtraMessageBox.Reply = null;
            File.Delete(Database.Path);
        }

        /// <summary>
        /// Gives the DTO a new ID, saves it and fails the test with the joined validation errors if
        /// the save is refused.
        /// </summary>
        protected static T Put<T>(UCManageInfoCtrl ctrl, T dto) where T : ObjectDTO
        {
            dto.ID = Guid.NewGuid();
            Assert.True(ctrl.Save(dto), string.Join(";", ctrl.ValidationErrors));
            return dto;
        }

        /// <summary>
        /// Runs open, which shows a modal T, and whileOpen on that window once it waits for the
        /// user; the window is closed afterwards if it is still shown.
        /// </summary>
        protected static void Modal<T>(Action open, Action<T> whileOpen) where T : Form
        {
            Exception error = null;
            EventHandler idle = null;
            // Application.Idle fires once the modal loop started by open is waiting for input, so
            // the form already exists.
            idle = delegate
            {
                // The handler removes itself first, so it runs once even though Idle fires again.
                Application.Idle -= idle;
                // The last visible T is taken, so a T opened earlier and still open is skipped.
                T form = Application.OpenForms.OfType<T>().Last(f => f.Visible);
                try { whileOpen(form); }
                catch (Exception e) { error = e; }
                // Closing the form ends the modal loop so that open returns; whileOpen may already
                // have closed it.
                if (form.Visible)
                    form.Close();
            };
            Application.Idle += idle;
            open();
            if (error != null)
                throw new Exception("In the modal window", error);
        }

        /// <summary>Edits one property in the detail screen's grid as the user does.</summary>
        protected static void Edit(ObjectDetailFrm frm, string property, object value)
        {
            // The property is set through its descriptor, as the grid does when the user types a
            // value.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(frm.Grid.SelectedObject)[property];
            object old = descriptor.GetValue(frm.Grid.SelectedObject);
            descriptor.SetValue(frm.Grid.SelectedObject, value);
            // PropertyValueChanged is raised through the grid's protected method, so the form's
            // handlers run as after a real edit.
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(frm.Grid, new object[] { new PropertyValueChangedEventArgs(new EditedItem(descriptor), old) });
        }

        protected static DetailInfrmUserCtrl Header(Form frm)
        {
            // Detail forms must hold exactly one DetailInfrmUserCtrl at the top level.
            return frm.Controls.OfType<DetailInfrmUserCtrl>().Single();
        }

        protected static Control Find(Form frm, string name)
        {
            // Searches child controls as well and requires exactly one match for the name.
            return frm.Controls.Find(name, true).Single();
        }

        protected static void SystemCommand(Form frm, int command)
        {
            // 0x112 is WM_SYSCOMMAND, and command goes in WParam.
            Message msg = Message.Create(frm.Handle, 0x112, (IntPtr)command, IntPtr.Zero);
            // WndProc is called through reflection directly on the form, without going through the
            // message queue.
            typeof(DetailFrm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { msg });
        }

        /// <summary>
        /// A minimal grid item that carries the edited descriptor, needed to build
        /// PropertyValueChangedEventArgs; only the label and descriptor hold data.
        /// </summary>
        private class EditedItem : GridItem
        {
            private readonly PropertyDescriptor _descriptor;
            public EditedItem(PropertyDescriptor descriptor) { _descriptor = descriptor; }
            public override GridItemCollection GridItems { get { return null; } }
            public override GridItemType GridItemType { get { return GridItemType.Property; } }
            public override string Label { get { return _descriptor.Name; } }
            public override GridItem Parent { get { return null; } }
            public override PropertyDescriptor PropertyDescriptor { get { return _descriptor; } }
            public override object Value { get { return null; } }
            public override bool Select() { return true; }
        }
    }
}
