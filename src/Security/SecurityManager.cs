/*
 * Rights are decided by reading the Users and Rights tables through Database. The user name starts
 * as the operating-system name and can be replaced, which changes whose rows every later check
 * reads. GetPermission(businessObject) queries the administrator flag on each call before falling
 * back to the stored rights, so nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TVAMS.BusinessServices;

namespace TVAMS.Security
{
    /// <summary>The five rights a user has on one business object.</summary>
    public class Permission
    {
        public bool CanRead { get; set; }
        public bool CanCreate { get; set; }
        public bool CanUpdate { get; set; }
        public bool CanDelete { get; set; }
        public bool CanPrintReport { get; set; }
    }

    /// <summary>
    /// The current user is the operating-system user. The user who made the database is its
    /// administrator and has every right; any other user has the rights stored for that business
    /// object, and none otherwise.
    /// </summary>
    public static class SecurityManager
    {
        private static string _userName = Environment.UserName;

        public static string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>Makes the current user known to the database.</summary>
        public static void RegisterUser()
        {
            // On first start, this Execute call's Open creates the file and the administrator row
            // before this insert runs. OR IGNORE skips the insert when it clashes with a
            // constraint, so an existing row keeps its IsAdmin value.
            Database.Execute("INSERT OR IGNORE INTO Users (UserName, IsAdmin) VALUES (@p0, 0)", UserName);
        }

        public static bool IsAdminAuthorizated()
        {
            return Database.Query("SELECT 1 FROM Users WHERE UserName = @p0 AND IsAdmin = 1", UserName).Rows.Count > 0;
        }

        public static IList<string> GetUsers()
        {
            return Database.Query("SELECT UserName FROM Users ORDER BY UserName").Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
        }

        public static Permission GetPermission(string businessObject)
        {
            if (IsAdminAuthorizated())
                return new Permission { CanRead = true, CanCreate = true, CanUpdate = true, CanDelete = true, CanPrintReport = true };
            return GetPermission(UserName, businessObject);
        }

        public static Permission GetPermission(string userName, string businessObject)
        {
            DataTable table = Database.Query("SELECT CanRead, CanCreate, CanUpdate, CanDelete, CanPrint FROM Rights WHERE UserName = @p0 AND BusinessObject = @p1",
                userName, businessObject);
            // With no stored row, every right is false.
            if (table.Rows.Count == 0)
                return new Permission();
            // Each right is a nonzero test on column i, in SELECT order, so a stored 1 gives true
            // and 0 gives false.
            Func<int, bool> right = i => (bool)Database.FromDb(table.Rows[0][i], typeof(bool));
            return new Permission { CanRead = right(0), CanCreate = right(1), CanUpdate = right(2), CanDelete = right(3), CanPrintReport = right(4) };
        }

        public static void SetPermission(string userName, string businessObject, Permission p)
        {
            // ToDb stores the five bools as 0 or 1. OR REPLACE makes a constraint clash overwrite
            // the old row instead of failing.
            Database.Execute("INSERT OR REPLACE INTO Rights (UserName, BusinessObject, CanRead, CanCreate, CanUpdate, CanDelete, CanPrint) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                userName, businessObject, p.CanRead, p.CanCreate, p.CanUpdate, p.CanDelete, p.CanPrintReport);
        }
    }
}
