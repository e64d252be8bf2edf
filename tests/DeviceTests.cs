using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Com.HP.HPXML;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LedmObjectManager over the Network and Direct connections, against the device stand-in.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the folder and its tree files
        /// exist when the device is created.
        /// </summary>
        private readonly TreeFolder _folder = new TreeFolder();
        private readonly LedmDevice _device;
        private readonly LedmObjectManager _network;

        public DeviceTests()
        {
            _device = new LedmDevice(_folder.Path);
            // The port is passed as a string, so the manager connects to the port the device is
            // actually listening on.
            _network = new LedmObjectManager(XmlObjectManager.ConnectionType.Network, "127.0.0.1", _device.Port.ToString());
        }

        public void Dispose()
        {
            _device.Dispose();
            _folder.Dispose();
        }

        [Fact]
        public void NetworkReadKeepsRequestDiagnostics()
        {
            // The expected header is Basic authentication of ":secret", which is an empty user
            // name, a colon and the password, UTF-8 encoded and then Base64 encoded.
            _network.Password = "secret";

            TestTree tree = (TestTree)_network.GetTreeObject(typeof(TestTree));

            Assert.Equal("first", tree.Name);
            // CurrentRequest keeps the raw request text, starting with the request line for the
            // tree's URI.
            Assert.StartsWith("GET /Test/TestTree.xml HTTP/1.1\r\n", _network.CurrentRequest);
            Assert.Contains("Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(":secret")), _network.CurrentRequest);
            Assert.Equal("200", _network.CurrentResponseCode);
            Assert.Equal("OK", _network.CurrentResponseCodeMessage);
            // Over the network, CurrentResponse holds the whole reply, so the file's XML comes at
            // its end after the status line and headers.
            Assert.EndsWith(TreeFolder.TestTreeXml, _network.CurrentResponse);
        }

        [Fact]
        public void NetworkWriteThenDelete()
        {
            TestTree tree = (TestTree)_network.GetTreeObject(typeof(TestTree));
            tree.Count = 5;
            // A Change write sends the modified tree to the device, and the fresh read on the next
            // line proves the file now holds Count 5.
            _network.SetLedmObject(tree, XmlObjectManager.SetType.Change);
            Assert.Equal(5, ((TestTree)_network.GetTreeObject(typeof(TestTree))).Count);

            _network.DeleteRequest(tree.TreeUri);
            // FileOf maps "/Test/TestTree.xml" to the folder path plus Test/TestTree.xml, so this
            // checks that the delete reached the disk.
            Assert.False(File.Exists(_folder.FileOf(tree.TreeUri)));
        }

        [Fact]
        public void NetworkMultipleTreesOverOneConnection()
        {
            // The result Hashtable is keyed by the same assembly-qualified name strings that are
            // passed in.
            ArrayList names = new ArrayList { typeof(TestTree).AssemblyQualifiedName, typeof(OtherTree).AssemblyQualifiedName };

            Hashtable objects = _network.GetMultipleTreeObjects(names);

            Assert.Equal("first", ((TestTree)objects[names[0]]).Name);
            Assert.Equal("other", ((OtherTree)objects[names[1]]).Name);
        }

        [Fact]
        public void NetworkTreeTheDeviceDoesNotHave()
        {
            // The device's 404 reply surfaces as a SerializationException, but the status code is
            // still recorded on the manager.
            Assert.Throws<SerializationException>(() => _network.GetTreeObject(typeof(MissingTree)));
            Assert.Equal("404", _network.CurrentResponseCode);
        }

        [Fact]
        public void FailedRequestsGiveNoData()
        {
            using (FailingDevice failing = new FailingDevice())
            {
                LedmObjectManager network = new LedmObjectManager(XmlObjectManager.ConnectionType.Network, "127.0.0.1", failing.Port.ToString());
                // With no reply at all, the read fails later, at the null tree data, instead of at
                // the connection.
                InvalidOperationException ex = Assert.Throws<InvalidOperationException>(() => network.GetTreeObject(typeof(TestTree)));
                Assert.Equal("treeData parameter cannot be null", ex.Message);
                // A failed write returns null rather than throwing.
                Assert.Null(network.SetLedmObject(new TestTree(), XmlObjectManager.SetType.Change));

                // Maps the port name USB1 to the failing device, so the Direct path fails the same
                // way.
                Environment.SetEnvironmentVariable("LEDM_USB_USB1", failing.Port.ToString());
                LedmObjectManager usb = new LedmObjectManager(XmlObjectManager.ConnectionType.Direct, "USB1", null);
                Assert.Null(usb.SetLedmObject(new TestTree(), XmlObjectManager.SetType.New));
            }
        }

        [Fact]
        public void MultipleTreesCloseTheirConnectionWhenOneFails()
        {
            using (FailingDevice failing = new FailingDevice())
            {
                LedmObjectManager network = new LedmObjectManager(XmlObjectManager.ConnectionType.Network, "127.0.0.1", failing.Port.ToString());
                Hashtable objects;
                Hashtable responses;

                // The overload with out parameters reports failure as false instead of throwing.
                Assert.False(network.GetMultipleTreeObjects(new ArrayList { typeof(TestTree).AssemblyQualifiedName }, out objects, out responses));
                // Closed is only released when the client closes the connection, so this waits up
                // to 3 seconds for that.
                Assert.True(failing.Closed.Wait(3000));
            }
        }

        [Fact]
        public void DirectReadsOverUsbAndDot4Ports()
        {
            Environment.SetEnvironmentVariable("LEDM_USB_USB0", _device.Port.ToString());
            // Both port names point at the same device, so both managers read the same TestTree
            // file.
            Environment.SetEnvironmentVariable("LEDM_USB_DOT4_USB0", _device.Port.ToString());

            LedmObjectManager usb = new LedmObjectManager(XmlObjectManager.ConnectionType.Direct, "USB0", null);
            LedmObjectManager dot4 = new LedmObjectManager(XmlObjectManager.ConnectionType.Direct, "DOT4_USB0", null);

            Assert.Equal("first", ((TestTree)usb.GetTreeObject(typeof(TestTree))).Name);
            Assert.Equal(1, ((TestTree)dot4.GetTreeObject(typeof(TestTree))).Count);
        }

        [Fact]
        public void DirectPortWithNoDevice()
        {
            // The test sets no LEDM_USB_USB9 variable, so no device answers on that port.
            LedmObjectManager usb = new LedmObjectManager(XmlObjectManager.ConnectionType.Direct, "USB9", null);
            usb.ConnectionPollingInterval = 1;

            IOException ex = Assert.Throws<IOException>(() => usb.GetTreeObject(typeof(TestTree)));
            Assert.Equal("Could not connect through USB port: USB9", ex.Message);
        }

        [Fact]
        public void ExclusiveUsbLockHasOneHolder()
        {
            Assert.True(_network.SetExclusiveUSBLock("first", 60000));
            Assert.False(_network.SetExclusiveUSBLock("second", 60000));
            Assert.False(_network.ReleaseExclusiveUSBLock("USB0", "second"));
            // Only the holder's own name releases the lock; the name "second" fails here even
            // though both calls give port USB0.
            Assert.True(_network.ReleaseExclusiveUSBLock("USB0", "first"));
        }
    }

    /// <summary>
    /// A device that ends its side of each connection without answering, and counts the
    /// connections that the client closes within a few seconds.
    /// </summary>
    public sealed class FailingDevice : LedmDevice
    {
        /// <summary>
        /// Starts at zero and gains one count for each connection the client closed before the
        /// receive timeout.
        /// </summary>
        public readonly SemaphoreSlim Closed = new SemaphoreSlim(0);

        public FailingDevice()
            : base(null)
        {
        }

        protected override void Serve(TcpClient client)
        {
            using (client)
            {
                // Shutting down only the send side sends end of stream, so the client gets no
                // response but can still close the socket.
                client.Client.Shutdown(SocketShutdown.Send);
                // If the client keeps the connection open, Receive throws after 5000 ms and the
                // connection is not counted.
                client.Client.ReceiveTimeout = 5000;
                try
                {
                    // Receive returns 0 only once the client has closed its side, and only then is
                    // Closed released.
                    while (client.Client.Receive(new byte[4096]) > 0)
                    {
                    }
                    Closed.Release();
                }
                catch (SocketException)
                {
                    // The client kept the connection open.
                }
            }
        }
    }
}
