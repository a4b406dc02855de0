/*
 * Checks how incoming bytes are split and decoded, and when a packet is refused.
 */
using System;
using System.Linq;
using Xunit;

namespace EVTARIX.obvoDex.EVM.Tests
{
    public class ReplyRuleTests
    {
        [Fact]
        public void SeveralRepliesInOneReadAreEachRaisedInOrder()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // One read holding three replies is cut by each command's length: 6 bytes for
                // 0x0A, 4 for 0x18 and 3 for 0x20. RawReplies keeps each slice.
                standIn.Answer("0A 02 01 05 00 09 18 00 01 02 20 03 04");
                var replies = standIn.Received(3);
                Assert.Equal(new[] { typeof(FirmwareVersion_Read), typeof(Power_ReadStatus), typeof(Interrupt_Received_Packet) }, replies.Select(r => r.GetType()));
                Assert.Equal(new[] { "0A-02-01-05-00-09", "18-00-01-02", "20-03-04" }, standIn.RawReplies.Select(raw => BitConverter.ToString(raw)));
            }
        }

        [Fact]
        public void AShortReplyOrAnUnknownCommandIsRaisedAsNullWithItsBytes()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // 0x0A needs six bytes but only three arrive, and 0x63 is not a known command.
                // Both still raise DataReceived, with a null object and their bytes.
                standIn.Answer("0A 02 01", "63 01 02 03");
                Assert.Equal(new Base_Object[] { null, null }, standIn.Received(2));
                Assert.Equal(new[] { "0A-02-01", "63-01-02-03" }, standIn.RawReplies.Select(raw => BitConverter.ToString(raw)));
            }
        }

        [Fact]
        public void AnExternalADCReferenceGivesZeroVolts()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // VREF byte 03 means External. The counts still decode, but every voltage stays 0.
                standIn.Answer("1A 0F FF 0F FF 0F FF 0F FF 03 01");
                var reply = standIn.Reply<ADC_ConvertAndRead>();
                Assert.Equal(ADC_VREF.External, reply.VREF);
                Assert.Equal(4095, reply.ADC2_DEC);
                Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { reply.ADC0_FLT, reply.ADC1_FLT, reply.ADC2_FLT, reply.ADC3_FLT });
            }
        }

        [Fact]
        public void APacketOver256BytesIsNotSent()
        {
            using (var standIn = new StandInBoard().Open())
            {
                // A 257-byte packet is dropped, so the LED command that follows is the first
                // packet sent.
                byte[] tooLong = new byte[257];
                standIn.Board.Send_Raw_Data(ref tooLong);
                standIn.Board.LED_Write_Control(LED.ON, 1);
                Assert.Equal(new[] { "1B 01 01" }, standIn.Sent(1));
            }
        }
    }
}
