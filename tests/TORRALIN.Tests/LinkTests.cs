using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>The monitor links as TorraLin uses them: frames through CPort over TCP (CNetwork) and USB (FTDIUSB).</summary>
    public class LinkTests
    {
        /// <summary>
        /// ResetTx clears the previous frame before the command byte goes in. rxLength is the reply
        /// length SendCommand waits for, and its result says whether a reply was accepted.
        /// </summary>
        static bool Ask(CPort port, byte command, uint rxLength)
        {
            port.ResetTx();
            port.SetTxByte(command);
            return port.SendCommand(rxLength);
        }

        [Theory]
        [InlineData("Network", "UXIM_E", 0xF8, 67045880u)]
        [InlineData("USB", "UXTM", 0xFA, 67045882u)]
        public void FramesReachTheMonitorAndItsReplyIsRead(string link, string model, byte type, uint module)
        {
            using (var rig = new Rig("model = " + model))
            {
                var port = new CPort();
                Assert.True(port.openPort(link, "127.0.0.1", rig.Device.TcpPort.ToString()));
                Assert.True(Ask(port, 0x09, 9));
                Assert.Equal(type, port.GetRxByte());
                Assert.Equal(module, port.monitorRunningModuleInformation);
                port.closePort();
            }
        }

        [Fact]
        public void UsbOpenFailsWithNoDeviceAttached()
        {
            using (var rig = new Rig("usb = 0"))
                Assert.False(new CPort().openPort("USB", "", ""));
        }

        /// <summary>A peer that answers every request with the given bytes (nothing when null).</summary>
        static CPort Peer(byte[] reply)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
            // below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    var buffer = new byte[256];
                    // Only one Read is made, so a second request on the same connection is neither
                    // read nor answered.
                    s.Read(buffer, 0, buffer.Length);
                    if (reply != null) s.Write(reply, 0, reply.Length);
                    // The connection stays open, so a silent peer fails the client only through
                    // its timeout and never through a closed socket.
                    Thread.Sleep(12000);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            var port = new CPort();
            Assert.True(port.openPort("Network", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString()));
            return port;
        }

        [Fact]
        public void ReplyWithBadChecksumOrOtherCommandIsRefused()
        {
            // Each of the first two frames differs from the accepted third in one byte.
            Assert.False(Ask(Peer(new byte[] { 0xDB, 0x00, 0x03, 0xFF, 0x11, 0x05, 0x00, 0xDE }), 0x11, 10));
            Assert.False(Ask(Peer(new byte[] { 0xDB, 0x00, 0x03, 0xFF, 0x12, 0x05, 0xE7, 0xDE }), 0x11, 10));
            Assert.True(Ask(Peer(new byte[] { 0xDB, 0x00, 0x03, 0xFF, 0x11, 0x05, 0xE8, 0xDE }), 0x11, 10));
            // The load test keeps its data even with a bad checksum.
            var port = Peer(new byte[] { 0xDB, 0x00, 0x03, 0xFF, 0x0F, 0x05, 0x00, 0xDE });
            Assert.True(Ask(port, 0x0F, 10));
            Assert.Equal(0x05, port.GetRxByte());
        }

        [Fact]
        public void NoReplyMakesTheRequestFailAfterItsTimeout()
        {
            var port = Peer(null);
            Assert.False(Ask(port, 0x11, 10));
            // A request expecting zero reply bytes succeeds even though the peer never answers.
            Assert.True(Ask(port, 0x0C, 0));
        }
    }
}
