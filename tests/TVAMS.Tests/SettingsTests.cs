/*
 * Tests the print settings form, the Encrypter hash and RSA decryption, and capturing a control's
 * properties with CBFormCtrl. The settings test saves through the form's button and then reloads,
 * so the value must come from storage rather than from memory. The RSA test writes a key pair into
 * the folder Encrypter reads and deletes it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CtrlCloneTst;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.Configurations;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    public class SettingsTests : TestBase
    {
        [Fact]
        public void ReportSettingsAreSavedUnderTheirKeysAndComeBack()
        {
            using (ReportConfigurationFrm frm = new ReportConfigurationFrm())
            {
                frm.Show();
                Assert.Equal("Cấu hình in CNPS", frm.Text);
                // The grid edits the shared ReportConfiguration.Settings object itself, not a
                // copy, so the change two lines below is what the button saves.
                Assert.Same(ReportConfiguration.Settings, frm.Grid.SelectedObject);
                // BookSignerPos starts with this default in a new database.
                Assert.Equal("Phó Tổng Giám đốc", ReportConfiguration.Settings.BookSignerPos);
                ReportConfiguration.Settings.DailySchRightSign = "Trần Văn B";
                // The form has a single button, which saves the settings.
                frm.Controls.OfType<Button>().Single().PerformClick();
            }
            // Clearing the value before Load shows that Load reads it back from storage.
            ReportConfiguration.Settings.DailySchRightSign = "";
            ReportConfiguration.Settings.Load();
            Assert.Equal("Trần Văn B", ReportConfiguration.Settings.DailySchRightSign);
            // The setting is stored under its property name in capitals, and
            // Configuration.GetValue reads it directly.
            Assert.Equal("Trần Văn B", Configuration.GetValue("DAILYSCHRIGHTSIGN", null));
            // The default value is also readable through GetValue under its property-name key.
            Assert.Equal("Phó Tổng Giám đốc", Configuration.GetValue("BookSignerPos", null));
        }

        [Fact]
        public void EncrypterHashesAndDecryptsWithTheKeyFiles()
        {
            // The hash of a fixed input is a fixed Base64 string, so any change to the hashing
            // breaks this.
            Assert.Equal("kAFQmDzST7DWlj99KOF/cg==", Encrypter.Hash("abc"));
            string privateKey = Path.Combine(Global.Global.RefPath, "PrivateKey.xml");
            string publicKey = Path.Combine(Global.Global.RefPath, "PublicKey.xml");
            // DecryptData reads its private key from RefPath, so a new 1024-bit pair is written
            // there for this test only.
            RSACryptoServiceProvider pair = new RSACryptoServiceProvider(1024);
            File.WriteAllText(privateKey, pair.ToXmlString(true));
            File.WriteAllText(publicKey, pair.ToXmlString(false));
            try
            {
                RSACryptoServiceProvider encrypter = new RSACryptoServiceProvider();
                encrypter.FromXmlString(File.ReadAllText(publicKey));
                // Passing false encrypts with PKCS#1 v1.5 padding instead of OAEP, so DecryptData
                // must use the same padding.
                string secret = Convert.ToBase64String(encrypter.Encrypt(Encoding.UTF8.GetBytes("Mật khẩu"), false));
                Assert.Equal("Mật khẩu", Encrypter.DecryptData(secret));
            }
            finally
            {
                // The finally block removes the key files even when the assertion fails.
                File.Delete(privateKey);
                File.Delete(publicKey);
            }
        }

        [Fact]
        public void CBFormCtrlCapturesAControlsProperties()
        {
            // CBFormCtrl records the control's type name, its assembly's short name and its
            // property values by name.
            CBFormCtrl copy = new CBFormCtrl(new Button { Text = "Lưu", Width = 90 });
            Assert.Equal("Button", copy.CtrlName);
            Assert.Equal("System.Windows.Forms", copy.PartialName);
            Assert.Equal("Lưu", copy.PropertyList["Text"]);
            Assert.Equal(90, copy.PropertyList["Width"]);
            // The clipboard format is registered under the class's full type name.
            Assert.Equal(typeof(CBFormCtrl).FullName, CBFormCtrl.Format.Name);
        }
    }
}
