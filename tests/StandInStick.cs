using Dorsatia.AdjustmentWorks.WaterMeterV2.Communication;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The stand-in stick reads Console.In and writes Console.Out, which are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WaterMeterV2.Tests
{
    /// <summary>
    /// Gives the stand-in stick its standard input, line by line as a test reports, and keeps what
    /// it writes on standard output.
    /// </summary>
    sealed class StandInStick : TextReader
    {
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        private readonly StringWriter sent = new StringWriter();

        public StandInStick()
        {
            Console.SetIn(this);
            Console.SetOut(sent);
        }

        public override string ReadLine()
        {
            return lines.Take();
        }

        public void Report(UsbStickProtocolType id, IEnumerable<byte> data)
        {
            lines.Add(string.Join(" ", new[] { (byte)id }.Concat(data).Select(b => b.ToString("X2"))));
        }

        public byte[][] Sent()
        {
            return sent.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray()).ToArray();
        }

        /// <summary>
        /// Runs the window's messages until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }
    }
}
