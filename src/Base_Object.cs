namespace EVTARIX.obvoDex.EVM
{
    /// <summary>
    /// Parent Class - Used when sending and receiving USB commands
    /// </summary>
    public class  Base_Object
    {
    }

    /// <summary>
    /// Used to send/receive ALL USB2ANY commands. Cannot use Payload
    /// </summary>
    public class Raw_Packet : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Lenght of Payload field, if any
        /// </summary>
        public byte PayloadLenght;

        /// <summary>
        /// If Command need signature byte, put it here, otherwise leave at 0x00
        /// </summary>
        public byte Signature;

        /// <summary>
        /// User Defined Payload
        /// </summary>
        public byte[] Payload = new byte[255];
    }

    /// <summary>
    /// Holds the notice that an interrupt was received, along with the Interrupt_Which_One value
    /// that says which interrupt it was. Like the other replies, it derives from Base_Object, so it
    /// can be passed wherever a USB command object is expected.
    /// </summary>
    public class Interrupt_Received_Packet : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature Byte - only can be put if Command_Expect Equals to Interrupt_WasReceived
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Which interrupte was received
        /// </summary>
        public Interrupt_Which_One Interrupt_Which_One;
    }

    /// <summary>
    /// Used to Read Frequency on FECs - If Interrupt Line is not connected, this class is worthless
    /// </summary>
    public class FEC_Packet_CoundAndRead : Base_Object
    {
        /// <summary>
        /// Command code
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature Code
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Recevided Block Interval
        /// </summary>
        public ushort FEC0_Count;

        /// <summary>
        /// Flag regarding FEC0 measurements
        /// </summary>
        public FEC_Flag FEC0_Flag;

        /// <summary>
        /// Frequency in units of Hz
        /// </summary>
        public float FEC0_Frequency;

        /// <summary>
        /// Recevided Block Interval
        /// </summary>
        public ushort FEC1_Count;

        /// <summary>
        /// Flag regarding FEC1 measurements
        /// </summary>
        public FEC_Flag FEC1_Flag;

        /// Frequency in units of Hz
        public float FEC1_Frequency;

        /// <summary>
        /// Recevided Block Interval
        /// </summary>
        public ushort FEC2_Count;

        /// <summary>
        /// Flag regarding FEC2 measurements
        /// </summary>
        public FEC_Flag FEC2_Flag;

        /// <summary>
        /// Frequency in units of Hz
        /// </summary>
        public float FEC2_Frequency;

        /// <summary>
        /// Recevided Block Interval
        /// </summary>
        public ushort FEC3_Count;

        /// <summary>
        /// Flag regarding FEC3 measurements
        /// </summary>
        public FEC_Flag FEC3_Flag;

        /// <summary>
        /// Frequency in units of Hz
        /// </summary>
        public float FEC3_Frequency;
    }

    /// <summary>
    /// Holds the reply of an I2C read. ReadBytes is created only through the constructor, so every
    /// instance starts with a buffer of the requested length filled with zeros. The slave address
    /// is a ushort rather than a byte, so wider address values fit without truncation.
    /// </summary>
    public class  I2C_Packet_BytesRead : Base_Object
    {
        /// <summary>
        /// Command code
        /// </summary>
        public byte Command;

        /// <summary>
        /// Address of the remote I2C slave device - p. 24 (SCLK, SDA) in USB Reference Guide
        /// </summary>
        public ushort I2C_Address;

        /// <summary>
        /// Bytes read
        /// </summary>
        public byte[] ReadBytes;

        /// <summary>
        /// If Commands needs signatuere byte, put it here, otherwise leave at 0x00
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Array needs to be pre-initialized to accomodate for incoming characters
        /// </summary>
        /// <param name="sizeOfBytesArray"></param>
        public I2C_Packet_BytesRead(int sizeOfBytesArray)
        {
            // The array length is fixed here and is never resized by this class, so the caller
            // must pass the number of bytes it expects from the bus read. Zero gives an empty
            // array, and a negative size throws an OverflowException.
            ReadBytes = new byte[sizeOfBytesArray];
        }

    }

    /// <summary>
    /// Holds the input states of thirteen pins, GPIO0 through GPIO12. Each pin is a separate field
    /// rather than an array element, so adding a pin means adding a field here and handling it
    /// wherever these fields are filled or read.
    /// </summary>
    public class GPIO_Packet_StatesRead : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature If Command needs, otherwise leave at 0x00
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO0;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO1;
        
        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO2;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO3;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO4;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO5;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO6;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO7;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO8;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO9;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO10;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO11;

        /// <summary>
        /// Which Pin and what input state
        /// </summary>
        public GPIO_InPinState GPIO12;
    }

    /// <summary>
    /// Holds the reply of an SPI read. It has no parameterless constructor, so a buffer size must
    /// always be given when it is created, and ReadBytes is never null after construction.
    /// </summary>
    public class  SPI_Packet_CharactersRead : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Characted read
        /// </summary>
        public byte[] ReadBytes;

        /// <summary>
        /// Signature If Command needs, otherwise leave at 0x00
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Array needs to be pre-initialized to accomodate for incoming characters
        /// </summary>
        /// <param name="sizeOfBytesArray"></param>
        public SPI_Packet_CharactersRead(int sizeOfBytesArray)
        {
            // The buffer length is set once from the caller's count and is never resized by this
            // class, so it must match the number of characters the SPI read is expected to return.
            // A negative size throws an OverflowException.
            ReadBytes = new byte[sizeOfBytesArray];
        }

    }

    /// <summary>
    /// Holds the firmware version reply as four separate bytes, A through D. Firmware_VersionD is
    /// documented as not used, so a version built from this class needs only the first three bytes.
    /// </summary>
    public class FirmwareVersion_Read:Base_Object
    {
        /// <summary>
        /// Command Code that is used internally
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature that is used internally
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Board version - major
        /// </summary>
        public byte Firmware_VersionA;
        
        /// <summary>
        /// Board version - minor
        /// </summary>
        public byte Firmware_VersionB;
        
        /// <summary>
        /// Board version - build
        /// </summary>
        public byte Firmware_VersionC;
        
        /// <summary>
        /// Not used
        /// </summary>
        public byte Firmware_VersionD;
    }

    /// <summary>
    /// When read MSP430 Flash Memory word by word, this data type is used
    /// </summary>
    public class MSP430_WordRead : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature code of USB2ANY
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Address that was read
        /// </summary>
        public ushort Address;

        /// <summary>
        /// Value
        /// </summary>
        public ushort Value;
    }

    /// <summary>
    /// Used to read MSP430 flash byte by byte
    /// </summary>
    public class MSP430_ByteRead : Base_Object
    {
        /// <summary>
        /// Command Code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature Code of USB2ANY
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Address Read
        /// </summary>
        public ushort Address;

        /// <summary>
        /// Value in HEXADECIMAL
        /// </summary>
        public byte Value;
    }

    /// <summary>
    /// Holds the characters returned by a UART read. As with the SPI and I2C replies, the only
    /// constructor takes the buffer size, so ReadBytes is never null after construction.
    /// </summary>
    public class  UART_Packet_CharactersRead : Base_Object
    {
        /// <summary>
        /// Command code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Characted read
        /// </summary>
        public byte[] ReadBytes;

        /// <summary>
        /// Signature If Command needs, otherwise leave at 0x00
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Array needs to be pre-initialized to accomodate for incoming characters
        /// </summary>
        /// <param name="sizeOfBytesArray"></param>
        public UART_Packet_CharactersRead(int sizeOfBytesArray)
        {
            // The buffer is sized once from the caller's count and is not grown later, so a reply
            // longer than this size cannot fit in it. Zero gives an empty array, and a negative
            // size throws an OverflowException.
            ReadBytes = new byte[sizeOfBytesArray];
        }

    }

    /// <summary>
    /// Used Read Power Status
    /// </summary>
    public class Power_ReadStatus : Base_Object
    {
        /// <summary>
        /// Command Code of USB2ANY
        /// </summary>
        public byte Command;

        /// <summary>
        /// Signature Code of USB2ANY
        /// </summary>
        public byte Signature;

        /// <summary>
        /// Status of 3V3 Power Rail
        /// </summary>
        public Status_3V3 Status_3V3;

        /// <summary>
        /// Status of 5V0 Power Rail
        /// </summary>
        public Status_5V0 Status_5V0;
    }
}
