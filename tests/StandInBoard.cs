using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace EVTARIX.obvoDex.EVM.Tests
{
    /// <summary>
    /// A USB2ANY on the stand-in board in stubs/, which records the packets sent and sends the
    /// reply lines handed to Answer; it gathers what DataReceived and StatusReceived raise.
    /// </summary>
    sealed class StandInBoard : IDisposable
    {
        public const string Serial = "TII747N10";

        public readonly USB2ANY Board;
        public readonly List<Base_Object> Replies = new List<Base_Object>();
        public readonly List<byte[]> RawReplies = new List<byte[]>();
        public readonly List<BaseObject_Status> Notices = new List<BaseObject_Status>();
        readonly string sent = Path.GetTempFileName();
        readonly string replies = Path.GetTempFileName();

        public StandInBoard()
        {
            Environment.SetEnvironmentVariable("HID_API_SERIAL", Serial);
            Environment.SetEnvironmentVariable("HID_API_REPLIES", replies);
            Environment.SetEnvironmentVariable("HID_API_SENT", sent);

            Board = new USB2ANY(IntPtr.Zero);
            Board.DataReceived += (reply, raw) => { lock (Replies) { Replies.Add(reply); RawReplies.Add(raw); } };
            Board.StatusReceived += notice => Notices.Add(notice);
            string[] serialNumbers = new string[6];
            Board.GetSerialNumbers(ref serialNumbers);
        }

        public StandInBoard Open()
        {
            if (Board.Open(Serial) != OperationStatus.Success)
                throw new InvalidOperationException("The stand-in board did not open.");
            return this;
        }

        /// <summary>The board sends these reply lines (hex bytes, one read a line).</summary>
        public void Answer(params string[] replyLines)
        {
            File.AppendAllLines(replies, replyLines);
        }

        /// <summary>The packets sent so far, once there are count of them (or after 5 s).</summary>
        public string[] Sent(int count)
        {
            string[] lines = new string[0];
            for (int i = 0; i < 500 && lines.Length < count; i++, Thread.Sleep(10))
                lines = File.ReadAllLines(sent);
            return lines;
        }

        /// <summary>The replies raised so far, once there are count of them (or after 5 s).</summary>
        public List<Base_Object> Received(int count)
        {
            for (int i = 0; i < 500 && Replies.Count < count; i++)
                Thread.Sleep(10);
            lock (Replies) return Replies.ToList();
        }

        public T Reply<T>() where T : Base_Object
        {
            return (T)Received(1).Single();
        }

        public void Dispose()
        {
            Board.Close();
            File.Delete(sent);
            File.Delete(replies);
        }
    }
}
