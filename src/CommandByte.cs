/*
 * Command codes visible only inside the assembly, grouped by peripheral: loopback, I2C, GPIO, SPI,
 * firmware version, memory word and byte access, UART, DAC, PWM, power, ADC, LED, clock, FEC and
 * interrupts. Values run from 0 to 32, but not every number in that range is named.
 */
namespace EVTARIX.obvoDex.EVM {
    internal enum CommandByte : int {
        Loopback = 0,

        I2C_Control = 1,
        I2C_Write = 2,
        I2C_Read = 3,
        I2CRead_WithAddress = 4,

        GPIO_Control = 5,
        GPIO_StateWrite = 6,
        GPIO_Read = 7,

        SPI_Control = 8,
        SPI_WriteAndRead = 9,
        
        USB2ANY_FirmwareVersion = 10,
        
        MSP430_WordWrite = 11,
        MSP430_WordRead = 12,
        MSP430_ByteWrite = 13,
        MSP430_ByteRead = 14,
        
        UART_Control = 15,
        /// <summary>
        /// UART codes jump from 15 to 18 and then 20, so 16, 17 and 19 have no name; casting those
        /// ints to this enum still compiles.
        /// </summary>
        UART_WriteAndRead = 18,
        UART_Read = 20,
        
        DACs_Write = 21,
        
        PWM_Control = 22,
        
        Power_WriteControl = 23,
        Power_ReadStatus = 24,
        
        ADCs_Control = 25,
        ADCs_Convert = 26,
        
        LED_Control = 27,
        
        Clock_Control = 28,
        
        FEC_Control = 29,
        FEC_Count = 30,
        
        /// <summary>
        /// Interrupt_ReadStatus is the highest code; new commands must avoid all existing values.
        /// </summary>
        Interrupt_Control = 31,
        Interrupt_ReadStatus = 32
    }
}
