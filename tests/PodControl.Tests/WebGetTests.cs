/*
 * Tests WebGet.GetURLData against a local Python pod stub. The PodDevice fixture starts the stub
 * once for the class, waits until it accepts TCP connections on port 80, and kills it afterward.
 * The tests read the XML replies by element name under Monitor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace PodControl.Tests
{
    /// <summary>
    /// Runs stubs/pod_device.py on 127.0.0.2 for the tests of this class.
    /// </summary>
    public sealed class PodDevice : IDisposable
    {
        public const string Address = "127.0.0.2";
        readonly Process device;

        public PodDevice()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binary's folder until it finds one that contains
            // stubs/pod_device.py.
            while (!File.Exists(Path.Combine(dir.FullName, "stubs", "pod_device.py")))
                dir = dir.Parent;
            // The script path is quoted so that a folder name with spaces stays one argument; the
            // test below expects Temperature1 to read 25.0C.
            device = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir.FullName, "stubs", "pod_device.py") + "\" " + Address + " 25.0")
            { UseShellExecute = false });
            // Polls port 80 up to 50 times, 100 ms apart, so for about five seconds; the first
            // successful connection returns.
            for (int tries = 0; tries < 50; tries++)
            {
                try
                {
                    using (new TcpClient(Address, 80))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Stops the started process before throwing, because a constructor that throws never
            // reaches the fixture's Dispose.
            Dispose();
            throw new InvalidOperationException("pod_device.py did not start on " + Address);
        }

        public void Dispose()
        {
            if (!device.HasExited)
                device.Kill();
            device.Dispose();
        }
    }

    public class WebGetTests : IClassFixture<PodDevice>
    {
        static string Element(string xml, string name)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectSingleNode("Monitor/" + name).InnerText;
        }

        [Fact]
        public void GetURLDataSetsTheRelaysAndReadsThePodsState()
        {
            var web = new WebGet();

            // The relay arguments '1' and '0' should come back as Relay1 ON and Relay2 OFF.
            var reply = web.GetURLData(PodDevice.Address, '1', '0');
            Assert.Equal("ON", Element(reply, "Relay1"));
            Assert.Equal("OFF", Element(reply, "Relay2"));
            Assert.Equal("25.0C", Element(reply, "Temperature1"));

            reply = web.GetURLData(PodDevice.Address, '0', '1');
            Assert.Equal("OFF", Element(reply, "Relay1"));
            Assert.Equal("ON", Element(reply, "Relay2"));
        }

        [Fact]
        public void GetURLDataGivesNullWithNoAddressOrNoPod()
        {
            var web = new WebGet();
            Assert.Null(web.GetURLData(null, '0', '0'));
            Assert.Null(web.GetURLData("127.0.0.3", '0', '0'));
        }
    }
}
