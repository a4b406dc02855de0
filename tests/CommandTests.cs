/*
 * Each test opens the helper's board, calls one group of commands, and checks the exact packets
 * that went out as space-separated hex. It then feeds a reply in and checks the decoded object. In
 * every packet the first byte names the command, multi-byte numbers go out high byte first, and
 * the last byte is the signature argument, which the reply echoes. Sent(n) returns every packet
 * since opening, not just the new ones.
 */
using Xunit;

namespace EVTARIX.obvoDex.EVM.Tests
{
    /// <summary>
    /// Each job's commands as the packets that reach the board, and its reply as the object that
    /// DataReceived raises.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void I2C()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // _400kHz, _7Bits and pull-ups ON encode as 01 00 01 after the command byte.
                standIn.Board.I2C_Control(I2C_Speed._400kHz, I2C_AddressLenght._7Bits, I2C_PullUps.ON, 1);
                // Address 0x48 goes out as 00 48, then a count of 02 covering the register and the
                // value, then 10 55.
                standIn.Board.I2C_Register_Write(0x48, 0x10, 0x55, 2);
                // A register read leaves as two packets: a one-byte write of the register number,
                // then a one-byte read. This is why seven calls give nine packets.
                standIn.Board.I2C_Register_Read(0x48, 0x10, 3);
                // The count 04 covers the start register 0x20 plus the three data bytes.
                standIn.Board.I2C_Multi_Register_Write(0x48, 0x20, new byte[] { 1, 2, 3 }, 4);
                standIn.Board.I2C_Multi_Register_Read(0x48, 0x20, 3, 5);
                // A raw write carries no register byte, so its count of 02 is just AA BB.
                standIn.Board.I2C_Raw_Write(0x48, new byte[] { 0xAA, 0xBB }, 6);
                standIn.Board.I2C_Raw_Read(0x48, 2, 7);
                Assert.Equal(new[] { "01 01 00 01 01", "02 00 48 02 10 55 02", "02 00 48 01 10 03", "03 00 48 01 03",
                    "02 00 48 04 20 01 02 03 04", "02 00 48 01 20 05", "03 00 48 03 05", "02 00 48 02 AA BB 06", "03 00 48 02 07" }, standIn.Sent(9));

                // The reply uses the read layout with the data filled in: address 00 48, count 02,
                // data AA BB, signature 07.
                standIn.Answer("03 00 48 02 AA BB 07");
                var reply = standIn.Reply<I2C_Packet_BytesRead>();
                Assert.Equal(0x48, reply.I2C_Address);
                Assert.Equal(new byte[] { 0xAA, 0xBB }, reply.ReadBytes);
                Assert.Equal(7, reply.Signature);
            }
        }

        [Fact]
        public void GPIO()
        {
            using (var standIn = new StandInBoard().Open())
            {
                var keep = GPIO_PinFunction.No_Change;
                var same = GPIO_OutPinState.No_Change;
                // Each of the thirteen pins takes one byte: Output 01, Input_Pull_Up 03, No_Change
                // 00, and Input_Pull_Down 04 on the last pin.
                standIn.Board.GPIO_Write_Control(GPIO_PinFunction.Output, GPIO_PinFunction.Input_Pull_Up, keep, keep, keep, keep, keep, keep, keep, keep, keep, keep, GPIO_PinFunction.Input_Pull_Down, 1);
                // Output states use High 02, Low 01 and No_Change 00. The read reply below instead
                // uses 01 for High and 00 for Low.
                standIn.Board.GPIO_Write_State(GPIO_OutPinState.High, GPIO_OutPinState.Low, same, same, same, same, same, same, same, same, same, same, same, 2);
                standIn.Board.GPIO_Read_State(3);
                Assert.Equal(new[] { "05 01 03 00 00 00 00 00 00 00 00 00 00 04 01", "06 02 01 00 00 00 00 00 00 00 00 00 00 00 02",
                    "07 00 00 00 00 00 00 00 00 00 00 00 00 00 03" }, standIn.Sent(3));

                // Bytes 01 00 01 map to GPIO0 High, GPIO1 Low and GPIO2 High, and the thirteenth
                // pin byte 01 maps to GPIO12 High.
                standIn.Answer("07 01 00 01 00 00 00 00 00 00 00 00 00 01 03");
                var reply = standIn.Reply<GPIO_Packet_StatesRead>();
                Assert.Equal(new[] { GPIO_InPinState.High, GPIO_InPinState.Low, GPIO_InPinState.High, GPIO_InPinState.High },
                    new[] { reply.GPIO0, reply.GPIO1, reply.GPIO2, reply.GPIO12 });
                Assert.Equal(3, reply.Signature);
            }
        }

        [Fact]
        public void SPI()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // The six settings encode as 01 01 01 00 01 01, and the next two arguments go out
                // unchanged as 00 18.
                standIn.Board.SPI_Control(SPI_ClockPhase.Change_On_Following_Edge, SPI_ClockPolarity.Inactive_State_High, SPI_BitDirection.MSB_First,
                    SPI_CharacterLenght._8_Bit, SPI_ChipSelectType.With_Every_Packet, SPI_LatchPolarity.High_To_Low, 0x00, 0x18, 1);
                // The count 03 precedes the bytes, and the reply uses the same layout with the
                // bytes read back.
                standIn.Board.SPI_WriteAndRead(new byte[] { 0xAA, 0xBB, 0xCC }, 2);
                Assert.Equal(new[] { "08 01 01 01 00 01 01 00 18 01", "09 03 AA BB CC 02" }, standIn.Sent(2));

                standIn.Answer("09 03 11 22 33 02");
                var reply = standIn.Reply<SPI_Packet_CharactersRead>();
                Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, reply.ReadBytes);
                Assert.Equal(2, reply.Signature);
            }
        }

        [Fact]
        public void UART()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // The settings encode as 04 01 00 00 01, the argument 5 goes out as 05, and 1 is
                // the signature.
                standIn.Board.UART_Control(UART_BaudRate._115200_bps, UART_Parity.Even, UART_BitDirection.LSB_First, UART_CharacterLenght._8_Bit, UART_StopBits.Two, 5, 1);
                standIn.Board.UART_Write(new byte[] { 0x48, 0x49 }, 2);
                Assert.Equal(new[] { "0F 04 01 00 00 01 05 01", "12 02 48 49 02" }, standIn.Sent(2));

                // Received characters arrive under command byte 0x14, not the 0x12 used to send
                // them.
                standIn.Answer("14 02 48 49 05");
                var reply = standIn.Reply<UART_Packet_CharactersRead>();
                Assert.Equal(new byte[] { 0x48, 0x49 }, reply.ReadBytes);
                Assert.Equal(5, reply.Signature);
            }
        }
        [Fact]
        public void DACs_Write()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // 0x4C and 0x4D select DAC0 and DAC1, and 02 counts the data bytes. 0xAB shifted
                // left four bits gives 0x0AB0. Normal leaves it as is, while PWD_HiZ puts 3 in the
                // top bits, giving 0x3AB0.
                standIn.Board.DACs_Write(DACs_WhichDAC.DAC0, DACs_OperatingMode.Normal, 0xAB, 1);
                standIn.Board.DACs_Write(DACs_WhichDAC.DAC1, DACs_OperatingMode.PWD_HiZ, 0xAB, 2);
                Assert.Equal(new[] { "15 4C 02 0A B0 01", "15 4D 02 3A B0 02" }, standIn.Sent(2));
            }
        }

        [Fact]
        public void ADC()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // Analog_In encodes as 01, No_Change as 00, and _3V3 as reference byte 02.
                standIn.Board.ADC_Control(ADC_PinFunction.Analog_In, ADC_PinFunction.Analog_In, ADC_PinFunction.No_Change, ADC_PinFunction.Analog_In, ADC_VREF._3V3, 1);
                standIn.Board.ADC_ConvertAndRead(2);
                Assert.Equal(new[] { "19 01 01 00 01 02 01", "1A 02" }, standIn.Sent(2));

                // Four 16-bit counts follow, high byte first: 0x0FFF=4095, 0x0800=2048, 0x0FFF,
                // 0x0000. Then come VREF 02 and signature 02.
                standIn.Answer("1A 0F FF 08 00 0F FF 00 00 02 02");
                var reply = standIn.Reply<ADC_ConvertAndRead>();
                Assert.Equal(new ushort[] { 4095, 2048, 4095, 0 }, new[] { reply.ADC0_DEC, reply.ADC1_DEC, reply.ADC2_DEC, reply.ADC3_DEC });
                Assert.Equal(1.65f, reply.ADC0_FLT, 4);
                // 2048/4095 × 1.65 ≈ 0.8252 here, while ADC2 gives 4095/4095 × 3.3 = 3.3.
                Assert.Equal(0.8252f, reply.ADC1_FLT, 4);
                Assert.Equal(3.3f, reply.ADC2_FLT, 4);
                Assert.Equal(0f, reply.ADC3_FLT);
                Assert.Equal(ADC_VREF._3V3, reply.VREF);
                Assert.Equal(2, reply.Signature);
            }
        }

        [Fact]
        public void PWM_Control()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // Mode, PWM and divider take a byte each (01 01 02). 0x1234 and 0x0ABC go out high
                // byte first around output mode 02, and the extra divider _3 encodes as 02.
                standIn.Board.PWM_Control(PWM_ModeControl.Up, PWM_WhichPWM.PWM1, PWM_InputDivider._4, 0x1234, PWM_OutputMode.Toggle_Reset, 0x0ABC, PWM_InputDividerEX._3, 1);
                Assert.Equal(new[] { "16 01 01 02 12 34 02 0A BC 02 01" }, standIn.Sent(1));
            }
        }

        [Fact]
        public void Power()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // ON is 01 and OFF 00. The read request carries two zero bytes where the reply
                // puts the two statuses.
                standIn.Board.Power_WriteControl(Power_3V3.ON, Power_5V0.OFF, 1);
                standIn.Board.Power_ReadStatus(2);
                Assert.Equal(new[] { "17 01 00 01", "18 00 00 02" }, standIn.Sent(2));

                // Status byte 00 decodes as Good and 01 as Fault.
                standIn.Answer("18 00 01 02");
                var reply = standIn.Reply<Power_ReadStatus>();
                Assert.Equal(Status_3V3.Good, reply.Status_3V3);
                Assert.Equal(Status_5V0.Fault, reply.Status_5V0);
                Assert.Equal(2, reply.Signature);
            }
        }

        [Fact]
        public void LEDAndClock()
        {
            using (var standIn = new StandInBoard().Open())
            {
                standIn.Board.LED_Write_Control(LED.ON, 1);
                // ClockDivider1._8 encodes as 03 and ClockDivider2._2 as 01.
                standIn.Board.Clock_Control(ClockDivider1._8, ClockDivider2._2, 2);
                Assert.Equal(new[] { "1B 01 01", "1C 03 01 02" }, standIn.Sent(2));
            }
        }

        [Fact]
        public void MSP430Memory()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // The read requests zero-fill the value bytes, and the replies reuse those layouts
                // with the value filled in.
                standIn.Board.MSP430_WordWrite(0x1234, 0xBEEF, 1);
                standIn.Board.MSP430_ByteWrite(0x1234, 0x5A, 2);
                standIn.Board.MSP430_WordRead(0x1234, 3);
                standIn.Board.MSP430_ByteRead(0x1234, 4);
                Assert.Equal(new[] { "0B 12 34 BE EF 01", "0D 12 34 5A 02", "0C 12 34 00 00 03", "0E 12 34 00 04" }, standIn.Sent(4));

                standIn.Answer("0C 12 34 BE EF 03", "0E 12 34 5A 04");
                // Received(2) returns both replies in arrival order, so the word reply is checked
                // first.
                var replies = standIn.Received(2);
                var word = Assert.IsType<MSP430_WordRead>(replies[0]);
                Assert.Equal(new[] { 0x1234, 0xBEEF, 3 }, new int[] { word.Address, word.Value, word.Signature });
                var single = Assert.IsType<MSP430_ByteRead>(replies[1]);
                Assert.Equal(new[] { 0x1234, 0x5A, 4 }, new int[] { single.Address, single.Value, single.Signature });
            }
        }

        [Fact]
        public void FirmwareVersion_Read()
        {
            using (var standIn = new StandInBoard().Open())
            {
                standIn.Board.FirmwareVersion_Read(9);
                Assert.Equal(new[] { "0A 00 00 00 00 09" }, standIn.Sent(1));

                // Bytes 02 01 05 become versions A, B and C. The 00 before the signature is not
                // checked.
                standIn.Answer("0A 02 01 05 00 09");
                var reply = standIn.Reply<FirmwareVersion_Read>();
                Assert.Equal(new byte[] { 2, 1, 5, 9 }, new[] { reply.Firmware_VersionA, reply.Firmware_VersionB, reply.Firmware_VersionC, reply.Signature });
            }
        }

        [Fact]
        public void FrequencyCounters()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // After _100ms (06), each of four counters takes a function and two dividers: EFC
                // 01, _4 02, _2 01, _1 00, No_Change 00.
                standIn.Board.FEC_Control(FEC_Interval._100ms,
                    FEC_Function.EFC, FEC_Divider0._4, FEC_Divider1._2,
                    FEC_Function.EFC, FEC_Divider0._1, FEC_Divider1._1,
                    FEC_Function.No_Change, FEC_Divider0._1, FEC_Divider1._1,
                    FEC_Function.No_Change, FEC_Divider0._1, FEC_Divider1._1, 1);
                standIn.Board.FEC_CoundAndRead(2);
                Assert.Equal(new[] { "1D 06 01 02 01 01 00 00 00 00 00 00 00 00 01", "1E 00 00 00 00 00 00 00 00 00 00 00 00 02" }, standIn.Sent(2));

                // Each counter replies with a 16-bit count and a flag byte. 01 F4 00 is 500 with
                // no flag, and 01 F4 01 is 500 with Overflow.
                standIn.Answer("1E 01 F4 00 01 F4 01 00 00 00 00 00 00 02");
                var reply = standIn.Reply<FEC_Packet_CoundAndRead>();
                Assert.Equal(500, reply.FEC0_Count);
                // The expected values match 500 × 4 × 2 / 0.1 s = 40000 Hz for FEC0 and 500 / 0.1
                // s = 5000 Hz for FEC1.
                Assert.Equal(40000f, reply.FEC0_Frequency);
                Assert.Equal(5000f, reply.FEC1_Frequency);
                Assert.Equal(FEC_Flag.Overflow, reply.FEC1_Flag);
                Assert.Equal(2, reply.Signature);
            }
        }

        [Fact]
        public void Interrupts()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // Falling_Edge encodes as 01, Rising_Edge 02, Disabled 03 and No_Change 00.
                standIn.Board.Interrupt_Control(Interrupt_PinFunction.Falling_Edge, Interrupt_PinFunction.Rising_Edge, Interrupt_PinFunction.Disabled, Interrupt_PinFunction.No_Change, 1);
                Assert.Equal(new[] { "1F 01 02 03 00 01" }, standIn.Sent(1));

                // An interrupt reply has its own command byte 0x20, then the interrupt number and
                // the signature.
                standIn.Answer("20 02 01");
                var reply = standIn.Reply<Interrupt_Received_Packet>();
                Assert.Equal(Interrupt_Which_One.INT2, reply.Interrupt_Which_One);
                Assert.Equal(1, reply.Signature);
            }
        }

        [Fact]
        public void RawPackets()
        {
            using (var standIn = new StandInBoard().Open())
            {
                byte[] packet = { 0x1B, 0x01, 0x07 };
                // Raw data goes out exactly as given, with no signature appended.
                standIn.Board.Send_Raw_Data(ref packet);
                Assert.Equal(new[] { "1B 01 07" }, standIn.Sent(1));
                // Send_Old_Data resends the previous packet, so it appears twice.
                standIn.Board.Send_Old_Data();
                Assert.Equal(new[] { "1B 01 07", "1B 01 07" }, standIn.Sent(2));
            }
        }
    }
}
