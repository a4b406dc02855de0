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
                standIn.Board.I2C_Control(I2C_Speed._400kHz, I2C_AddressLenght._7Bits, I2C_PullUps.ON, 1);
                standIn.Board.I2C_Register_Write(0x48, 0x10, 0x55, 2);
                standIn.Board.I2C_Register_Read(0x48, 0x10, 3);
                standIn.Board.I2C_Multi_Register_Write(0x48, 0x20, new byte[] { 1, 2, 3 }, 4);
                standIn.Board.I2C_Multi_Register_Read(0x48, 0x20, 3, 5);
                standIn.Board.I2C_Raw_Write(0x48, new byte[] { 0xAA, 0xBB }, 6);
                standIn.Board.I2C_Raw_Read(0x48, 2, 7);
                Assert.Equal(new[] { "01 01 00 01 01", "02 00 48 02 10 55 02", "02 00 48 01 10 03", "03 00 48 01 03",
                    "02 00 48 04 20 01 02 03 04", "02 00 48 01 20 05", "03 00 48 03 05", "02 00 48 02 AA BB 06", "03 00 48 02 07" }, standIn.Sent(9));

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
                standIn.Board.GPIO_Write_Control(GPIO_PinFunction.Output, GPIO_PinFunction.Input_Pull_Up, keep, keep, keep, keep, keep, keep, keep, keep, keep, keep, GPIO_PinFunction.Input_Pull_Down, 1);
                standIn.Board.GPIO_Write_State(GPIO_OutPinState.High, GPIO_OutPinState.Low, same, same, same, same, same, same, same, same, same, same, same, 2);
                standIn.Board.GPIO_Read_State(3);
                Assert.Equal(new[] { "05 01 03 00 00 00 00 00 00 00 00 00 00 04 01", "06 02 01 00 00 00 00 00 00 00 00 00 00 00 02",
                    "07 00 00 00 00 00 00 00 00 00 00 00 00 00 03" }, standIn.Sent(3));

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
                standIn.Board.SPI_Control(SPI_ClockPhase.Change_On_Following_Edge, SPI_ClockPolarity.Inactive_State_High, SPI_BitDirection.MSB_First,
                    SPI_CharacterLenght._8_Bit, SPI_ChipSelectType.With_Every_Packet, SPI_LatchPolarity.High_To_Low, 0x00, 0x18, 1);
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
                standIn.Board.UART_Control(UART_BaudRate._115200_bps, UART_Parity.Even, UART_BitDirection.LSB_First, UART_CharacterLenght._8_Bit, UART_StopBits.Two, 5, 1);
                standIn.Board.UART_Write(new byte[] { 0x48, 0x49 }, 2);
                Assert.Equal(new[] { "0F 04 01 00 00 01 05 01", "12 02 48 49 02" }, standIn.Sent(2));

                standIn.Answer("14 02 48 49 05");
                var reply = standIn.Reply<UART_Packet_CharactersRead>();
                Assert.Equal(new byte[] { 0x48, 0x49 }, reply.ReadBytes);
                Assert.Equal(5, reply.Signature);
            }
        }
    }
}
