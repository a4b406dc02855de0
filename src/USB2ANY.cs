using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using System.Reflection;

namespace EVTARIX.obvoDex.EVM
{
    public class USB2ANY
    {
        

        #region "Private Variable Declarations"

        private const ushort VID = 0x2047;
        private const ushort PID = 0x0301;
        private const ushort MaxBoards = 6;
        private const ushort SN_NCHARS = 40;
        private const ushort MAX_PACKET_SIZE = 256;
        private const ushort READ_HID_INTERVAL = 5; //5 milliseconds

        /// <summary>
        /// 24 MHz, exposed through Master_Clock.
        /// </summary>
        private const uint MASTER_CLOCK = 24000000;

        private const byte DAC0_I2C_ADDRESS = 0x4C;
        private const byte DAC1_I2C_ADDRESS = 0x4D;
          
        /// <summary>
        /// Shared build buffer for outgoing packets. It is reused by every SendData call and by
        /// Send_Old_Data, which resends the last packet built.
        /// </summary>
        private byte[] DataToSend = new byte[2000];
        private int NBytesToSend = 0;
        private Task SendQueue = Task.CompletedTask;

        private int Num_SN;

        // This is our USB connection defined in our firmware
        private strHidDevice m_HidDevice;

        // This is our list of attached devices
        strTrackSerialNumbers[] SerNums_FromHid = new strTrackSerialNumbers[MaxBoards];

        System.Timers.Timer Timer_ReadFromHid = null;

        private int FEC0_Divider = 1;
        private int FEC1_Divider = 1;
        private int FEC2_Divider = 1;
        private int FEC3_Divider = 1;
        /// <summary>
        /// The FEC counting interval in milliseconds, along with the per-port dividers. FEC_Control
        /// sets them and FEC count replies use them to turn counts into frequencies.
        /// </summary>
        private int FEC_Interval = 1000;

        #endregion

        #region "Public Structures and Enumerations"

        public delegate void onDataReceived(Base_Object Base_Obj, byte[] RawData);
        public delegate void onStatusReceived(BaseObject_Status _Status);

        // Given that we want to use the C# P/Invoke functionality we first must define the structures we will use these
        public struct strHidDevice
        {
            // This is our device pointer
        unsafe private void* hndHidDevice;

            // This lets us know if our device has been opened successfully (TRUE - device opened, false - device NOT opened)
            public bool bDeviceOpen;

            // Specifies the time-out value, in milliseconds, that the HidD_GetInputReport and HidD_GetFeature functions 
            // use to determine whether they have returned the data—typically from a HID collection, because the collection 
      	    // might not return the data in time—or if they should return an error
            public uint uGetReportTimeout;

            // Specifies the time-out value, in milliseconds, that the HidD_SetOutputReport and HidD_SetFeature functions 
	        // use to determine whether they have sent the data—typically to a HID collection—or if an error has occurred
            public uint uSetReportTimeout;

            private NativeOverlapped oRead;
            private NativeOverlapped oWrite;

            public ushort wInReportBufferLength;
            public ushort wOutReportBufferLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8192)]
            public Byte[] inBuffer;

            public ushort inBufferUsed;
        };

        /// <summary>
        /// Mirrors the native serial-number record. SerNum is marshalled as a fixed 40-character
        /// array, so its layout has to match what HID_GetSerNums expects.
        /// </summary>
        public struct strTrackSerialNumbers
        {
            public uint deviceNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst=SN_NCHARS)]
            public char[] SerNum;
        }

        #endregion

        #region "External Functions Defined in HID_API.dll"

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HID_Init(ref strHidDevice StrHidDevice);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 HID_GetNumOfInterfaces(ushort vid, ushort pid, UInt32 numSerNums);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern UInt32 HID_GetSerNums(ushort vid, ushort pid, [In, Out] strTrackSerialNumbers[] sern);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Byte HID_Open(ref strHidDevice m_HidDevice, ushort vid, ushort pid, UInt32 deviceIndex, char[] txtSerialNum, UInt32 totalDevNum, UInt32 totalSerNum);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Byte HID_WriteFile(ref strHidDevice m_HidDevice, ref Byte data, UInt32 bufferSize);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Byte HID_ReadFile(ref strHidDevice m_HidDevice, ref Byte data, UInt32 bufferSize, ref UInt32 bytesReturned);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool HID_IsDeviceAffected(ref strHidDevice m_HidDevice);

        [DllImport("HID_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Byte HID_Close(ref strHidDevice m_HidDevice);

        #endregion

        public event onDataReceived DataReceived;
        public event onStatusReceived StatusReceived;
               
        #region "Properties"

        public uint Master_Clock { get { return MASTER_CLOCK; } }
        
        /// <summary>
        /// Retrieves the API Assembly .Version number's
        /// </summary>
        /// <returns>Returns the Major, Minor, Build and Revision of the API assembly</returns>
        public System.Version API_Version()
        {
            // Give the users their Major, Minor, and Build information as well as a Combined revision
            return Assembly.GetExecutingAssembly().GetName().Version; 
        }

        #endregion

        /// <summary>
        /// Creates a USB2ANY object
        /// </summary>
        /// <param name="windowHandle"></param>
        public USB2ANY(IntPtr windowHandle)
        {
            this.m_HidDevice = new strHidDevice();            
            this.m_HidDevice.bDeviceOpen = false;
            // Read and write timeouts are in milliseconds. The short read timeout keeps each 5 ms
            // poll from blocking for long.
            this.m_HidDevice.uGetReportTimeout = 1;
            this.m_HidDevice.uSetReportTimeout = 0;
            
            this.Timer_ReadFromHid = new System.Timers.Timer(READ_HID_INTERVAL);
            this.Timer_ReadFromHid.Elapsed += Timer_ReadFromHid_Tick;
                            
            HID_Init(ref this.m_HidDevice);
            RegisterDeviceNotification(windowHandle);
        }

        /// <summary>
        /// The caller's array must hold at least MaxBoards (6) entries. All six slots are filled,
        /// including unused ones, and the count that comes back says how many are real. Num_SN is
        /// kept for Open.
        /// </summary>
        public byte GetSerialNumbers(ref string[] _SerialNumbers)
        {
            
            // Query how many devices match our VID and PID
            uint sns = HID_GetSerNums(VID, PID, this.SerNums_FromHid);

            // Parse out the serial numbers returned from our query
            for (int i = 0; i < MaxBoards; i++)
            {
                _SerialNumbers[i] = new string(SerNums_FromHid[i].SerNum);
            }
            
            Num_SN = (int)sns;
            return (byte)sns;
        }

        /// <summary>
        /// This function opens an instance of the USB2ANY
        /// </summary>
        /// <param name="SerialNumber">Enter the serial number of the USB2ANY ie 000B12889</param>
        /// <returns>OperationStatus</returns>
        public OperationStatus Open(string SerialNumber)
        {
            // The serial number is copied into a fixed 40-character buffer padded with NUL
            // characters. Longer input is cut off at 40.
            char[] SN = new char[SN_NCHARS];
            uint status;
            for (int i = 0; i < SN_NCHARS; i++)
            {
                if (i < SerialNumber.Length)
                    SN[i] = SerialNumber[i];
                else
                    SN[i] = (char)0;
            }
            
            // Open relies on Num_SN from an earlier GetSerialNumbers call; without one, the count
            // is 0.
            status = HID_Open(ref m_HidDevice, VID, PID, 0, SN, 1, (uint)Num_SN);           

            // The poll timer starts whether or not HID_Open succeeded. The tick does nothing until
            // bDeviceOpen is set.
            this.Timer_ReadFromHid.Enabled = true;

            return (OperationStatus)status;
        }

        /// <summary>
        /// This function closes the instance of the USB2ANY
        /// </summary>
        /// <returns>OperationStatus</returns>
        public OperationStatus Close()
        {
            this.Timer_ReadFromHid.Enabled = false;
   
            byte status = HID_Close(ref m_HidDevice);            
            
            return (OperationStatus)status;
        }

        public void OnDeviceChange(ref Message msg)
        {
            // Only arrival and remove-complete notifications carry a broadcast header worth
            // reading. Any other WParam is ignored, so LParam is never touched.
            int Event = (int)msg.WParam;
  
            if (Event == Win32.DBT_DEVICEARRIVAL || Event == Win32.DBT_DEVICEREMOVECOMPLETE)
            {
                
                int DevType = Marshal.ReadInt32(msg.LParam, 4);
                if (DevType == Win32.DBT_DEVTYP_DEVICEINTERFACE)
                {
                    Win32.DEV_BROADCAST_DEVICEINTERFACE1 di1 = (Win32.DEV_BROADCAST_DEVICEINTERFACE1)Marshal.PtrToStructure(msg.LParam, typeof(Win32.DEV_BROADCAST_DEVICEINTERFACE1)); 

                    string DevName = new String(di1.dbcc_name);
                    
                    if (string.IsNullOrEmpty(DevName))
                        return;
                    
                    //   0         1         2                       3            4
                    //   0123456789012345678901234567890123456789012345678901234567890
                    //   \\?\USB#VID_2047&PID_EF0E#TII747N10#{a5dcbf10-6530-11d2-901f-00c04fb951ed}
                    string[] splitDevName = DevName.Split('#');
                    // The name has the form prefix#VID_xxxx&PID_xxxx#serial#{guid}. Substring(4)
                    // drops the "VID_" or "PID_" text, leaving the hex digits. A name in another
                    // form makes these lines throw.
                    string[] VidPid = splitDevName[1].Split('&');

                    string MyVid = VidPid[0].Substring(4);
                    string MyPid = VidPid[1].Substring(4);

                    UInt16 _VID = UInt16.Parse(MyVid, NumberStyles.HexNumber);
                    UInt16 _PID = UInt16.Parse(MyPid, NumberStyles.HexNumber);
                    string _SerialNumber = splitDevName[2];

                    //Lets us know which device is plugged in
                    if ((Event == Win32.DBT_DEVICEARRIVAL && _VID == VID) && (_PID == PID))
                    {
                        Board_Got_Plugged _StatusReceived = new Board_Got_Plugged();
                        _StatusReceived.SerialNumber = _SerialNumber;
                        
                        if (StatusReceived != null)
                            StatusReceived(_StatusReceived);
                    }
                    if ((Event == Win32.DBT_DEVICEREMOVECOMPLETE && _VID == VID)  && (_PID == PID))
                    {
                        Board_Got_Unplugged _StatusReceived = new Board_Got_Unplugged();
                        _StatusReceived.SerialNumber = _SerialNumber;
                        
                        if (StatusReceived != null)
                            StatusReceived(_StatusReceived);
                    }


                }
            }
        }
        // This function is called whenever a device change (attach/remove) of a HID message is detected 
        private void RegisterDeviceNotification(IntPtr Handle)
        {
            Win32.DEV_BROADCAST_DEVICEINTERFACE di = new Win32.DEV_BROADCAST_DEVICEINTERFACE();

            // dbcc_size must match the marshalled size of the structure, so it is taken from
            // Marshal.SizeOf and not written as a constant.
            int size = Marshal.SizeOf(di);
            di.dbcc_size = size;
            di.dbcc_devicetype = Win32.DBT_DEVTYP_DEVICEINTERFACE;
            di.dbcc_reserved = 0;
            di.dbcc_classguid = Win32.GUID_DEVINTERFACE_USB_DEVICE;
            di.dbcc_name = 0;

            // The buffer is only read during the native registration call, so it is freed after
            // it. The returned handle is not kept.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(di, buffer, true);
            
            Win32.RegisterDeviceNotification(Handle, buffer, 0);
            Marshal.FreeHGlobal(buffer);
        }
        
        /// <summary>
        /// Writes the last packet built by SendData again, this time on the calling thread.
        /// </summary>
        public void Send_Old_Data()
        {
            if (m_HidDevice.bDeviceOpen)
            {
                HID_WriteFile(ref m_HidDevice, ref DataToSend[0], (uint)NBytesToSend);
            }
        }

        public void Send_Raw_Data(ref Byte[] myBytes)
        {
            SendData(myBytes);
        }

        #region "I2C Related Functions"
        /// <summary>
        /// This rotuine allows the user to control the I2C port of the USB2ANY
        /// </summary>
        /// <param name="Speed">Selects the speed of the I2C port</param>
        /// <param name="AddressLenght">Selects the size of the Address field, typically 7-bits</param>
        /// <param name="PullUps">Connect or Disconnect the pull-ups to the I2C port, if your device doesn't have pull-ups, connect them</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Control(I2C_Speed Speed, I2C_AddressLenght AddressLenght, I2C_PullUps PullUps, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.I2C_Control, (byte)Speed, (byte)AddressLenght, (byte)PullUps, Signature });            
        }

        /// <summary>
        /// This routine writes a byte of data to an I2C Client Device
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="RegisterAddress">This is the Client Device's Register Address to write the Value</param>
        /// <param name="Value">This is the data to be written to the RegisterAddress</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Register_Write(ushort I2C_Address, byte RegisterAddress, byte Value, byte Signature)
        {
            byte[] MyArray = { RegisterAddress, Value };
                        
            // The length byte of 2 counts the register address and the value sent in MyArray.
            SendData(new Object[] { (byte)CommandByte.I2C_Write, I2C_Address, (byte)2, MyArray, Signature });            
        }

        /// <summary>
        /// This routine reads a byte from an I2C Client Device
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="StartingRegisterAddress">This is the Client Device's Register Address to write the Value</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Register_Read(ushort I2C_Address, byte StartingRegisterAddress, byte Signature)
        {
            // Send I2C Write Packet
            SendData(new Object[] { (byte)CommandByte.I2C_Write, I2C_Address, (byte)1, StartingRegisterAddress, Signature });
                        
            // This pause gives the write that sets the register pointer time to reach the board
            // before the read request is sent.
            Thread.Sleep(10);
            
            // Send I2C Read Packet
            SendData(new Object[] { (byte)CommandByte.I2C_Read, I2C_Address, (byte)1, Signature });            
            
        }

        /// <summary>
        /// This routine writes multiple bytes to an I2C Client Device
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="StartingRegisterAddress">This is the Client Device's Register Address to write the Value</param>
        /// <param name="myBytes">Enter an array of bytes to send over the I2C port</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Multi_Register_Write(ushort I2C_Address, byte StartingRegisterAddress, byte[] myBytes, byte Signature)
        {
            // The length covers the starting register address plus the data. For example, 4 data
            // bytes give a length of 5. The cast wraps once myBytes has 255 or more entries.
            SendData(new Object[] { (byte)CommandByte.I2C_Write, I2C_Address, (byte)(myBytes.Length + 1), StartingRegisterAddress, myBytes, Signature });            
        }

        /// <summary>
        /// This routine reads multiple bytes from an I2C Client Device
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="StartingRegisterAddress">This is the Client Device's Register Address to write the Value</param>
        /// <param name="nBytes">Enter the number of bytes to read from the I2C port</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Multi_Register_Read(ushort I2C_Address, byte StartingRegisterAddress, byte nBytes, byte Signature)
        {
            // Send I2C Write Packet
            SendData(new Object[] { (byte)CommandByte.I2C_Write, I2C_Address, (byte)1, StartingRegisterAddress, Signature });
            
            Thread.Sleep(10);

            SendData(new Object[] { (byte)CommandByte.I2C_Read, I2C_Address, nBytes, Signature });            
        }
        
        /// <summary>
        /// Sends raw bytes over the I2C port
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="myBytes">Enter an array of bytes to send over the I2C port</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Raw_Write(ushort I2C_Address, Byte[] myBytes, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.I2C_Write, I2C_Address, (byte)myBytes.Length, myBytes, Signature });            
        }

        /// <summary>
        /// Reads raw bytes over the I2C port
        /// </summary>
        /// <param name="I2C_Address">This is the 7-bit I2C Client Device Address, ie 0x48</param>
        /// <param name="nBytes">Enter a number of Bytes to Read</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void I2C_Raw_Read(ushort I2C_Address, byte nBytes, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.I2C_Read, I2C_Address, nBytes, Signature });            
        }

        #endregion

        #region "GPIO Related Functions"

        /// <summary>
        /// Configures the GPIO pins
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void GPIO_Write_Control(GPIO_PinFunction GPIO0, GPIO_PinFunction GPIO1, GPIO_PinFunction GPIO2, GPIO_PinFunction GPIO3, GPIO_PinFunction GPIO4, GPIO_PinFunction GPIO5, GPIO_PinFunction GPIO6, GPIO_PinFunction GPIO7, GPIO_PinFunction GPIO8, GPIO_PinFunction GPIO9, GPIO_PinFunction GPIO10, GPIO_PinFunction GPIO11, GPIO_PinFunction GPIO12, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.GPIO_Control, (byte)GPIO0, (byte)GPIO1, (byte)GPIO2, (byte)GPIO3, (byte)GPIO4, (byte)GPIO5, (byte)GPIO6, (byte)GPIO7, (byte)GPIO8, (byte)GPIO9, (byte)GPIO10, (byte)GPIO11, (byte)GPIO12, Signature });
        }

        /// <summary>
        /// Sets the logic level of enabled and configured GPIO pins
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void GPIO_Write_State(GPIO_OutPinState GPIO0, GPIO_OutPinState GPIO1, GPIO_OutPinState GPIO2, GPIO_OutPinState GPIO3, GPIO_OutPinState GPIO4, GPIO_OutPinState GPIO5, GPIO_OutPinState GPIO6, GPIO_OutPinState GPIO7, GPIO_OutPinState GPIO8, GPIO_OutPinState GPIO9, GPIO_OutPinState GPIO10, GPIO_OutPinState GPIO11, GPIO_OutPinState GPIO12, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.GPIO_StateWrite, (byte)GPIO0, (byte)GPIO1, (byte)GPIO2, (byte)GPIO3, (byte)GPIO4, (byte)GPIO5, (byte)GPIO6, (byte)GPIO7, (byte)GPIO8, (byte)GPIO9, (byte)GPIO10, (byte)GPIO11, (byte)GPIO12, Signature });            
        }

        /// <summary>
        /// Reads the state of the GPIO pins
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void GPIO_Read_State(byte Signature)
        {
            // Only reads data connected to pins configured as inputs
            SendData(new Object[] { (byte)CommandByte.GPIO_Read, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, Signature });            
        }
        #endregion

        #region "SPI Related Functions"

        /// <summary>
        /// Configures the operational parameters of the SPI port
        /// </summary>
        /// <param name="_SPI_ClockPhase">Provides the user the ability to select the SPI client device's clock phase</param>
        /// <param name="_SPI_ClockPolarity">Provides the user the ability to select the SPI client device's clock Polarity</param>
        /// <param name="_SPI_BitDirection">Allows the user to select whether to shift data left to right or right to left</param>
        /// <param name="_SPI_CharacterLenght">Allows the user to selected the character lenght of the shift register</param>
        /// <param name="_SPI_LatchType">Allows the user to select the latch type to be used</param>
        /// <param name="_SPI_LatchPolarity">Allows the user to select the polarity of the latch</param>
        /// <param name="_DividerHigh">Allows the user to select the high portion of clock rate divider</param>
        /// <param name="_DividerLow">Allows the user to select the low portion of the clock rate divider</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void SPI_Control(SPI_ClockPhase _SPI_ClockPhase, SPI_ClockPolarity _SPI_ClockPolarity, SPI_BitDirection _SPI_BitDirection, SPI_CharacterLenght _SPI_CharacterLenght, SPI_ChipSelectType _SPI_LatchType, SPI_LatchPolarity _SPI_LatchPolarity, byte _DividerHigh, byte _DividerLow, byte _Signature)
        {
            SendData(new Object[]
                {(byte)CommandByte.SPI_Control,
                 (byte)_SPI_ClockPhase, (byte)_SPI_ClockPolarity, (byte)_SPI_BitDirection,
                 (byte)_SPI_CharacterLenght, (byte)_SPI_LatchType, (byte)_SPI_LatchPolarity,
                 _DividerHigh, _DividerLow,
                 _Signature
                } 
                );            
        }

        /// <summary>
        /// SPI Write And Read data 0 to 30 char
        /// </summary>
        /// <param name="myBytes">Enter an array of bytes to send over the SPI port</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void SPI_WriteAndRead(Byte[] myBytes, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.SPI_WriteAndRead, (byte)myBytes.Length, myBytes, Signature });            
        }
        #endregion

        #region"UART Related Functions"

        /// <summary>
        /// Sets the parameters of the UART
        /// </summary>
        /// <param name="_UART_BaudRate">Selects the baud rate</param>
        /// <param name="_UART_Parity">Selects the parity</param>
        /// <param name="_UART_BitDirection">Selects whether LSB or MSB is sent first</param>
        /// <param name="_UART_CharacterLenght">Selects the cahracter length</param>
        /// <param name="_UART_StopBits">Selects the stop bit length</param>
        /// <param name="_NCharactersToRead">Selects the number of characters in the receive buffer to send back to the computer</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void UART_Control(UART_BaudRate _UART_BaudRate, UART_Parity _UART_Parity, UART_BitDirection _UART_BitDirection, UART_CharacterLenght _UART_CharacterLenght, UART_StopBits _UART_StopBits, byte _NCharactersToRead, byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.UART_Control, (byte)_UART_BaudRate, (byte)_UART_Parity, (byte)_UART_BitDirection, (byte)_UART_CharacterLenght, (byte)_UART_StopBits, _NCharactersToRead, _Signature });            
        }

        /// <summary>
        /// Writes data to the UART port
        /// </summary>
        /// <param name="myBytes">Enter an array of bytes to send over the UART port</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void UART_Write(Byte[] myBytes, byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.UART_WriteAndRead, (byte)myBytes.Length, myBytes, _Signature });            
        }

        #endregion

        #region "DACs and ADC Related Functions"

        /// <summary>
        /// Write a 8-bit value to one of the DAC's
        /// </summary>
        /// <param name="_DACs_WhichDAC">Select one of the DAC's</param>
        /// <param name="_DACs_OperatingMode">Select the mode of operation the is mostly effected by the External Reference on the USB2ANY board</param>
        /// <param name="_Value">Enter an 8-bit value, ie 0-255</param>
        /// <param name="_Signature">The signature is a byte of data sent back test board hence identification upon completion of a command</param>
        public void DACs_Write(DACs_WhichDAC _DACs_WhichDAC, DACs_OperatingMode _DACs_OperatingMode, byte _Value, byte _Signature)
        {
            // The 8-bit value is split across two bytes: the mode goes in the top nibble of Byte1,
            // the value's high nibble in its low nibble, and the value's low nibble in the top of
            // Byte2. For example, mode 0 with value 0xAB gives 0x0A and 0xB0; the cast keeps only
            // the low 8 bits of 0xAB0.
            int Byte1 = ((int)_DACs_OperatingMode << 4) + (_Value >> 4);
            int Byte2 = _Value << 4;

            byte I2C_Address;
            if (_DACs_WhichDAC == DACs_WhichDAC.DAC0)
            {
                I2C_Address = DAC0_I2C_ADDRESS;
            }
            else
            {
                I2C_Address = DAC1_I2C_ADDRESS;
            }

            SendData(new Object[] { (byte)CommandByte.DACs_Write, I2C_Address, (byte)2, (byte)Byte1, (byte)Byte2, _Signature });
            
        }

        /// <summary>
        /// This routine configures the ADC's of the USB2ANY for Data Conversion
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void ADC_Control(ADC_PinFunction ADC0, ADC_PinFunction ADC1, ADC_PinFunction ADC2, ADC_PinFunction ADC3, ADC_VREF VREF, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.ADCs_Control, (byte)ADC0, (byte)ADC1, (byte)ADC2, (byte)ADC3, (byte)VREF, Signature });            
        }

        /// <summary>
        /// This routine controls the ADC port of the USB2ANY
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void ADC_ConvertAndRead(byte Signature)
        {
            // Execute our command
            SendData(new Object[] { (byte)CommandByte.ADCs_Convert, Signature });

        }

        #endregion

        #region "PWM Related Functions"

        /// <summary>
        /// This function controls the PWM peripherals
        /// </summary>
        /// <param name="_ModeControl">This determines the mode control function of the PWM</param>
        /// <param name="_PWM_WhichPWM">Selects which PWM peripheral to configure</param>
        /// <param name="_InputDivider">Configures the external frequency prescaler and the clock rate divider for the PWM peripheral</param>
        /// <param name="_CompareRegister0">This controls the signal generation rate of the PWM peripheral</param>
        /// <param name="_OutputMode1">Configures the output drivers and polarity for PWM/Capture Function Pin</param>
        /// <param name="_CompareRegister1">This value changes the duty cycle of the output waveform</param>
        /// <param name="_InputDividerEX">Configures the internal frequency prescaler and the clock rate divider for the PWM peripheral</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void PWM_Control(PWM_ModeControl _ModeControl, PWM_WhichPWM _PWM_WhichPWM, PWM_InputDivider _InputDivider, UInt16 _CompareRegister0, PWM_OutputMode _OutputMode1, UInt16 _CompareRegister1, PWM_InputDividerEX _InputDividerEX, byte _Signature)
        {

            // The compare registers are UInt16, so SendData writes each as two big-endian bytes.
            SendData(new Object[] { (byte)CommandByte.PWM_Control, (byte)_PWM_WhichPWM, (byte)_ModeControl, (byte)_InputDivider, _CompareRegister0, (byte)_OutputMode1, _CompareRegister1, (byte)_InputDividerEX, _Signature });
            
        }
        #endregion

        #region "Power Related Functions"
        
        /// <summary>
        /// This function configures the 3V3 and 5V0 lines
        /// </summary>
        /// <param name="_Power_3V3">Allows user to configure the 3V3 line</param>
        /// <param name="_Power_5V0">Allows user to configure the 5V0 line</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void Power_WriteControl(Power_3V3 _Power_3V3, Power_5V0 _Power_5V0, byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.Power_WriteControl, (byte)_Power_3V3, (byte)_Power_5V0, _Signature });
            
        }

        /// <summary>
        /// This function reads the power status of the 3V3 and 5V0 lines
        /// </summary>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void Power_ReadStatus(byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.Power_ReadStatus, (byte)0, (byte)0, _Signature });            
        }
        #endregion

        #region "LED Related Functions"

        /// <summary>
        /// This function writes to the LED D4 on the USB2ANY
        /// </summary>
        /// <param name="_LED">This function configures the LED D4 for display of 8-Halfwords</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void LED_Write_Control(LED _LED, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.LED_Control, (byte)_LED, Signature });            
        }
        #endregion

        #region "MSP430 Related Functions"

        /// <summary>
        /// This function sends a word to the connected client device
        /// </summary>
        /// <param name="Address">This is the address to write too</param>
        /// <param name="Value">This is the 16-bit value to write to the register</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void MSP430_WordWrite(UInt16 Address, UInt16 Value, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.MSP430_WordWrite, Address, Value, Signature });
        }

        /// <summary>
        /// This function sends a byte to the connected client device
        /// </summary>
        /// <param name="Address">This is the address to write too</param>
        /// <param name="Value">This is the 8-bit value to write to the register</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void MSP430_ByteWrite(UInt16 Address, byte Value, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.MSP430_ByteWrite, Address, Value, Signature });
        }

        /// <summary>
        /// This function reads a word from the connected client device
        /// </summary>
        /// <param name="Address">This is the address to read from.</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void MSP430_WordRead(UInt16 Address, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.MSP430_WordRead, Address, (UInt16)0, Signature });
        }

        /// <summary>
        /// This function reads a byte from the connected client device
        /// </summary>
        /// <param name="Address">This is the address to read from.</param>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void MSP430_ByteRead(UInt16 Address, byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.MSP430_ByteRead, Address, (byte)0, Signature });
        }

        #endregion

        #region "Other Functions"

        /// <summary>
        /// This function reads back the firmware version of the USB2ANY connected
        /// </summary>
        /// <param name="Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void FirmwareVersion_Read(byte Signature)
        {
            SendData(new Object[] { (byte)CommandByte.USB2ANY_FirmwareVersion, (byte)0, (byte)0, (byte)0, (byte)0, Signature });
        }
        #endregion

        #region "Clock Control Related Functions"
        /// <summary>
        /// This function allows the user to configure a clock source and configure a divider in the USB2ANY microcontroller
        /// </summary>
        /// <param name="_ClockDivider1">Allows the user to select clock source and configure a divide ranging from /1 to /8</param>
        /// <param name="_ClockDivider2">Allows the user to select clock source and configure a divide ranging from /1 to /2</param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void Clock_Control(ClockDivider1 _ClockDivider1, ClockDivider2 _ClockDivider2, byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.Clock_Control, (byte)_ClockDivider1, (byte)_ClockDivider2, _Signature });
        }
        #endregion

        #region "FEC and Interrupt Functions"

        /// <summary>
        /// Configures the FEC Port of the USB2ANY
        /// </summary>
        /// <param name="_FEC_Interval">Determines pulse counting interval, this allows the user to set the frequency of incoming signals, ie 1Hz (1 sec) or 1kHz (1 ms)</param>
        /// <param name="_FEC0_Function">FEC_Counting = DAC_Function + External_INT_Nx + Output_Pulse_of_PW_PW</param>
        /// <param name="_FEC0_Divider0">Divider and Output_Pulse_of_PWM_PW need to be used together</param>
        /// <param name="_FEC0_Divider1">Divider and Output_Pulse_of_PWM_PW need to be used together</param>
        /// <param name="_FEC1_Function"></param>
        /// <param name="_FEC1_Divider0"></param>
        /// <param name="_FEC1_Divider1"></param>
        /// <param name="_FEC2_Function"></param>
        /// <param name="_FEC2_Divider0"></param>
        /// <param name="_FEC2_Divider1"></param>
        /// <param name="_FEC3_Function"></param>
        /// <param name="_FEC3_Divider0"></param>
        /// <param name="_FEC3_Divider1"></param>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void FEC_Control(FEC_Interval _FEC_Interval,
        FEC_Function _FEC0_Function, FEC_Divider0 _FEC0_Divider0, FEC_Divider1 _FEC0_Divider1,
        FEC_Function _FEC1_Function, FEC_Divider0 _FEC1_Divider0, FEC_Divider1 _FEC1_Divider1,
        FEC_Function _FEC2_Function, FEC_Divider0 _FEC2_Divider0, FEC_Divider1 _FEC2_Divider1,
        FEC_Function _FEC3_Function, FEC_Divider0 _FEC3_Divider0, FEC_Divider1 _FEC3_Divider1, byte _Signature)
        {
            string TempStr;

            SendData(new Object[] { (byte)CommandByte.FEC_Control, 
                    (byte)_FEC_Interval, 
                    (byte)_FEC0_Function,(byte)  _FEC0_Divider0,(byte) _FEC0_Divider1,
                    (byte)_FEC1_Function,(byte) _FEC1_Divider0,(byte)  _FEC1_Divider1,
                    (byte)_FEC2_Function,(byte) _FEC2_Divider0,(byte)  _FEC2_Divider1,
                    (byte)_FEC3_Function,(byte) _FEC3_Divider0, (byte) _FEC3_Divider1, _Signature 
                });

            // The divider is recovered from the enum member's name by dropping its first character
            // and parsing the rest as a number. Every FEC_Divider0 and FEC_Divider1 member name
            // must therefore be one prefix letter followed by digits, or Parse throws after the
            // command has already been sent.
            FEC0_Divider = Int32.Parse(_FEC0_Divider0.ToString().Remove(0, 1)) * Int32.Parse(_FEC0_Divider1.ToString().Remove(0, 1));
            FEC1_Divider = Int32.Parse(_FEC1_Divider0.ToString().Remove(0, 1)) * Int32.Parse(_FEC1_Divider1.ToString().Remove(0, 1));
            FEC2_Divider = Int32.Parse(_FEC2_Divider0.ToString().Remove(0, 1)) * Int32.Parse(_FEC2_Divider1.ToString().Remove(0, 1));
            FEC3_Divider = Int32.Parse(_FEC3_Divider0.ToString().Remove(0, 1)) * Int32.Parse(_FEC3_Divider1.ToString().Remove(0, 1));

            // Derives the counting interval in milliseconds from the enum member's name. The first
            // letter and the unit suffix are stripped, and "sec" values are scaled by 1000. For
            // example, a name of the form letter + "1sec" gives 1000. A name that contains neither
            // "sec" nor "ms" leaves the previous interval in place.
            if (_FEC_Interval.ToString().Contains("sec"))
            {
                TempStr = (_FEC_Interval.ToString());
                TempStr = TempStr.Remove(0, 1);
                TempStr = TempStr.Remove(TempStr.Length-3);
                FEC_Interval = Int32.Parse(TempStr)*1000;                
            }
            // Checked separately, not with else. A name such as "msec" would match both checks and
            // parse wrongly on the second one.
            if (_FEC_Interval.ToString().Contains("ms"))
            {
                TempStr = (_FEC_Interval.ToString());
                TempStr = TempStr.Remove(0, 1);
                TempStr = TempStr.Remove(TempStr.Length-2);
                FEC_Interval = Int32.Parse(TempStr);                
            }
        }

        /// <summary>
        /// This function reads back the pulse counted as well as clears the counter
        /// </summary>
        /// <param name="_Signature">The signature is a byte of data sent back test boards identification upon completion of a command</param>
        public void FEC_CoundAndRead(byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.FEC_Count, 
                    (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0,
                    _Signature 
                });            
        }

        public void Interrupt_Control(Interrupt_PinFunction _Interrupt_PinFunction0, Interrupt_PinFunction _Interrupt_PinFunction1, Interrupt_PinFunction _Interrupt_PinFunction2, Interrupt_PinFunction _Interrupt_PinFunction3, byte _Signature)
        {
            SendData(new Object[] { (byte)CommandByte.Interrupt_Control, 
                    (byte)_Interrupt_PinFunction0, (byte)_Interrupt_PinFunction1, (byte)_Interrupt_PinFunction2, (byte)_Interrupt_PinFunction3, _Signature
                });            

        }

        #endregion

        /// <summary>
        /// This function forms the packet send to the USB2ANY
        /// </summary>
        /// <param name="list"></param>
        private void SendData(params Object[] list)
        {
            // Clear the buffer data
            NBytesToSend = 0;

            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] is Byte)
                {
                    DataToSend[NBytesToSend] = (byte)list[i];
                    NBytesToSend++;
                }
                else if (list[i] is UInt16)
                {
                    DataToSend[NBytesToSend] = (byte)(((UInt16)list[i]) >> 8);
                    NBytesToSend++;
                    DataToSend[NBytesToSend] = (byte)(((UInt16)list[i]) & 0xFF);
                    NBytesToSend++;
                }
                else if (list[i] is UInt32)
                {
                    DataToSend[NBytesToSend] = (byte)(((UInt32)list[i]) >> 24);
                    NBytesToSend++;
                    DataToSend[NBytesToSend] = (byte)(((UInt32)list[i]) >> 16);
                    NBytesToSend++;
                    DataToSend[NBytesToSend] = (byte)(((UInt32)list[i]) >> 8);
                    NBytesToSend++;
                    DataToSend[NBytesToSend] = (byte)(((UInt32)list[i]) & 0xFF);
                    NBytesToSend++;
                }
                else if (list[i] is byte[])
                {
                    Byte[] TempBytes = (Byte[])list[i];

                    for (int j = 0; j < TempBytes.Length; j++)
                    {
                        DataToSend[NBytesToSend] = TempBytes[j];
                        NBytesToSend++;
                    }
                }
            }


            // A packet over 256 bytes is dropped without an error. Because DataToSend holds 2000
            // bytes, the loop itself only overflows past 2000.
            if (NBytesToSend <= MAX_PACKET_SIZE)
            {
                if (m_HidDevice.bDeviceOpen)
                {
                    // Each packet is written off the calling thread with a copy of its own bytes, after
                    // the one queued before it, so packets reach the board in the order they were built.
                    byte[] Packet = (byte[])DataToSend.Clone();
                    int NBytes = NBytesToSend;
                    SendQueue = SendQueue.ContinueWith(delegate { HID_WriteFile(ref m_HidDevice, ref Packet[0], (uint)NBytes); });
                }
            }
        }

        private void Timer_ReadFromHid_Tick(object sender, EventArgs e)
        {
            if (m_HidDevice.bDeviceOpen)
            {
                // The timer is stopped while the read and parse run, so an Elapsed event cannot
                // start a second read against the same device handle before this one is done.
                Timer_ReadFromHid.Enabled = false;

                System.Byte[] data = new System.Byte[MAX_PACKET_SIZE];
                UInt32 bytesReturned = 0;         

                HID_ReadFile(ref m_HidDevice, ref data[0], MAX_PACKET_SIZE, ref bytesReturned);

                Base_Object _Base_Object;
                int BytesUsed;

                // One HID read can carry several replies back to back. Each pass parses one reply,
                // raises DataReceived for it and shifts what is left to the front, until nothing
                // is left.
                while (bytesReturned != 0)
                {
                    // The reply buffer is cut down to the byte count the read returned, so
                    // ParseData sees only real bytes; a parser that uses the whole remaining
                    // length as its count also consumes only those bytes.
                    Array.Resize<Byte>(ref data, (int)bytesReturned);

                    // ParseData must always report BytesUsed of at least 1 and at most the current
                    // length. A zero would leave bytesReturned unchanged and this loop would never
                    // end.
                    ParseData(ref data, out BytesUsed, out _Base_Object);

                    // Save the raw bytes in case someone needs it
                    byte[] RawData = new byte[BytesUsed];
                    Array.Copy(data, 0, RawData, 0, BytesUsed);

                    // Trigger the even data received event
                    if (DataReceived != null)
                        DataReceived(_Base_Object, RawData);

                    // Copy the left-over data to the front of the array 
                    bytesReturned = (uint)(bytesReturned - BytesUsed);
                    if (bytesReturned != 0)
                    {
                        // Moves the unparsed bytes down to index 0. For example, with 20 bytes in
                        // the buffer and 11 used, bytes 11 to 19 become bytes 0 to 8, and the
                        // buffer is then shortened to 9.
                        for (int i = 0; i < (data.Length - BytesUsed); i++)
                        {
                            data[i] = data[BytesUsed + i];
                        }

                        // We could make the array smaller (this will be more resource friendly)
                        Array.Resize<Byte>(ref data, (int)bytesReturned);
                    }
                    else
                        bytesReturned = 0;
                }

                // The timer is only restarted after the loop ends. If ParseData or an event
                // handler throws, this line is skipped and polling stops.
                Timer_ReadFromHid.Enabled = true;
            }
        }

        /// <summary>
        /// Decodes the first reply at the front of BytesReceived by its command byte. It sets Obj
        /// to the typed result, or to null, and sets NBytesUsed to the number of bytes that reply
        /// took. A short or malformed reply throws IndexOutOfRange inside a case; the case catches
        /// it and uses up the whole buffer, so the rest of that read is dropped.
        /// </summary>
        private void ParseData(ref byte[] BytesReceived, out int NBytesUsed, out Base_Object Obj)
        {
            switch (BytesReceived[0])
            {
                #region "USB2ANY_NOCOMMAND"

                // If we have nothing
                case 0:
                    {
                        Obj = null;
                        NBytesUsed = BytesReceived.Length;
                    }
                    break;
                #endregion

                #region "GPIO_Packet_States_Read"

                // Read GPIO States
                case (byte)CommandByte.GPIO_Read:
                    {
                        try
                        {
                            GPIO_Packet_StatesRead _GetStatesRead = new GPIO_Packet_StatesRead();

                            _GetStatesRead.Command = BytesReceived[0];

                            _GetStatesRead.GPIO0 = (GPIO_InPinState)BytesReceived[1];
                            _GetStatesRead.GPIO1 = (GPIO_InPinState)BytesReceived[2];
                            _GetStatesRead.GPIO2 = (GPIO_InPinState)BytesReceived[3];
                            _GetStatesRead.GPIO3 = (GPIO_InPinState)BytesReceived[4];
                            _GetStatesRead.GPIO4 = (GPIO_InPinState)BytesReceived[5];
                            _GetStatesRead.GPIO5 = (GPIO_InPinState)BytesReceived[6];
                            _GetStatesRead.GPIO6 = (GPIO_InPinState)BytesReceived[7];
                            _GetStatesRead.GPIO7 = (GPIO_InPinState)BytesReceived[8];
                            _GetStatesRead.GPIO8 = (GPIO_InPinState)BytesReceived[9];
                            _GetStatesRead.GPIO9 = (GPIO_InPinState)BytesReceived[10];
                            _GetStatesRead.GPIO10 = (GPIO_InPinState)BytesReceived[11];
                            _GetStatesRead.GPIO11 = (GPIO_InPinState)BytesReceived[12];
                            _GetStatesRead.GPIO12 = (GPIO_InPinState)BytesReceived[13];

                            _GetStatesRead.Signature = BytesReceived[14];

                            Obj = _GetStatesRead;
                            NBytesUsed = 15;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region ADC_Packet
                case (byte)CommandByte.ADCs_Convert:
                    {
                        try
                        {
                            ADC_ConvertAndRead _ConvertAndRead = new ADC_ConvertAndRead();

                            _ConvertAndRead.Command = BytesReceived[0];

                            // Each channel arrives big-endian as two bytes, high byte first. For
                            // example, 0x0F 0xFF gives 4095.
                            _ConvertAndRead.ADC0_DEC = (ushort)((BytesReceived[1] << 8) + BytesReceived[2]);
                            _ConvertAndRead.ADC1_DEC = (ushort)((BytesReceived[3] << 8) + BytesReceived[4]);
                            _ConvertAndRead.ADC2_DEC = (ushort)((BytesReceived[5] << 8) + BytesReceived[6]);
                            _ConvertAndRead.ADC3_DEC = (ushort)((BytesReceived[7] << 8) + BytesReceived[8]);

                            _ConvertAndRead.VREF = (ADC_VREF)BytesReceived[9];

                            // VREF stays 0 for code 3 and for any unknown code, so every float
                            // reading becomes 0.
                            float VREF = 0;
                            if (_ConvertAndRead.VREF == ADC_VREF._1V5)
                                VREF = ADCConstants.VREF_1V5;
                            else if (_ConvertAndRead.VREF == ADC_VREF._2V5)
                                VREF = ADCConstants.VREF_2V5;
                            else if (_ConvertAndRead.VREF == ADC_VREF._3V3)
                                VREF = ADCConstants.VREF_3V3;
                            else if (_ConvertAndRead.VREF == ADC_VREF.External)
                                VREF = 0;

                            // Converts the raw 12-bit count to volts. Channels 0 and 1 are scaled
                            // by VREF × 0.5 and channels 2 and 3 by the full VREF. For example,
                            // 4095 with a 2.5 V reference gives 1.25 V on ADC0 and 2.5 V on ADC2.
                            _ConvertAndRead.ADC0_FLT = VREF * ADCConstants.ADC0_Gain * ((BytesReceived[1] << 8) + BytesReceived[2]) / 4095.0f;
                            _ConvertAndRead.ADC1_FLT = VREF * ADCConstants.ADC1_Gain * ((BytesReceived[3] << 8) + BytesReceived[4]) / 4095.0f;

                            _ConvertAndRead.ADC2_FLT = VREF * ADCConstants.ADC2_Gain * ((BytesReceived[5] << 8) + BytesReceived[6]) / 4095.0f;
                            _ConvertAndRead.ADC3_FLT = VREF * ADCConstants.ADC3_Gain * ((BytesReceived[7] << 8) + BytesReceived[8]) / 4095.0f;

                            _ConvertAndRead.Signature = BytesReceived[10];

                            Obj = _ConvertAndRead;
                            NBytesUsed = 11;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "FEC_CountPulses_Packet"

                // Read the pulses counted by the FEC ports
                case (byte)CommandByte.FEC_Count:
                    {
                        try
                        {
                            FEC_Packet_CoundAndRead _CoundAndRead = new FEC_Packet_CoundAndRead();

                            _CoundAndRead.Command = BytesReceived[0];

                            _CoundAndRead.FEC0_Count = (ushort)((BytesReceived[1] << 8) | BytesReceived[2]);
                            // Frequency is count × divider scaled to per-second. FEC_Interval is
                            // in milliseconds. For example, 500 counts with a divider of 4 over a
                            // 1000 ms interval gives 2000 Hz. The divider and the interval are
                            // those of the last FEC_Control call; their defaults are 1 and 1000.
                            _CoundAndRead.FEC0_Frequency = _CoundAndRead.FEC0_Count * FEC0_Divider * (1000.0f / FEC_Interval);
                            _CoundAndRead.FEC0_Flag = (FEC_Flag)BytesReceived[3];

                            _CoundAndRead.FEC1_Count = (ushort)((BytesReceived[4] << 8) | BytesReceived[5]);
                            _CoundAndRead.FEC1_Frequency = _CoundAndRead.FEC1_Count * FEC1_Divider * (1000.0f / FEC_Interval);
                            _CoundAndRead.FEC1_Flag = (FEC_Flag)BytesReceived[6];

                            _CoundAndRead.FEC2_Count = (ushort)((BytesReceived[7] << 8) | BytesReceived[8]);
                            _CoundAndRead.FEC2_Frequency = _CoundAndRead.FEC2_Count * FEC2_Divider * (1000.0f / FEC_Interval);
                            _CoundAndRead.FEC2_Flag = (FEC_Flag)BytesReceived[9];

                            _CoundAndRead.FEC3_Count = (ushort)((BytesReceived[10] << 8) | BytesReceived[11]);
                            _CoundAndRead.FEC3_Frequency = _CoundAndRead.FEC3_Count * FEC3_Divider * (1000.0f / FEC_Interval);
                            _CoundAndRead.FEC3_Flag = (FEC_Flag)BytesReceived[12];

                            _CoundAndRead.Signature = BytesReceived[13];

                            Obj = _CoundAndRead;
                            NBytesUsed = 14;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "MSP430WordRead_Packet"
                case (byte)CommandByte.MSP430_WordRead:
                    {
                        try
                        {
                            MSP430_WordRead msp430wordread = new MSP430_WordRead();
                            {
                                msp430wordread.Command = BytesReceived[0];
                                msp430wordread.Address = (System.UInt16)((BytesReceived[1] << 8) + BytesReceived[2]);
                                msp430wordread.Value = (System.UInt16)((BytesReceived[3] << 8) + BytesReceived[4]);
                                msp430wordread.Signature = BytesReceived[5];
                            }
                            Obj = msp430wordread;
                            NBytesUsed = 6;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "MSP430ByteRead_Packet"
                case (byte)CommandByte.MSP430_ByteRead:
                    {
                        try
                        {
                            MSP430_ByteRead msp430byteread = new MSP430_ByteRead();
                            {
                                msp430byteread.Command = BytesReceived[0];
                                msp430byteread.Address = (UInt16)((BytesReceived[1] << 8) + BytesReceived[2]);
                                msp430byteread.Value = BytesReceived[3];
                                msp430byteread.Signature = BytesReceived[4];
                            }
                            Obj = msp430byteread;
                            NBytesUsed = 5;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion
                
                #region "USB2ANY_FIRMWARE_VERSION"
                case (byte)CommandByte.USB2ANY_FirmwareVersion:
                    {
                        try
                        {
                            FirmwareVersion_Read _Firmware_Version_Read = new FirmwareVersion_Read();

                            _Firmware_Version_Read.Command = BytesReceived[0];
                            _Firmware_Version_Read.Firmware_VersionA = BytesReceived[1];
                            _Firmware_Version_Read.Firmware_VersionB = BytesReceived[2];
                            _Firmware_Version_Read.Firmware_VersionC = BytesReceived[3];
                            _Firmware_Version_Read.Firmware_VersionD = BytesReceived[4];
                            _Firmware_Version_Read.Signature = BytesReceived[5];

                            Obj = _Firmware_Version_Read;
                            NBytesUsed = 6;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "SPI_PACKET_CHARACTERS_READ"

            // SPI_WriteAndRead packet.
                case (byte)CommandByte.SPI_WriteAndRead:
                    {
                        try
                        {
                            // BytesReceived[1] is the number of data bytes that follow. It sizes
                            // ReadBytes, so a count larger than what arrived throws in the copy
                            // loop and lands in the catch.
                            SPI_Packet_CharactersRead _ReadBack = new SPI_Packet_CharactersRead(BytesReceived[1]);

                        _ReadBack.Command = BytesReceived[0];

                        for (int i = 0; i < BytesReceived[1]; i++)
                        {
                            _ReadBack.ReadBytes[i] = BytesReceived[i + 2];
                        }
                        _ReadBack.Signature = BytesReceived[2 + BytesReceived[1]];

                        Obj = _ReadBack;
                        // The reply is laid out as command, count, count data bytes and the
                        // signature. For example, count 3 uses 2 + 3 + 1 = 6 bytes.
                        NBytesUsed = 2 + BytesReceived[1] + 1;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "UART_PACKET_CHARACTERS_READ"

                // Characters read back from the UART port.
                case (byte)CommandByte.UART_Read:
                    {
                        try
                        {
                            UART_Packet_CharactersRead _ReadBack = new UART_Packet_CharactersRead(BytesReceived[1]);

                        _ReadBack.Command = BytesReceived[0];

                        for (int i = 0; i < BytesReceived[1]; i++)
                        {
                            _ReadBack.ReadBytes[i] = BytesReceived[i+2];
                        }
                        _ReadBack.Signature = BytesReceived[2 + BytesReceived[1]];

                        Obj = _ReadBack;
                        // Same framing as the SPI reply: command, count, data and the signature.
                        // A count of 0 uses 3 bytes.
                        NBytesUsed = 2 + BytesReceived[1] + 1;
                    }
                    catch
                    {
                        Obj = null;
                        NBytesUsed = BytesReceived.Length;
                    }
                    }
                    break;
                #endregion

                #region "Power_ReadStatus"

                // Reads the Power Status.
                case (byte)CommandByte.Power_ReadStatus:
                    {
                        try
                        {
                            Power_ReadStatus _ReadBack = new Power_ReadStatus();

                            _ReadBack.Command = BytesReceived[0];
                            _ReadBack.Status_3V3 = (Status_3V3)BytesReceived[1];
                            _ReadBack.Status_5V0 = (Status_5V0)BytesReceived[2];
                            _ReadBack.Signature = BytesReceived[3];

                            Obj = _ReadBack;
                            NBytesUsed = 4;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion
                    
                #region "I2C_PACKET"

                // This is when we read I2C data back.
                case (byte)CommandByte.I2C_Read:
                    {
                        try
                        {
                            // The reply is laid out as command, a 16-bit address in big-endian, a
                            // count at index 3, count data bytes and then the signature.
                            I2C_Packet_BytesRead _ReadBack = new I2C_Packet_BytesRead(BytesReceived[3]);

                        _ReadBack.Command = BytesReceived[0];

                        _ReadBack.I2C_Address = (ushort)((BytesReceived[1] << 8) + BytesReceived[2]);

                        for (int i = 0; i < BytesReceived[3]; i++)
                        {
                            _ReadBack.ReadBytes[i] = BytesReceived[i + 4];
                        }
                        _ReadBack.Signature = BytesReceived[4 + BytesReceived[3]];

                        Obj = _ReadBack;
                        // For example, a 2-byte read uses 4 + 2 + 1 = 7 bytes: the signature sits
                        // at index 6.
                        NBytesUsed = 4 + BytesReceived[3] + 1;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;
                #endregion

                #region "Interrupt"

                // This is when an interrupt is reported.
                case (byte)CommandByte.Interrupt_ReadStatus:
                    {
                        try
                        {
                            Interrupt_Received_Packet _ReadBack = new Interrupt_Received_Packet();

                            _ReadBack.Command = BytesReceived[0];
                            _ReadBack.Interrupt_Which_One = (Interrupt_Which_One)BytesReceived[1];
                            _ReadBack.Signature = BytesReceived[2];

                            Obj = _ReadBack;
                            NBytesUsed = 3;
                        }
                        catch
                        {
                            Obj = null;
                            NBytesUsed = BytesReceived.Length;
                        }
                    }
                    break;

                #endregion

                // An unknown command byte cannot be framed, so the rest of the buffer is thrown
                // away instead of guessing where the next reply begins.
                default:
                {
                    Obj = null;
                    NBytesUsed = BytesReceived.Length;
                }
                    break;

            }


        }

    }
}
