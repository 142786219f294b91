/*
 * Adapts a VirdiSdk into table-based operations. Each method looks up a terminal by machine
 * number, then reads or edits its Users, its Log or its clock. When no terminal is found, the bool
 * methods return false, the log read returns an empty table, and the full user listing throws.
 */
using System;
using System.Data;
using System.Linq;
using VirdiSdk;

namespace VirdiServer
{
    public class VirdiServer
    {
        private readonly VirdiSdk.VirdiSdk _sdk;

        #region Methods
        public VirdiServer(VirdiSdk.VirdiSdk sdk)
        {
            _sdk = sdk;
        }

        public bool startServer()
        {
            // Short-circuits: StartServer is called only when the SDK is not already running.
            return _sdk.Running || _sdk.StartServer();
        }

        public bool PerformSetUserInfo(int machineNumber, int enrollNumber, string name, string password, bool enabled, int privilege, string cardNumber, int fingerCount, string fingerData)
        {
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            if (terminal == null)
                return false;
            terminal.Users.TryGetValue(enrollNumber, out VirdiUser user);
            // A missing user, or a call with fingerCount 0, replaces the whole record but keeps
            // any earlier FingerPrint. With fingerCount above 0 and an existing user, only
            // FingerPrint changes: updating user 1 with name "X" and one finger keeps "Ana Silva".
            if (user == null || fingerCount == 0)
            {
                user = new VirdiUser { EnrollNumber = enrollNumber, Name = name, Password = password, Enabled = enabled,
                    Privilege = privilege, CardNumber = cardNumber, FingerPrint = user?.FingerPrint };
                terminal.Users[enrollNumber] = user;
            }
            if (fingerCount > 0)
                user.FingerPrint = fingerData;
            return true;
        }

        public DataTable BuildAllUserInfoTable(int machineNumber, bool getFingerPrints, bool getFaces)
        {
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            if (terminal == null)
                throw new Exception("Terminal " + machineNumber + " is not connected");
            DataTable users = AccessUtils.AccessUtils.GenerateUserInformationTable();
            foreach (VirdiUser user in terminal.Users.Values)
            {
                // Values are passed in schema column order; FingerPrint is left null unless
                // getFingerPrints is true.
                users.Rows.Add(user.EnrollNumber, user.Name, user.Password, user.Privilege, user.Enabled, user.CardNumber,
                    getFingerPrints ? user.FingerPrint : null);
            }
            return users;
        }

        public DataTable GetGeneralLogData(int machineNumber, int addHoursInDaylightSavings)
        {
            DataTable movements = new DataTable("Movements");
            movements.Columns.Add("EnrollNumber", typeof(int));
            movements.Columns.Add("DateTime", typeof(DateTime));
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            if (terminal == null)
                return movements;
            // Entries are returned in time order without reordering the terminal's Log.
            foreach (var movement in terminal.Log.OrderBy(m => m.Time))
            {
                DateTime time = movement.Time;
                // The daylight test uses the stored time before the shift. With
                // addHoursInDaylightSavings 1 and a local zone observing summer time, a July 08:00
                // entry becomes 09:00.
                if (TimeZoneInfo.Local.IsDaylightSavingTime(time))
                    time = time.AddHours(addHoursInDaylightSavings);
                movements.Rows.Add(movement.EnrollNumber, time);
            }
            return movements;
        }

        public bool ClearLog(int machineNumber, bool byPeriod, DateTime startDate, DateTime endDate)
        {
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            // byPeriod false removes every entry; otherwise the range is inclusive, so with
            // 10:00–12:00 the entries at exactly 10:00 and 12:00 go too. Returns true even when
            // nothing matched.
            terminal?.Log.RemoveAll(m => !byPeriod || (m.Time >= startDate && m.Time <= endDate));
            return terminal != null;
        }

        public bool DeleteEnrollData(int machineNumber, int enrollNumber)
        {
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            // True only when the terminal exists and the user was present to remove.
            return terminal != null && terminal.Users.Remove(enrollNumber);
        }

        public bool SetDeviceTime(int machineNumber, DateTime time)
        {
            VirdiTerminal terminal = _sdk.GetTerminal(machineNumber);
            terminal?.SetClock(time);
            return terminal != null;
        }
        #endregion
    }
}
