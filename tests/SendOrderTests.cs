/*
 * Commands called back to back must each leave as a separate packet with its own bytes, in call
 * order.
 */
using Xunit;

namespace EVTARIX.obvoDex.EVM.Tests
{
    public class SendOrderTests
    {
        [Fact]
        public void CommandsInARowGoOutWithTheirOwnBytesInOrder()
        {
            using (var standIn = new StandInBoard().Open())
            {
                standIn.Board.LED_Write_Control(LED.ON, 1);
                standIn.Board.LED_Write_Control(LED.OFF, 2);
                standIn.Board.LED_Write_Control(LED.TOGGLE, 3);
                standIn.Board.I2C_Register_Write(0x48, 1, 0x55, 4);
                standIn.Board.Power_WriteControl(Power_3V3.ON, Power_5V0.ON, 5);

                // LED ON, OFF and TOGGLE encode as 01, 00 and 02.
                Assert.Equal(new[] { "1B 01 01", "1B 00 02", "1B 02 03", "02 00 48 02 01 55 04", "17 01 01 05" }, standIn.Sent(5));
            }
        }
    }
}
