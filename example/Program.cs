/*
 * Console demo that builds a VirdiSdk, wraps it in a VirdiServer and hands that to a
 * VirdiDeviceConnector. It then drives the connector through connecting, enrolling users, reading
 * users and logs, setting the clock, deleting a user and clearing the log, printing each result in
 * order.
 */
using System;
using System.Data;
using DeviceConnections;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Prints each row's fields joined by " | "; DBNull and null fields come out as empty text.
        /// </summary>
        static void Print(string title, DataTable table)
        {
            Console.WriteLine(title + ":");
            foreach (DataRow row in table.Rows)
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
        }

        public static void Main()
        {
            VirdiSdk.VirdiSdk sdk = new VirdiSdk.VirdiSdk();
            VirdiServer.VirdiServer server = new VirdiServer.VirdiServer(sdk);
            DeviceConnection device = new VirdiDeviceConnector.VirdiDeviceConnector("V1", "Entrance", "Hall", 0, "127.0.0.1", 9870,
                true, 1, server, true, true, false, false, false, false, false, 0, false, 1, 0, 0, false, false, 0, true);
            // Handlers are attached before ConnectEthernet, so events raised while connecting
            // reach them.
            device.DeviceConnected += (sender, idDevice) => Console.WriteLine("Connected: " + idDevice);
            device.DeviceError += (sender, e) => Console.WriteLine("Error on " + e.IdDevice + " (" + e.Name + "): " + e.Error);

            Console.WriteLine("ConnectEthernet: " + device.ConnectEthernet());
            Console.WriteLine("Terminal 1 connects: " + sdk.ConnectTerminal(1));
            Console.WriteLine("SetUserInfo 1: " + device.SetUserInfo(1, "Ana Silva", "1234", 0, true, "1001", "", ""));
            // The uint literal 1002u and the ten arguments select the overload that takes a uint
            // card number and a byte[] of face templates.
            Console.WriteLine("SetCompleteUserInfo 2: " + device.SetCompleteUserInfo(2, "Rui Costa", 5678, true, 1, 1002u, 0, null, 0, null));
            Console.WriteLine("SetEnrollData 1: " + device.SetEnrollData(1, 0, 0, "FP-ANA-TEMPLATE", 0));
            Print("GetAllUserInfo", device.GetAllUserInfo());
            Print("GetUserInfo 2", device.GetUserInfo(2));
            Console.WriteLine("SetDeviceTime +1: " + device.SetDeviceTime(1));
            sdk.Identify(1, 1);
            sdk.Identify(1, 2);
            Print("GetGeneralLogData", device.GetGeneralLogData(false, DateTime.Now, DateTime.Now));
            Console.WriteLine("DeleteEnrollData 2: " + device.DeleteEnrollData(2, 0));
            // byPeriod is false, which VirdiServer.ClearLog treats as removing every entry
            // whatever the dates.
            Console.WriteLine("ClearLog: " + device.ClearLog(false, DateTime.Now, DateTime.Now));
            Print("GetAllUserInfo", device.GetAllUserInfo());
            Print("GetGeneralLogData", device.GetGeneralLogData(false, DateTime.Now, DateTime.Now));
            Console.WriteLine("Beep: " + device.Beep(100));
        }
    }
}
