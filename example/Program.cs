/*
 * Opens the first attached board, sends several commands whose replies are printed by
 * OnDataReceived, then hands the board a plug and an unplug notice built the way Windows lays them
 * out, and closes it. The last argument of each command is a signature number that its reply
 * carries back.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EVTARIX.obvoDex.EVM;

namespace Example
{
    /// <summary>
    /// Opens the first board found, sends a few commands, prints the replies and the plug and
    /// unplug notices, and closes the board.
    /// </summary>
    class Program
    {
        const int WM_DEVICECHANGE = 0x0219;

        static void Main()
        {
            USB2ANY board = new USB2ANY(IntPtr.Zero);
            board.DataReceived += OnDataReceived;
            // This handler reads SerialNumber by reflection, so every status object raised must
            // have a public field of that name, as the plug and unplug notices do.
            board.StatusReceived += status => Console.WriteLine("{0}: {1}", status.GetType().Name, status.GetType().GetField("SerialNumber").GetValue(status));

            // GetSerialNumbers fills this preallocated array and returns how many boards it found.
            // Zero ends the program before anything is opened.
            string[] serialNumbers = new string[6];
            if (board.GetSerialNumbers(ref serialNumbers) == 0)
            {
                Console.WriteLine("No board attached.");
                return;
            }
            // Entries come back padded with NULs, so those are trimmed before the serial is used
            // to open the board or to build the device name.
            string serial = serialNumbers[0].TrimEnd('\0');
            Console.WriteLine("Opening {0}: {1}", serial, board.Open(serial));

            board.LED_Write_Control(LED.ON, 1);
            board.I2C_Register_Read(0x48, 0x01, 2);
            board.ADC_Control(ADC_PinFunction.Analog_In, ADC_PinFunction.Analog_In, ADC_PinFunction.Analog_In, ADC_PinFunction.Analog_In, ADC_VREF._2V5, 3);
            board.ADC_ConvertAndRead(4);
            board.FirmwareVersion_Read(5);

            // Windows delivers these when the board is plugged in and pulled out.
            DeviceChange(board, Win32.DBT_DEVICEARRIVAL, serial);
            DeviceChange(board, Win32.DBT_DEVICEREMOVECOMPLETE, serial);

            Thread.Sleep(500);
            Console.WriteLine("Closing: {0}", board.Close());
        }

        static void OnDataReceived(Base_Object reply, byte[] rawData)
        {
            // A reply that could not be decoded arrives as null with its raw bytes, so only the
            // bytes are printed and the field dump is skipped.
            Console.WriteLine("{0} [{1}]", reply == null ? "null" : reply.GetType().Name, BitConverter.ToString(rawData));
            if (reply == null)
                return;
            foreach (var field in reply.GetType().GetFields())
            {
                object value = field.GetValue(reply);
                // Byte-array fields are shown as dashed hex, and every other field prints through
                // its ToString.
                Console.WriteLine("  {0} = {1}", field.Name, value is byte[] ? BitConverter.ToString((byte[])value) : value);
            }
        }

        static void DeviceChange(USB2ANY board, int deviceEvent, string serial)
        {
            Win32.DEV_BROADCAST_DEVICEINTERFACE1 notice = new Win32.DEV_BROADCAST_DEVICEINTERFACE1();
            notice.dbcc_size = Marshal.SizeOf(notice);
            notice.dbcc_devicetype = Win32.DBT_DEVTYP_DEVICEINTERFACE;
            notice.dbcc_classguid = Win32.GUID_DEVINTERFACE_USB_DEVICE;
            notice.dbcc_name = (@"\\?\USB#VID_2047&PID_0301#" + serial + "#{a5dcbf10-6530-11d2-901f-00c04fb951ed}").PadRight(255, '\0').ToCharArray();

            // The buffer is freed only after OnDeviceChange returns, so the board must read the
            // notice during that call.
            IntPtr buffer = Marshal.AllocHGlobal(notice.dbcc_size);
            Marshal.Copy(new byte[notice.dbcc_size], 0, buffer, notice.dbcc_size); // zeros after the name, as the name is read whole
            Marshal.StructureToPtr(notice, buffer, false);
            Message msg = Message.Create(IntPtr.Zero, WM_DEVICECHANGE, (IntPtr)deviceEvent, buffer);
            board.OnDeviceChange(ref msg);
            Marshal.FreeHGlobal(buffer);
        }
    }
}
