using System;
using System.Runtime.InteropServices;

namespace EVTARIX.obvoDex.EVM
{
    /// <summary>
    /// The Windows device-notification declarations that USB2ANY uses to learn of boards being
    /// plugged and unplugged. The default ANSI character set keeps dbcc_name one byte a character,
    /// as in the notice that the ANSI form of RegisterDeviceNotification brings.
    /// </summary>
    public class Win32
    {
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;

        public static readonly Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        /// <summary>
        /// The filter handed to RegisterDeviceNotification; its name is left empty.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public byte dbcc_name;
        }

        /// <summary>
        /// The notice of an arrival or removal, with the device's name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE1
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public char[] dbcc_name;
        }

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, uint Flags);
    }
}
