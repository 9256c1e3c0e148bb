/*
 * Holds the signature settings for the certificate printout (signer's position, signer's name and
 * company) and for the daily schedule (a department and a signer on each side). Values live in
 * static fields, so every instance and the Settings singleton share one copy. Load reads each
 * value from the business configuration store under its key constant, passing a fallback value
 * with each key. Save writes all seven values back under the same keys. ComponentModel attributes
 * let a property grid show the values in two categories.
 */
using System;
using System.ComponentModel;

namespace TVAMS.Configurations
{
    class ReportConfiguration : TVAMS.Configurations.Config
    {
        #region private

        /// <summary>
        /// Keys used by both Load and Save for each field; changing one makes Load read a different
        /// entry than the one saved earlier.
        /// </summary>
        public const string BOOKSIGNERPOS = "BookSignerPos";
        public const string BOOKSIGNERNAME = "BookSignerName";
        public const string BOOKCOMPANY = "BookCompany";

        public const string DAILYSCHLEFTDEPART = "DAILYSCHLEFTDEPART";
        public const string DAILYSCHLEFTSIGN = "DAILYSCHLEFTSIGN";
        public const string DAILYSCHRIGHTDEPART = "DAILYSCHRIGHTDEPART";
        public const string DAILYSCHRIGHTSIGN = "DAILYSCHRIGHTSIGN"; 

        /// <summary>
        /// Static backing fields: assigning through any instance changes what all instances see,
        /// and they stay null until Load runs.
        /// </summary>
        private static string _BookSignerPos;
        private static string _BookSignerName;
        private static string _BookCompany;

        private static string _DailySchLeftDepart;
        private static string _DailySchLeftSign;
        private static string _DailySchRightDepart;
        private static string _DailySchRightSign; 
        #endregion

        #region public
        /// <summary>
        /// Fixed label for this settings group; it does not depend on any loaded value.
        /// </summary>
        public string Name
        {
            get { return "Cấu hình in CNPS"; }
        }
        #endregion

        #region public member
        public ReportConfiguration()
        { 

        }

        /// <summary>
        /// Run this before reading the properties or calling Save, since it is the only place the
        /// fields are first filled.
        /// </summary>
        public void Load()
        {
            _BookSignerPos = BusinessServices.BusinessRuleServices.Configuration.GetValue(BOOKSIGNERPOS, "Phó Tổng Giám đốc"); 
            _BookSignerName = BusinessServices.BusinessRuleServices.Configuration.GetValue(BOOKSIGNERNAME, "NGUYỄN VĂN MẪU");
            _BookCompany = BusinessServices.BusinessRuleServices.Configuration.GetValue(BOOKCOMPANY, "Truyền hình cáp Mẫu");

            _DailySchLeftDepart = BusinessServices.BusinessRuleServices.Configuration.GetValue(DAILYSCHLEFTDEPART, "Phòng Quảng Cáo & Dịch Vụ");
            _DailySchLeftSign = BusinessServices.BusinessRuleServices.Configuration.GetValue(DAILYSCHLEFTSIGN, "Trần Thị Mẫu");
            _DailySchRightDepart = BusinessServices.BusinessRuleServices.Configuration.GetValue(DAILYSCHRIGHTDEPART, "Phòng SXCT1");
            _DailySchRightSign = BusinessServices.BusinessRuleServices.Configuration.GetValue(DAILYSCHRIGHTSIGN, "Lê Văn Mẫu"); 
        }

        /// <summary>
        /// ToString is called on each field, so a field still null (Save before Load, or a property
        /// set to null) throws NullReferenceException, and the values after it are not written.
        /// </summary>
        public void Save()
        {
            BusinessServices.BusinessRuleServices.Configuration.Save(BOOKSIGNERPOS, "", _BookSignerPos.ToString());
            BusinessServices.BusinessRuleServices.Configuration.Save(BOOKSIGNERNAME, "", _BookSignerName.ToString());
            BusinessServices.BusinessRuleServices.Configuration.Save(BOOKCOMPANY, "", _BookCompany.ToString());            
            BusinessServices.BusinessRuleServices.Configuration.Save(DAILYSCHLEFTDEPART, "", _DailySchLeftDepart.ToString());
            BusinessServices.BusinessRuleServices.Configuration.Save(DAILYSCHLEFTSIGN, "", _DailySchLeftSign.ToString());
            BusinessServices.BusinessRuleServices.Configuration.Save(DAILYSCHRIGHTDEPART, "", _DailySchRightDepart.ToString());
            BusinessServices.BusinessRuleServices.Configuration.Save(DAILYSCHRIGHTSIGN, "", _DailySchRightSign.ToString());
        }

        /// <summary>
        /// The CNPS category groups the three certificate fields; DisplayName and Description give
        /// the text a property grid shows.
        /// </summary>
        [DisplayName("Chức vụ người ký")]
        [Description("Chức vụ người ký")]
        [Category("CNPS")]
        public String BookSignerPos
        {
            get { return _BookSignerPos; }
            set { _BookSignerPos = value; }
        }
        [Description("Tên người ký")]
        [DisplayName("Tên người ký")]
        [Category("CNPS")]
        public String BookSignerName
        {
            get { return _BookSignerName; }
            set { _BookSignerName = value; }
        }

        [Category("CNPS")]
        [DisplayName("Công ty chứng nhận")]
        [Description("Công ty chứng nhận")]
        public string BookCompany
        {
            get { return _BookCompany; }
            set { _BookCompany = value; }
        }

        /// <summary>
        /// The daily schedule category pairs a department with a signer for each side.
        /// </summary>
        [DisplayName("Bên trái: phòng")]
        [Category("Lịch ngày")]
        [Description("Bên trái: phòng")]
        public string DailySchLeftDepart
        {
            get { return _DailySchLeftDepart; }
            set { _DailySchLeftDepart = value; }
        }

        [Category("Lịch ngày")]
        [DisplayName("Bên trái: ký")]
        [Description("Bên trái: ký")]
        public string DailySchLeftSign
        {
            get { return _DailySchLeftSign; }
            set { _DailySchLeftSign = value; }
        }

        [Category("Lịch ngày")]
        [DisplayName("Bên phải: phòng")]
        [Description("Bên phải: phòng")]
        public string DailySchRightDepart
        {
            get { return _DailySchRightDepart; }
            set { _DailySchRightDepart = value; }
        }
        [DisplayName("Bên phải: ký")]
        [Category("Lịch ngày")]
        [Description("Bên phải: ký")]
        public string DailySchRightSign
        {
            get { return _DailySchRightSign; }
            set { _DailySchRightSign = value; }
        }

        #endregion

        #region singleton instance
        /// <summary>
        /// Created on first use of the class; because all state is static, Settings and any new
        /// ReportConfiguration share the same values.
        /// </summary>
        private static ReportConfiguration _settings = new ReportConfiguration();
        public static ReportConfiguration Settings
        {
            get
            { return _settings; }
        }
        #endregion
    }
}
