// Stand-in for the outside stream library Com.HP.App.HPToolkit.HPStreams. TcpStream is a real TCP
// connection. There is no USB here, so CompositeStream and Dot4Stream open a loopback TCP
// connection to the port held in the environment variable LEDM_USB_<portName>, and
// USBCompStreamsInterface holds one in-process lock in place of the device's.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Com.HP.App.HPToolkit.HPStreams
{
    /// <summary>
    /// A TCP connection as a Stream. The timeout in milliseconds bounds connecting, reading and
    /// writing; -1 means none.
    /// </summary>
    public class TcpStream : NetworkStream
    {
        public TcpStream(string ipAddr, int port, int timeout)
            : base(Connect(ipAddr, port, timeout), true)
        {
            ReadTimeout = timeout;
            WriteTimeout = timeout;
        }

        private static Socket Connect(string ipAddr, int port, int timeout)
        {
            Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            try
            {
                Task connect = socket.ConnectAsync(ipAddr, port);
                if (!connect.Wait(timeout))
                {
                    throw new IOException("Timed out connecting to " + ipAddr + ":" + port);
                }
                return socket;
            }
            catch (AggregateException ex)
            {
                socket.Dispose();
                throw ex.InnerException;
            }
            catch
            {
                socket.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The loopback port that stands in for a USB port, from LEDM_USB_&lt;portName&gt;.
        /// </summary>
        protected static int UsbPort(string portName)
        {
            string port = Environment.GetEnvironmentVariable("LEDM_USB_" + portName);
            if (string.IsNullOrEmpty(port))
            {
                throw new IOException("No device on USB port " + portName);
            }
            return int.Parse(port);
        }
    }

    /// <summary>
    /// The composite USB stream of a device port.
    /// </summary>
    public class CompositeStream : TcpStream
    {
        public CompositeStream(string portName)
            : base("127.0.0.1", UsbPort(portName), -1)
        {
        }
    }

    /// <summary>
    /// The DOT4 USB stream of a device port and service.
    /// </summary>
    public class Dot4Stream : TcpStream
    {
        public Dot4Stream(string portName, int timeout, string serviceName, bool exclusive)
            : base("127.0.0.1", UsbPort(portName), timeout)
        {
        }
    }

    /// <summary>
    /// The exclusive bulk lock of the USB port, held by one key at a time until it is unlocked or
    /// its duration runs out.
    /// </summary>
    public static class USBCompStreamsInterface
    {
        private static readonly object _sync = new object();
        private static string _key;
        private static DateTime _expires;

        /// <summary>
        /// Takes the lock for duration milliseconds when it is free, expired or held by the same key.
        /// </summary>
        public static bool ExclusiveBulkLock(string port, string key, ulong duration)
        {
            lock (_sync)
            {
                DateTime now = DateTime.UtcNow;
                if (_key != null && _key != key && now < _expires)
                {
                    return false;
                }
                _key = key;
                _expires = now.AddMilliseconds(duration);
                return true;
            }
        }

        /// <summary>
        /// Frees the lock when key holds it.
        /// </summary>
        public static bool ExclusiveBulkUnlock(string port, string key)
        {
            lock (_sync)
            {
                if (_key == null || _key != key)
                {
                    return false;
                }
                _key = null;
                return true;
            }
        }
    }
}
