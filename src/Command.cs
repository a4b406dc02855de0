namespace EVTARIX.obvoDex.EVM {
    /// <summary>
    /// Values are fixed explicitly, so reordering members never changes a code; 16, 17 and 19 are
    /// unassigned.
    /// </summary>
    internal enum Command : int {
        Loopback = 0,

        I2C_Control = 1,
        I2C_Write = 2,
        I2C_Read = 3,
        I2CRead_WithAddress = 4,

        GPIO_Write_Control = 5,
        GPIO_Write_States = 6,
        GPIO_Read_States = 7,

        SPI_Control = 8,
        SPI_WriteAndRead = 9,
        
        FirmwareVersion_Read = 10,
        
        MSP430_WordWrite = 11,
        MSP430_WordRead = 12,
        MSP430_ByteWrite = 13,
        MSP430_ByteRead = 14,
        
        UART_Control = 15,
        /// <summary>
        /// Jumps from 15 to 18 and then to 20, so gaps are intentional numbering.
        /// </summary>
        UART_Write = 18,
        UART_Read = 20,
        
        Local_I2C_Wtite = 21,
        
        PWM_Write_Control = 22,
        
        Power_WriteControl = 23,
        Power_ReadStatus = 24,
        
        ADC_Control = 25,
        ADC_ConvertAndRead = 26,
        
        LED_Control = 27,
        
        Clock_Control = 28,
        
        FEC_Control = 29,
        FEC_CountAndRead = 30,
        
        /// <summary>
        /// Interrupt_Received is the highest code; new commands must avoid all existing values.
        /// </summary>
        Interrupt_Control = 31,
        Interrupt_Received = 32
    }
}
