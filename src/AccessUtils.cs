/*
 * Supplies the shared column schema for user listings.
 */
using System;
using System.Data;

namespace AccessUtils
{
    public class AccessUtils
    {
        #region Tables
        /// <summary>
        /// Returns a new empty table on each call; VirdiServer.BuildAllUserInfoTable adds rows by
        /// position, so the column order here must match its argument order.
        /// </summary>
        public static DataTable GenerateUserInformationTable()
        {
            DataTable table = new DataTable("Users");
            table.Columns.Add("EnrollNumber", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Password", typeof(string));
            table.Columns.Add("Privilege", typeof(int));
            table.Columns.Add("Enabled", typeof(bool));
            table.Columns.Add("CardNumber", typeof(string));
            table.Columns.Add("FingerPrint", typeof(string));
            return table;
        }
        #endregion
    }
}
