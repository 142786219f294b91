/*
 * Adapts a device reached through a shared VirdiServer object to the DeviceConnection contract
 * that the rest of the program calls. A few overrides do real work by forwarding to that server
 * object with this connector's _machineNumber: starting the server, clearing and reading logs,
 * setting the clock, and reading, writing and deleting users. The server is started lazily through
 * InitSDK, which both the constructor (when monitoring) and ConnectEthernet call. The
 * _virdiStarted flag stops startServer from being called again once it has succeeded. Most other
 * overrides return a fixed value, or throw inside their own try so that a shared catch pattern
 * logs, sets _lastError and raises ErrorConnectingDevice.
 */
using DeviceConnections;
using System;
using System.Collections;
using System.Data;
using VirdiServer;
using AccessUtils;
using System.Threading;

namespace VirdiDeviceConnector
{
    /// <summary>
    /// Every device operation that does real work goes through _virdiServer, the server object
    /// handed to the constructor and passed on to the base class. _machineNumber selects which
    /// device that server acts on, so several connectors can share one server object and still
    /// address their own machines.
    /// </summary>
    public class VirdiDeviceConnector: DeviceConnection
    {
        #region Methods
        /// <summary>
        /// Every argument except monitor is passed to the base constructor. The two type tags are
        /// assigned in the body, which runs after the base constructor, so these values replace
        /// anything the base assigned to those fields. monitor only decides whether the server is
        /// started now or on the first ConnectEthernet call.
        /// </summary>
        public VirdiDeviceConnector(string idDevice, string name, string location, int password, string ip, int port, 
            bool enable, int machineNumber, VirdiServer.VirdiServer virdiServer, bool timeDevice, bool accessDevice, 
            bool monitor, bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion,
            bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
            int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
            : base(idDevice, name, location, password, ip, port, enable, machineNumber, virdiServer, timeDevice, accessDevice, deleteMovimentsAfterImport,
            isIntegrated, needCardConversion, needSentTwoCards, numberToAddTwoCards,
            useGroups, addHoursInDaylightSavings, deviceTimeZone, valueAddInSummerTime, timeAndAccessMovementDefinedInDevice, exclusiveTaskDevice, secondsToIgnoreMovementsFromIntegrationDevice, realTimeMovs)
        {
            _timeTrackDeviceType = TimeTrackDevicesType.TIMETRACKPUSH;
            _deviceType = DevicesType.VIRDI;
            // The boolean that InitSDK returns is dropped here, so a failed start is not reported
            // from the constructor. Nothing here catches an exception from startServer, so one
            // thrown there escapes the constructor. When monitor is false, ConnectEthernet starts
            // the server on the first connect.
            if (monitor)
            {
                InitSDK();
            }
        }

        /// <summary>
        /// Starts the shared server at most once per instance. The first successful startServer
        /// call sets _virdiStarted, and every later call returns true without touching the server.
        /// A false from startServer leaves the flag clear, so the next InitSDK call tries again.
        /// Exceptions from startServer are not caught here: ConnectEthernet catches them, and the
        /// constructor does not.
        /// </summary>
        public override bool InitSDK()
        {
            if (_virdiStarted)
            {
                return true;
            }            
            if (_virdiServer.startServer())
            {
                _virdiStarted = true;
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Here, being connected rests only on InitSDK succeeding; nothing in this method uses _ip
        /// or _port to reach the device. On success it sets _connected, raises the base
        /// ConnectedDevice notification with this device's id and calls StartRealTimeReads. When
        /// InitSDK returns false, _connected becomes false with no log entry and no error event;
        /// only an exception takes the catch path.
        /// </summary>
        public override bool ConnectEthernet()
        {
            try
            {
                if (InitSDK())
                {
                    _connected = true;
                    base.ConnectedDevice(this, _idDevice);
                    StartRealTimeReads();
                    return true;
                }
                _connected = false;
                return false;
            }
            catch (Exception er)
            {
                // The catch clears _connected even if ConnectedDevice or StartRealTimeReads threw
                // after the try had already set it to true. After any exception the flag therefore
                // reads false.
                _connected = false;
                base.LogMessage("ConnectEthernet: " + er.Message, er);

                _lastError = DeviceConnection.LastError.ERROR_NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                // The event args carry this connector's id, name and IP, a local timestamp and the
                // error text. A listener that handles several devices can use them to tell which
                // one failed. Every catch block in this class builds its args the same way.
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// A serial connection always fails here. The throw goes straight to the catch, so every
        /// call logs, stores ERROR_CONNECT, raises ErrorConnectingDevice and returns false. The
        /// logged message is the default text of a plain Exception.
        /// </summary>
        public override bool ConnectCOM()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("ConnectCom: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Reports success without calling _virdiServer and without clearing _connected. Nothing
        /// here stops the shared server, so it stays started for other connectors that use it.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("Disconnect: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_DISCONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true for both enable and disable; the flag is not sent to the server.
        /// </summary>
        public override bool EnableDevice(bool enable)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("EnableDevice: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_ENABLE;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        #region checkEvents
        /// <summary>
        /// Forwards the period flag and both dates to the server for this machine number and
        /// returns its result unchanged. Nothing here catches exceptions, so a server failure
        /// reaches the caller directly and ErrorConnectingDevice is not raised.
        /// </summary>
        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            return _virdiServer.ClearLog(_machineNumber, byPeriod, startDate, endDate);
        }

        /// <summary>
        /// Returns true without calling the server, so nothing on the device is cleared by this
        /// call.
        /// </summary>
        public override bool ClearAllData()
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("ClearAllData: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CLEAR_DATA;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Builds the device clock from the host's local time plus two optional offsets.
        /// timeZoneGMT is added only when it lies in -12..12 inclusive. ValueAddInSummerTime is
        /// added only when it is non-zero and the host is in daylight saving time now. Example:
        /// local 10:00, timeZoneGMT 2, host in DST, ValueAddInSummerTime 1 gives 13:00; with
        /// timeZoneGMT 14 the same host sends 11:00.
        /// </summary>
        public override bool SetDeviceTime(int timeZoneGMT)
        {
            try
            {
                StopRealTimeReads();
                // The 200 ms sleep blocks the calling thread on every call, whatever offsets
                // apply.
                Thread.Sleep(200);
                DateTime newTime = DateTime.Now;
                // Values such as 13 or -99 fail this check and add nothing, so the device receives
                // the host's local time plus any summer offset.
                if (timeZoneGMT <= 12 && timeZoneGMT >= -12)
                    newTime = newTime.AddHours(timeZoneGMT);
                // IsDaylightSavingTime tests the host's local zone at the moment of the call, not
                // the device's zone. A device in another region therefore gets the summer offset
                // on the host's daylight saving schedule.
                if (ValueAddInSummerTime != 0 && TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now))
                    newTime = newTime.AddHours(ValueAddInSummerTime);
                // The result is whatever the server returns. A false here is neither logged nor
                // reported through the error event; only exceptions take the catch path.
                return _virdiServer.SetDeviceTime(_machineNumber, newTime);
            }
            catch (Exception er)
            {
                base.LogMessage("SetDeviceTime: " + er.Message, er);
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_TIME;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        #endregion
        #region SetUserInfo

        /// <summary>
        /// Has no schedule group parameter, so it passes 255 for it. That value only reaches the
        /// private helper, which does not send the group to the server. faceTemplates is not
        /// forwarded either.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled,
            int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, byte[] faceTemplates)
        {
            return PerformSetUserInfo(enrollNumber, name, password, enabled, privilege, RFIDCardnumber, numberOfFingers, templates, cardCustomID, 255);
        }

        /// <summary>
        /// Takes the same path as the overload above but with the caller's scheduleGroup; the face
        /// templates are not forwarded.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled,
          int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            return PerformSetUserInfo(enrollNumber, name, password, enabled, privilege, RFIDCardnumber, numberOfFingers, templates, cardCustomID, scheduleGroup);
        }

        /// <summary>
        /// Sends the card number string exactly as given, while the uint overloads convert theirs
        /// to text first. numberOfFingers, templates, cardCustomID and scheduleGroup are not sent
        /// either.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled,
          int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces)
        {
            // For now ignoring faces
            return _virdiServer.PerformSetUserInfo(_machineNumber, enrollNumber, name, password.ToString(), enabled, privilege, RFIDCardnumber, 0, "");
        }
        /// <summary>
        /// Converts the numeric password and card number to text for the server call; password 1234
        /// and card 305419896 become "1234" and "305419896". Only the machine number, enroll
        /// number, name, those two strings, enabled and privilege carry caller data. The last two
        /// arguments are fixed at 0 and an empty string, so any fingerprint templates passed in are
        /// not written. Server exceptions are not caught.
        /// </summary>
        private bool PerformSetUserInfo(int enrollNumber, string name, int password, bool enabled,
          int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup)
        {
            return _virdiServer.PerformSetUserInfo(_machineNumber, enrollNumber, name, password.ToString(), enabled, privilege, RFIDCardnumber.ToString(), 0, "");
        }
        #region GetUserInfo

        /// <summary>
        /// Reads one user by enroll number. The int is cast to uint without a check, so a negative
        /// value wraps: -1 becomes 4294967295 in the filter and matches nothing. An unknown number
        /// gives an empty table. Any exception restarts real-time reads, records ERROR_GET_DATA,
        /// raises the error event and returns null, so callers must handle both null and an empty
        /// table.
        /// </summary>
        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            try
            {
                StopRealTimeReads();
                DataTable results = ReadUser((uint)dwEnrollNumber);
                StartRealTimeReads();
                return results;
            }
            catch (Exception er)
            {
                base.LogMessage("GetUserInfo: " + er.Message, er);
                // StartRealTimeReads is called again here because the try called StopRealTimeReads
                // before the point where it failed.
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_GET_DATA;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return null;
            }
        }

        /// <summary>
        /// Shared by both GetAllUserInfo overloads. It asks the server for every user on this
        /// machine, with or without fingerprints and faces. A failure records ERROR_GET_ALL_DATA,
        /// raises ErrorConnectingDevice, calls StartRealTimeReads and returns null instead of a
        /// table.
        /// </summary>
        private DataTable BuildAllUserInfoTable(bool getFingerPrints, bool getFaces)
        {
            try
            {
                StopRealTimeReads();
                return _virdiServer.BuildAllUserInfoTable(_machineNumber, getFingerPrints, getFaces);
            }
            catch (Exception er)
            {
                base.LogMessage("BuildAllUserInfoTable: " + er.Message, er);
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_GET_ALL_DATA;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return null;
            }
        }

        public override DataTable GetAllUserInfo()
        {
            // Asks for both fingerprints and faces.
            return BuildAllUserInfoTable(true, true);
        }

        /// <summary>
        /// Asks the server for the whole user table, with fingerprints but without faces, and keeps
        /// only rows whose EnrollNumber equals ID; for ID 42 the filter is "EnrollNumber = 42".
        /// Matches are copied with ImportRow into a fresh table from GenerateUserInformationTable.
        /// The result therefore has that table's schema and is empty when no row matches. A null
        /// table from the server makes Select throw, and GetUserInfo catches that.
        /// </summary>
        private DataTable ReadUser(uint ID)
        {
            DataTable user = AccessUtils.AccessUtils.GenerateUserInformationTable();
            // Each single-user read fetches every user on the machine, so its cost grows with the
            // user count, not with the one row returned.
            foreach (DataRow row in _virdiServer.BuildAllUserInfoTable(_machineNumber, true, false).Select("EnrollNumber = " + ID))
                user.ImportRow(row);
            return user;
        }
        #endregion
        #endregion
        #region other Methods
        /// <summary>
        /// getPalm is not forwarded; only the fingerprint and face flags reach the server.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrint, bool getFaces, bool getPalm)
        {
            return BuildAllUserInfoTable(getFingerPrint, getFaces);
        }

        /// <summary>
        /// Returns an empty string without asking the device, the same value the catch path
        /// returns.
        /// </summary>
        public override string FirmwareVersion()
        {
            try
            {
                return "";
            }
            catch (Exception er)
            {
                base.LogMessage("FirmwareVersion: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_GET_FIRMWARE_VERSION;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return String.Empty;
            }
        }
        #region GetCheckEvents
        /// <summary>
        /// byPeriod, startDate and endDate are not sent. The server gets only the machine number
        /// and the base AddHoursInDaylightSavings value, so the caller cannot narrow the result to
        /// a date range from here. Exceptions are not caught in this method.
        /// </summary>
        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            return _virdiServer.GetGeneralLogData(_machineNumber, base.AddHoursInDaylightSavings);
        }
        #endregion

        /// <summary>
        /// In this class StartRealTimeReads and StopRealTimeReads both just return true. The calls
        /// to them around device operations therefore change no state here.
        /// </summary>
        public override bool StartRealTimeReads()
        {
            return true;
        }

        public override bool StopRealTimeReads()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Reports success for any delay and door number without calling the server.
        /// </summary>
        public override bool UnlockDoor(int delay, int doorNumber)
        {
            return true;
        }
        
        #region set/Get Group/TimeZone
        /// <summary>
        /// Returns true without sending the week time-zone table. The catch path also calls
        /// StartRealTimeReads, although the try never calls StopRealTimeReads.
        /// </summary>
        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("SetTZInfo: " + er.Message, er);
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_TZ_INFO;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true without sending the group's time-zone list.
        /// </summary>
        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("SetGroupTZ: " + er.Message, er);
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_TZ_INFO;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        /// <summary>
        /// Returns true without assigning the user to a group on the device.
        /// </summary>
        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {                
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("SetUserGroup: " + er.Message, er);
                StartRealTimeReads();
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        #endregion
        #region cardReaderMethods
        /// <summary>
        /// Returns true without reading a card.
        /// </summary>
        public override bool ReadCard()
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                StartRealTimeReads();
                base.LogMessage("Read card error!!", er);
                _lastError = DeviceConnection.LastError.ERROR_READ_CARD;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// The result is the card number and the custom id joined by a semicolon. Both are fixed at
        /// zero here, so a caller that splits on ';' always gets "0" and "0". The catch path
        /// returns an empty string, which yields a single empty field when split.
        /// </summary>
        public override string ReadCardWithReturn()
        {
            try
            {
                StopRealTimeReads();
                uint cardNumber = 0;
                int cardCustomID = 0;
                return cardNumber + ";" + cardCustomID;
            }
            catch (Exception er)
            {
                StartRealTimeReads();
                base.LogMessage("Read card error!!", er);
                _lastError = DeviceConnection.LastError.ERROR_READ_CARD;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return "";
            }
        }

        /// <summary>
        /// Writes a fixed prompt to the console; deviceID and sequence are not read.
        /// </summary>
        void ReadyToScanForCard(uint deviceID, uint sequence)
        {
            Console.WriteLine("Place your card on the device.");
        }

        #endregion
        #region fingerPrint Methods
        /// <summary>
        /// Always fails: the throw goes to the catch, which records ERROR_NOT_CONNECTED, not
        /// ERROR_CONNECT, and returns an empty string.
        /// </summary>
        public override string ReadFingerPrint()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("ReadFingerPrint: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Fails the same way but with a bare catch, so nothing is logged. The caller gets a new
        /// empty DataTable, not null.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return new DataTable();
            }
        }
        #endregion
        #region switch Relay
        /// <summary>
        /// Reports success for any relay state; idDevice, doorNumber and activate are not sent
        /// anywhere.
        /// </summary>
        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("SwitchRelay: " + er.Message, er);
                _lastError = LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        #endregion
        #region accessPeriod
        /// <summary>
        /// Every call takes the catch path: it logs, records ERROR_CONNECT, raises the error event
        /// and returns false, whatever times are given.
        /// </summary>
        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetAccessPeriodOfTime: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Always fails with ERROR_CONNECT and returns false, whatever delayMS is.
        /// </summary>
        public override bool Beep(int delayMS)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("Beep: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true for any index without calling the server.
        /// </summary>
        public override bool PlaySound(int index)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("PlaySound: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true without calling the server.
        /// </summary>
        public override bool ClearLCD()
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("ClearLCD: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }


        /// <summary>
        /// Returns true; row, col and text are not sent.
        /// </summary>
        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("WriteToLCD: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);                
                return false;
            }
        }

        /// <summary>
        /// Always fails and returns null, while FirmwareVersion returns an empty string, so callers
        /// must test these two results differently.
        /// </summary>
        public override string ProductCode()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("ProductCode: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return null;
            }
        }

        /// <summary>
        /// dwBackupNumber is not sent, so every backup number produces the same server call.
        /// Exceptions are not caught here and reach the caller.
        /// </summary>
        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            return _virdiServer.DeleteEnrollData(_machineNumber,dwEnrollnumber);
        }

        /// <summary>
        /// -1 is the failure result, and every call ends there after the error event.
        /// </summary>
        public override int GetDeviceStatus(int dwInfo)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("GetDeviceStatus: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return -1;
            }
        }

        /// <summary>
        /// Always returns null after logging and raising the error event; none of the three numbers
        /// is sent.
        /// </summary>
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("GetEnrollDataStr: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return null;
            }
        }

        /// <summary>
        /// Forwards the identity fields with 0 and an empty string as the last two server
        /// arguments; startTime and endTime are not sent. Calling ToString on RFIDCardnumber means
        /// a null card number throws NullReferenceException before the server is reached, and
        /// nothing here catches it.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            return _virdiServer.PerformSetUserInfo(_machineNumber, dwEnrollNumber, name, password, enabled, privilege, RFIDCardnumber.ToString(), 0, "");
        }

        /// <summary>
        /// Same call as the overload above; hasAccess and group are also not sent.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {
            return _virdiServer.PerformSetUserInfo(_machineNumber, dwEnrollNumber, name, password, enabled, privilege, RFIDCardnumber.ToString(), 0, "");
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and returns false.
        /// </summary>
        public override bool StartIdentifyMode()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("StartIdentifyMode: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true without starting an enrollment. Its catch logs a fixed text without
        /// er.Message and records ERROR_REGISTER_FP.
        /// </summary>
        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("Suprema BionEntry:  StartEnroll  ", er);
                _lastError = DeviceConnection.LastError.ERROR_REGISTER_FP;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty array on the normal path and null from the catch, so callers must check
        /// for both.
        /// </summary>
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                return new byte[0];
            }
            catch (Exception er)
            {
                base.LogMessage("Suprema Biolite:  StartEnroll  ", er);
                _lastError = DeviceConnection.LastError.ERROR_REGISTER_FP;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return null;
            }
        }

        /// <summary>
        /// Writes enrollment data through the same server call as user info. The name is empty, the
        /// password "0", enabled true and the card "0", and the last two positions hold 1 and
        /// dwEnrollData where the user-info calls pass 0 and an empty string. dwBackupNumber and
        /// dwPassword are not sent, and exceptions are not caught.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            return _virdiServer.PerformSetUserInfo(_machineNumber, dwEnrollNumber, "", "0", true, dwMachinePrivilege, "0", 1, dwEnrollData);
        }

        /// <summary>
        /// Same call as the overload above; templateBytes is not sent.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword,byte[] templateBytes)
        {
            return _virdiServer.PerformSetUserInfo(_machineNumber, dwEnrollNumber, "", "0", true, dwMachinePrivilege, "0", 1, dwEnrollData);
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT; the face data is not sent.
        /// </summary>
        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetFace: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true without restarting the device.
        /// </summary>
        public override bool Restart()
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("Restart: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_RESTART;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns nothing, so the only traces of a failure are the log entry, _lastError and the
        /// error event; every call ends there.
        /// </summary>
        public override void SetCardNumber(int index, uint cardNumber)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetCarNumber: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
            }
        }

        /// <summary>
        /// Returns false on every call, with no log entry and no error event.
        /// </summary>
        public override bool RefreshData()
        {
            return false;
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and returns false.
        /// </summary>
        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("ReleaseMovimentsOnBuffer: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        /// <summary>
        /// Always fails with ERROR_CONNECT; key is not used.
        /// </summary>
        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("RemoveIDFromHashTable: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails, recording ERROR_CANCEL, not ERROR_CONNECT.
        /// </summary>
        public override bool CancelOperation()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("CancelOperation: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CANCEL;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and returns false.
        /// </summary>
        public override bool ClearAdministrators()
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("ClearAdministrators: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns -1 after the error event on every call, like GetDeviceStatus.
        /// </summary>
        public override int GetDeviceInfo(int dwInfo)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("GetDeviceInfo: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return -1;
            }
        }

        /// <summary>
        /// Always fails; the time-zone ids are not sent.
        /// </summary>
        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetUserTZ: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT, whatever enable is.
        /// </summary>
        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("EnableUser: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Delegates to GetGeneralLogData. The two DateTime.Now values do not reach the server,
        /// because that method does not send dates.
        /// </summary>
        public override DataTable GetNewRecords()
        {
            try
            {
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
            catch (Exception er)
            {
                base.LogMessage("GetNewRecords: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                // If the first call threw, the catch logs, raises the error event and calls
                // GetGeneralLogData again. An exception from this second call is not caught and
                // leaves the method.
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }

        /// <summary>
        /// Returns true; idDevice is not used.
        /// </summary>
        public override bool Restart(string idDevice)
        {
            try
            {
                return true;
            }
            catch (Exception er)
            {
                base.LogMessage("Restart: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_RESTART;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT, while the two-argument UnlockDoor overload returns
        /// true.
        /// </summary>
        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("UnlockDoor: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }
        
        /// <summary>
        /// Always fails with ERROR_CONNECT; none of the per-day or holiday values are sent.
        /// </summary>
        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetTimeZone: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and returns false.
        /// </summary>
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception er)
            {
                base.LogMessage("SetUserAuthorize: " + er.Message, er);
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails, with a bare catch and no log entry, recording ERROR_NOT_CONNECTED. The two
        /// shorter SetEnrollData overloads call the server instead.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_NOT_CONNECTED;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true whether or not ConnectEthernet succeeded; _connected is not consulted.
        /// </summary>
        public override bool CheckConnection()
        {
            return true;
        }

        /// <summary>
        /// Always fails with no log entry and returns an empty string.
        /// </summary>
        public override string ReadTag()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return "";
            }
        }

        /// <summary>
        /// Always fails with no log entry and returns false.
        /// </summary>
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string without asking the device.
        /// </summary>
        public override string ReadSystemInfo()
        {
            try
            {
                return "";
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return "";
            }
        }

        /// <summary>
        /// Returns an empty string without asking the device.
        /// </summary>
        public override string ReadConfig()
        {
            try
            {
                return "";
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return "";
            }
        }

        /// <summary>
        /// Returns true, and the catch also returns true, so the result is true on every path; none
        /// of the network settings are sent.
        /// </summary>
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return true;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and no log entry.
        /// </summary>
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT and no log entry.
        /// </summary>
        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Always fails with ERROR_CONNECT; the template is not sent.
        /// </summary>
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            // strResult is set before the try, so the out parameter is assigned on every path, as
            // C# requires before the method returns.
            strResult = "";
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = DeviceConnection.LastError.ERROR_CONNECT;
                _lastErrorString = GetStringFromLastError();
                DeviceConnErrorEventArgs args = new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString);
                base.ErrorConnectingDevice(this, args);
                return false;
            }
        }

        /// <summary>
        /// Returns true without sending anything.
        /// </summary>
        public override bool SendInbioInformation()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string; nothing is written to path.
        /// </summary>
        public override string ScreenShot(string path)
        {
            return "";
        }

        /// <summary>
        /// The LED panel overrides here return true without sending text or pictures.
        /// </summary>
        public override bool SendTextLedPanel(int window, string text, string color, int font)
        {
            return true;
        }

        public override bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height)
        {
            return true;
        }

        public override bool SendPictureLedPanel(int window, int width, int height, string picture)
        {
            return true;
        }

        /// <summary>
        /// The door, authentication and system configuration overrides below return true without
        /// sending any setting.
        /// </summary>
        public override bool SupremaRemoveDoor()
        {
            return true;
        }

        public override bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType)
        {
            return true;
        }

        public override bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout)
        {
            return true;
        }

        public override bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper)
        {
            return true;
        }

        /// <summary>
        /// Returns true without contacting the device.
        /// </summary>
        public override bool ClearCountPeople()
        {
            return true;
        }
        #endregion
    }
}
