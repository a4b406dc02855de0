/*
 * Hands the board device-change notices built the way Windows lays them out and checks which ones
 * raise plug and unplug objects. Only an arrival or a complete removal of a device named with
 * VID_2047&PID_0301 raises anything. The serial number is the part of the name between the second
 * and third '#'. None of this needs the board to be opened first.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace EVTARIX.obvoDex.EVM.Tests
{
    public class DeviceChangeTests
    {
        const int WM_DEVICECHANGE = 0x0219;

        /// <summary>Hands the board the notice that Windows delivers for a device's arrival or removal.</summary>
        static void DeviceChange(USB2ANY board, int deviceEvent, string vidPid)
        {
            var notice = new Win32.DEV_BROADCAST_DEVICEINTERFACE1();
            notice.dbcc_size = Marshal.SizeOf(notice);
            notice.dbcc_devicetype = Win32.DBT_DEVTYP_DEVICEINTERFACE;
            notice.dbcc_classguid = Win32.GUID_DEVINTERFACE_USB_DEVICE;
            // The name is padded with NULs to 255 characters, so whatever the board reads past the
            // text is NUL.
            notice.dbcc_name = (@"\\?\USB#" + vidPid + "#TII747N10#{a5dcbf10-6530-11d2-901f-00c04fb951ed}").PadRight(255, '\0').ToCharArray();

            IntPtr buffer = Marshal.AllocHGlobal(notice.dbcc_size);
            Marshal.Copy(new byte[notice.dbcc_size], 0, buffer, notice.dbcc_size); // zeros after the name, as the name is read whole
            Marshal.StructureToPtr(notice, buffer, false);
            Message msg = Message.Create(IntPtr.Zero, WM_DEVICECHANGE, (IntPtr)deviceEvent, buffer);
            board.OnDeviceChange(ref msg);
            // Freed only after OnDeviceChange returns, so the board must read the notice within
            // that call.
            Marshal.FreeHGlobal(buffer);
        }

        [Fact]
        public void PlugAndUnplugOfTheBoardAreRaisedWithItsSerialNumber()
        {
            using (var standIn = new StandInBoard())
            {
                DeviceChange(standIn.Board, Win32.DBT_DEVICEARRIVAL, "VID_2047&PID_0301");
                DeviceChange(standIn.Board, Win32.DBT_DEVICEREMOVECOMPLETE, "VID_2047&PID_0301");

                Assert.Equal(new[] { typeof(Board_Got_Plugged), typeof(Board_Got_Unplugged) }, standIn.Notices.Select(n => n.GetType()));
                Assert.Equal("TII747N10", ((Board_Got_Plugged)standIn.Notices[0]).SerialNumber);
                Assert.Equal("TII747N10", ((Board_Got_Unplugged)standIn.Notices[1]).SerialNumber);
            }
        }

        [Fact]
        public void NoticesOfOtherDevicesOrEventsRaiseNothing()
        {
            using (var standIn = new StandInBoard())
            {
                // A different VID, a different PID, and an event code other than arrival or
                // removal are each ignored.
                DeviceChange(standIn.Board, Win32.DBT_DEVICEARRIVAL, "VID_0451&PID_0301");
                DeviceChange(standIn.Board, Win32.DBT_DEVICEREMOVECOMPLETE, "VID_2047&PID_EF0E");
                DeviceChange(standIn.Board, 0x0007, "VID_2047&PID_0301");

                Assert.Empty(standIn.Notices);
            }
        }
    }
}
