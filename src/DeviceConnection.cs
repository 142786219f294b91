/*
 * Defines the base that every device connector derives from: shared identity and connection
 * fields, two events for connection and error notices, a mapping from the stored error code to a
 * message, and a long list of abstract device operations. A subclass is built with a VirdiServer
 * and calls the protected ConnectedDevice and ErrorConnectingDevice helpers to raise the events,
 * since C# lets only the declaring class invoke an event directly. Callers such as the example
 * program attach handlers to DeviceConnected and DeviceError, then call the abstract operations
 * through a DeviceConnection reference.
 */
using System;
using System.Collections;
using System.Data;

namespace DeviceConnections
{
    /// <summary>
    /// Immutable payload for DeviceError; each property is set once by the constructor and has no
    /// setter.
    /// </summary>
    public class DeviceConnErrorEventArgs : EventArgs
    {
        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public DateTime Date { get; }
        public string Error { get; }

        /// <summary>
        /// Stores the arguments as given with no checks, so null strings pass through to handlers.
        /// </summary>
        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime date, string error)
        {
            IdDevice = idDevice;
            Name = name;
            Ip = ip;
            Date = date;
            Error = error;
        }
    }

    public abstract class DeviceConnection
    {
        #region Types
        /// <summary>
        /// Reason codes for the last failure, turned into text by GetStringFromLastError.
        /// </summary>
        public enum LastError
        {
            ERROR_NOT_CONNECTED, ERROR_CONNECT, ERROR_DISCONNECT, ERROR_ENABLE, ERROR_CLEAR_DATA, ERROR_TIME, ERROR_GET_DATA,
            ERROR_GET_ALL_DATA, ERROR_GET_FIRMWARE_VERSION, ERROR_TZ_INFO, ERROR_READ_CARD, ERROR_REGISTER_FP, ERROR_RESTART, ERROR_CANCEL
        }

        /// <summary>
        /// Each of these enums has a single member, which is therefore also its default value.
        /// </summary>
        public enum TimeTrackDevicesType { TIMETRACKPUSH }

        public enum DevicesType { VIRDI }
        #endregion

        #region Fields
        /// <summary>
        /// The base constructor sets _idDevice, _name, _ip, _machineNumber and _virdiServer; _name
        /// prefixes every LogMessage line.
        /// </summary>
        protected string _idDevice;
        protected string _name;
        protected string _ip;
        protected int _machineNumber;
        protected VirdiServer.VirdiServer _virdiServer;
        /// <summary>
        /// None of the fields from here to _deviceType is assigned in this class. Until a subclass
        /// sets them, the bools are false, _lastError is ERROR_NOT_CONNECTED, _lastErrorString is
        /// null and the enum fields hold their only members.
        /// </summary>
        protected bool _connected;
        protected bool _virdiStarted;
        protected LastError _lastError;
        protected string _lastErrorString;
        protected TimeTrackDevicesType _timeTrackDeviceType;
        protected DevicesType _deviceType;

        /// <summary>
        /// Fixed at construction: both have only get accessors, so they stay as passed for the
        /// object's life.
        /// </summary>
        public int AddHoursInDaylightSavings { get; }
        public int ValueAddInSummerTime { get; }

        /// <summary>
        /// Raised through ConnectedDevice with the sender and the device id; Program prints the id
        /// it receives.
        /// </summary>
        public event Action<object, string> DeviceConnected;
        public event EventHandler<DeviceConnErrorEventArgs> DeviceError;
        #endregion

        #region Methods
        /// <summary>
        /// Copies the id, name, ip, machine number and server into fields, and the two hour values
        /// into read-only properties. It is protected, so only subclass constructors call it.
        /// </summary>
        protected DeviceConnection(string idDevice, string name, string location, int password, string ip, int port,
            bool enable, int machineNumber, VirdiServer.VirdiServer virdiServer, bool timeDevice, bool accessDevice,
            bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion,
            bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
            int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
        {
            _idDevice = idDevice;
            _name = name;
            _ip = ip;
            _machineNumber = machineNumber;
            _virdiServer = virdiServer;
            AddHoursInDaylightSavings = addHoursInDaylightSavings;
            ValueAddInSummerTime = valueAddInSummerTime;
        }

        /// <summary>
        /// The ?. makes this a no-op when there are no subscribers; handlers run synchronously on
        /// the caller's thread before this returns.
        /// </summary>
        protected void ConnectedDevice(object sender, string idDevice)
        {
            DeviceConnected?.Invoke(sender, idDevice);
        }

        /// <summary>
        /// Same pattern as ConnectedDevice: nothing happens without subscribers, and an exception
        /// thrown by a handler propagates to the subclass that raised it.
        /// </summary>
        protected void ErrorConnectingDevice(object sender, DeviceConnErrorEventArgs args)
        {
            DeviceError?.Invoke(sender, args);
        }

        /// <summary>
        /// Writes "name: message (error text)" to the console, for example "Entrance: Connect
        /// failed (timeout)". er must be non-null, because its Message is read unconditionally.
        /// </summary>
        protected void LogMessage(string message, Exception er)
        {
            Console.WriteLine(_name + ": " + message + " (" + er.Message + ")");
        }

        /// <summary>
        /// Maps _lastError to fixed English text. Before any subclass assigns it, _lastError is
        /// ERROR_NOT_CONNECTED, so the result is "Device not connected".
        /// </summary>
        protected string GetStringFromLastError()
        {
            switch (_lastError)
            {
                case LastError.ERROR_NOT_CONNECTED: return "Device not connected";
                case LastError.ERROR_CONNECT: return "Operation not supported or connection failed";
                case LastError.ERROR_DISCONNECT: return "Error disconnecting the device";
                case LastError.ERROR_ENABLE: return "Error enabling the device";
                case LastError.ERROR_CLEAR_DATA: return "Error clearing the device's data";
                case LastError.ERROR_TIME: return "Error setting the device's time";
                case LastError.ERROR_GET_DATA: return "Error reading the user";
                case LastError.ERROR_GET_ALL_DATA: return "Error reading the users";
                case LastError.ERROR_GET_FIRMWARE_VERSION: return "Error reading the firmware version";
                case LastError.ERROR_TZ_INFO: return "Error setting the time zones";
                case LastError.ERROR_READ_CARD: return "Error reading the card";
                case LastError.ERROR_REGISTER_FP: return "Error registering the fingerprint";
                case LastError.ERROR_RESTART: return "Error restarting the device";
                // ERROR_CANCEL has no case of its own and lands here, as would any integer cast to
                // LastError outside the declared members.
                default: return "Operation cancelled";
            }
        }
        #endregion

        #region Device operations
        /// <summary>
        /// Abstract operations that each concrete connector must implement. Most report success as
        /// a bool; those that read data return a DataTable, string, int or byte[] instead.
        /// </summary>
        public abstract bool InitSDK();
        public abstract bool ConnectEthernet();
        public abstract bool ConnectCOM();
        public abstract bool Disconnect();
        public abstract bool EnableDevice(bool enable);
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        /// <summary>
        /// Three SetCompleteUserInfo overloads: the second adds scheduleGroup, and the third takes
        /// the card number as a string and the faces as a DataTable instead of a byte array.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces);
        /// <summary>
        /// User reads return DataTables; VirdiServer.BuildAllUserInfoTable fills the AccessUtils
        /// schema of EnrollNumber, Name, Password, Privilege, Enabled, CardNumber and FingerPrint.
        /// </summary>
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        public abstract DataTable GetAllUserInfo(bool getFingerPrint, bool getFaces, bool getPalm);
        public abstract string FirmwareVersion();
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        /// <summary>
        /// Overloaded with a form further down that names the target device by id and adds
        /// manualClosing; Restart is paired the same way.
        /// </summary>
        public abstract bool UnlockDoor(int delay, int doorNumber);
        /// <summary>
        /// These take a non-generic Hashtable and ArrayList, so the signatures do not fix the types
        /// of the time-zone entries.
        /// </summary>
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        public abstract bool ReadCard();
        public abstract string ReadCardWithReturn();
        public abstract string ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();
        public abstract bool SwitchRelay(string idDevice, int doorNumber, bool activate);
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract string ProductCode();
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        public abstract int GetDeviceStatus(int dwInfo);
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        /// <summary>
        /// Two SetUserInfo overloads; the second adds hasAccess and a group name. Program uses the
        /// first, with empty start and end time strings.
        /// </summary>
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract bool StartIdentifyMode();
        public abstract bool StartEnroll(int userId, int fingerID);
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        /// <summary>
        /// Three SetEnrollData overloads grow by suffix: the second adds templateBytes, and the
        /// later one near the end of the list adds versionFingerPrint as well.
        /// </summary>
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword,byte[] templateBytes);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        public abstract bool Restart();
        /// <summary>
        /// SetCardNumber is the only operation returning void, so it cannot report failure through
        /// its result.
        /// </summary>
        public abstract void SetCardNumber(int index, uint cardNumber);
        public abstract bool RefreshData();
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool RemoveIDFromHashTable(string key);
        public abstract bool CancelOperation();
        public abstract bool ClearAdministrators();
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract DataTable GetNewRecords();
        public abstract bool Restart(string idDevice);
        public abstract bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing);
        /// <summary>
        /// Thirty int slots: three per day for Sunday through Saturday (7 × 3 = 21), plus three for
        /// each of three holiday sets (3 × 3 = 9).
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract bool CheckConnection();
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// strResult is an out parameter, so every implementation must assign it on each path that
        /// returns normally.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);
        public abstract bool SendInbioInformation();
        public abstract string ScreenShot(string path);
        public abstract bool SendTextLedPanel(int window, string text, string color, int font);
        public abstract bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height);
        public abstract bool SendPictureLedPanel(int window, int width, int height, string picture);
        /// <summary>
        /// Like every member of this region, these must be overridden by any concrete connector,
        /// even one whose device lacks the feature; no default body exists.
        /// </summary>
        public abstract bool SupremaRemoveDoor();
        public abstract bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType);
        public abstract bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout);
        public abstract bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper);
        public abstract bool ClearCountPeople();
        #endregion
    }
}
