using System;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using Com.HP.App.HPToolkit.HPStreams;
using Com.HP.App.HPToolkit.HPProxy;
using Com.HP.App.LogTools;

namespace Com.HP.HPXML
{
    /// <summary>
    /// XmlObjectManager is the base class used to mange communicating with the LEDM device to retrieve and set XML tree data.
    /// </summary>
    public abstract class XmlObjectManager
    {
        protected XmlObjectManager.ConnectionType _connType;
        protected string _connectionInfo;
        protected string _port;
        protected bool _exclusiveAccess;
        protected string _key;
        protected ulong _duration;
        private string _currentFileData;
        private string _currentRequest;
        private string _currentResponse;
        private string _locationHeader;
        protected string _password;
        protected string _fileLocation;
        protected Com.HP.App.LogTools.HPLogger _logger;
        protected object _lockObject;
        private int connectionTimeout;
        private int connectionPollingInterval;

        /// <summary>
        /// Carries the port name and polling interval to the USB connect routines. UsbStream
        /// receives the opened stream when UsbConnect is used.
        /// </summary>
        private class UsbConnection
        {
            private int _connectionPollingInterval;
            private string _portName;
            private Stream _usbStream;
            public UsbConnection(string portName, int connectionPollingInterval)
            {
                PortName = portName;
                ConnectionPollingInterval = connectionPollingInterval;
            }
            public int ConnectionPollingInterval
            {
                get { return _connectionPollingInterval; }
                private set { _connectionPollingInterval = value; }
            }
            public string PortName
            {
                get { return _portName; }
                private set { _portName = value; }
            }
            public Stream UsbStream
            {
                get { return _usbStream; }
                set { _usbStream = value; }
            }
        }

        private delegate Stream ConnectUsbDelegate(XmlObjectManager.UsbConnection usbConnection);

        /// <summary>
        /// ConnectionType enum used in the constructor to indicate what type of connection is used for communications with the device.
        /// </summary>
        public enum ConnectionType
        {
            Direct,
            Network,
            File
        }

        /// <summary>
        /// SetType enum used in the SetLedmObject function, which can be used to dictate a POST, PUT, or DELETE communcation with the device.
        /// </summary>
        public enum SetType { New = 0, Change = 1, Remove = 2 };

        /// <summary>
        /// Default constructor
        /// </summary>
        protected XmlObjectManager()
        {
            _logger = new Com.HP.App.LogTools.HPLogger(false);
            _lockObject = new object();
        }

        /// <summary>
        /// File constructor
        /// </summary>
        /// <param name="fileLocation">String indicating the name of the directory on disk where the LEDM tree XML files are found.</param>
        /// <param name="connectionInfo">Not used for file connections.</param>
        /// <param name="port">Not used for file connections.</param>
        protected XmlObjectManager(string fileLocation, string connectionInfo, string port)
            : this()
        {
            _connType = ConnectionType.File;

            // A null location becomes the separator alone, so file paths are built from the root
            // (of the current drive on Windows).
            if (fileLocation == null)
            {
                fileLocation = string.Empty;
            }
            // Ensures the location ends in a separator, because file paths are later built by
            // plain concatenation (_fileLocation + fileName). The separator is
            // Path.DirectorySeparatorChar: "C:\Trees" becomes "C:\Trees\" on Windows, "/trees"
            // becomes "/trees/" elsewhere.
            if (!fileLocation.EndsWith(Path.DirectorySeparatorChar))
            {
                fileLocation += Path.DirectorySeparatorChar;
            }

            _fileLocation = fileLocation;
            _connectionInfo = connectionInfo;
            _port = port;
            // Replaces the logger created by this() with a new one that has logging off.
            _logger = new Com.HP.App.LogTools.HPLogger(false);
        }

        /// <summary>
        /// Constructor for Direct or Network connections. If File is passed here, _fileLocation
        /// stays null, and file paths then consist of the request URL alone, since concatenating
        /// null yields an empty string.
        /// </summary>
        protected XmlObjectManager(ConnectionType connType, string connectionInfo, string port)
            : this()
        {
            _connType = connType;
            _connectionInfo = connectionInfo;
            _port = port;
            // Replaces the logger created by this() with a new one that has logging off.
            _logger = new Com.HP.App.LogTools.HPLogger(false);
        }

        public string CurrentRequest
        {
            get
            {
                // File mode has no HTTP traffic, so a fixed text is returned instead of the last
                // request.
                if (_connType == ConnectionType.File)
                {
                    return "Reading from file";
                }
                else
                {
                    return _currentRequest;
                }
            }
        }

        /// <summary>
        /// In File mode returns the text of the last file read through HttpGetRequest. That is an
        /// empty string when the file was missing and null before any read. Files read through
        /// GetMultipleTrees do not update it.
        /// </summary>
        public string CurrentResponse
        {
            get
            {
                if (_connType == ConnectionType.File)
                {
                    return _currentFileData;
                }
                else
                    return _currentResponse;
            }
        }

        /// <summary>
        /// Empty until the first successful HTTP request, and updated only by MakeHttpRequest on
        /// success.
        /// </summary>
        protected string _currentResponseCode = string.Empty;
        public string CurrentResponseCode
        {
            get { return _currentResponseCode;  }
        }

        protected string _currentResponseCodeMessage = string.Empty;
        public string CurrentResponseCodeMessage
        {
            get { return _currentResponseCodeMessage; }
        }

        /// <summary>
        /// CurrentLogger (read-only) is the logger object used the manage the manager object.
        /// </summary>
        public Com.HP.App.LogTools.HPLogger CurrentLogger
        {
            get { return _logger; }
        }

        /// <summary>
        /// InitiateLogging (write-only) indicates if logging is enabled.
        /// </summary>
        public bool InitiateLogging
        {
            set { _logger.InitiateLogging = value; }
        }

        /// <summary>
        /// Password (read/write) is used to store the OXPd password when communicating with specific OXPd tree objects.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        protected string LocationHeader
        {
            get { return _locationHeader; }
        }

        /// <summary>
        /// ConnectionTimeout property controls the number of milliseconds that the XmlObjectManager waits
        /// for a response back from a TCP/IP connection before throwing an exception.
        /// </summary>
        public virtual int ConnectionTimeout { get { return connectionTimeout; } set { connectionTimeout = value; } }

        /// <summary>
        /// ConnectionPollingInterval property controls the number of milliseconds that the XmlObjectManager waits
        /// between trying to open a USB connection.  Setting this property allows users to control
        /// the speed at which the XmlObjectManager connects.
        /// </summary>
        public virtual int ConnectionPollingInterval { get { return connectionPollingInterval; } set { connectionPollingInterval = value; } }

        /// <summary>
        /// DevicePort (write-only) sets the port used to communicate with the device.
        /// </summary>
        public abstract string DevicePort { set; }

        /// <summary>
        /// DeviceAddress (write-only) sets the address used to communicate with the device.
        /// </summary>
        public abstract string DeviceAddress { set; }

        /// <summary>
        /// DeviceConnectionType (read/write) is the type of connection used to communicate with the device.
        /// </summary>
        public abstract XmlObjectManager.ConnectionType DeviceConnectionType { get; set; }

        /// <summary>
        /// TestFileLocation (write-only) sets the directory where the LEDM tree XML files are found.
        /// </summary>
        public abstract string TestFileLocation { set; }

        public abstract XmlDataModel GetTreeObject(string treeName, int timeOut);

        public abstract XmlDataModel GetTreeObject(string treeName);

        public abstract XmlDataModel GetTreeObject(System.Type treeType, int timeOut);

        public abstract XmlDataModel GetTreeObject(System.Type treeType);

        public abstract XmlDataModel GetNewSettableLedmObject(string treeName);

        public abstract XmlDataModel GetNewSettableLedmObject(System.Type treeType);

        public abstract byte[] SetLedmObject(string treeName, string body, XmlObjectManager.SetType setMethod, int timeOut);

        public abstract byte[] SetLedmObject(string treeName, string body, XmlObjectManager.SetType setMethod);

        public abstract byte[] SetLedmObject(XmlDataModel ledmObj, XmlObjectManager.SetType setMethod, int timeOut);

        public abstract byte[] SetLedmObject(XmlDataModel ledmObj, XmlObjectManager.SetType setMethod);

        public abstract void DeleteRequest(string url);

        public abstract bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses, int timeOut);

        public abstract bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses);

        public abstract Hashtable GetMultipleTreeObjects(ArrayList treeNames, int timeOut);

        public abstract Hashtable GetMultipleTreeObjects(ArrayList treeNames);

        /// <summary>
        /// SetExclusiveUSBLock is used to set an exclusive write lock on the USB port.
        /// </summary>
        /// <param name="key">an alpha-numeric string used to distinguish the process that sets the lock.</param>
        /// <param name="duration">amount of time in milliseconds that the port should be reserved.</param>
        /// <returns>bool</returns>
        public bool SetExclusiveUSBLock(string key, UInt64 duration)
        {
            bool success = false;
            _logger.LogInfo("**** Entering SetExclusiveUSBLock. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            try
            {
                _logger.LogInfo("Key: " + key + " Duration: " + duration, Com.HP.App.LogTools.LogMessageType.Detailed);
                success = USBCompStreamsInterface.ExclusiveBulkLock(null, key, duration);
            }
            catch (Exception ex)
            {
                _logger.LogError("Setting ExclusiveBulkLock failed.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogError(ex.Message, Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            _logger.LogInfo("---- Exiting SetExclusiveUSBLock. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return success;
        }

        /// <summary>
        /// ReleaseExclusiveUSBLock is used to release an exclusive write lock on the USB port.
        /// </summary>
        /// <param name="port">the name of the device port</param>
        /// <param name="key">an alpha-numeric string used to distinguish the process that sets the lock.</param>
        /// <returns>bool</returns>
        public bool ReleaseExclusiveUSBLock(string port, string key)
        {
            bool success = false;
            _logger.LogInfo("**** Entering ReleaseExclusiveUSBLock. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            try
            {
                _logger.LogInfo("Port: " + port + " Key: " + key, Com.HP.App.LogTools.LogMessageType.Detailed);
                success = USBCompStreamsInterface.ExclusiveBulkUnlock(port, key);
            }
            catch (Exception ex)
            {
                _logger.LogError("Setting ExclusiveBulkUnlock failed.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogError(ex.Message, Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            if (success)
            {
                _logger.LogInfo("Exclusive lock successfully released.", Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            else
            {
                _logger.LogInfo("Exclusive lock not successfully released.", Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            _logger.LogInfo("---- Exiting ReleaseExclusiveUSBLock. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return success;
        }

        /// <summary>
        /// HttpGetRequest issues and HTTP GET request for a specific LEDM tree.
        /// </summary>
        /// <param name="requestUrl">Complete URI for the tree requested.</param>
        /// <returns>byte[] containing the tree data from the LEDM device.</returns>
        protected virtual byte[] HttpGetRequest(string requestUrl)
        {
            _logger.LogInfo("**** Entering HttpGetRequest. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            byte[] responseData;
            if (_connType == ConnectionType.Direct)
            {
                _logger.LogInfo("Getting tree over usb.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("RequestUrl: " + requestUrl, Com.HP.App.LogTools.LogMessageType.Detailed);
                responseData = GetTreeOverUsb(_connectionInfo, requestUrl);
            }
            else if (_connType == ConnectionType.Network)
            {
                _logger.LogInfo("Getting tree over network.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("RequestUrl: " + requestUrl, Com.HP.App.LogTools.LogMessageType.Detailed);
                responseData = GetTreeOverNetwork(_connectionInfo, _port, requestUrl);
            }
            else
            {
                _logger.LogInfo("Getting tree from file.", Com.HP.App.LogTools.LogMessageType.Detailed);
                responseData = GetTreeFromFile(requestUrl);
                if (responseData == null)
                {
                    _logger.LogInfo("Null tree data found.", Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogInfo("RequestUrl: " + requestUrl, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _currentFileData = string.Empty;
                }
                else
                {
                    _logger.LogInfo("RequestUrl: " + requestUrl, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _currentFileData = Encoding.UTF8.GetString(responseData);
                    _logger.LogInfo("Current file data:", Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogInfo(_currentFileData, Com.HP.App.LogTools.LogMessageType.Detailed);
                }
            }
            _logger.LogInfo("---- Exiting HttpGetRequest. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Begins a sequence of requests for trees (for when we need to request multiple trees over the same connection)
        /// </summary>
        /// <returns>Connection stream</returns>
        private Stream GetTreeDataBegin()
        {
            _logger.LogInfo("**** Entering GetTreeDataBegin. ****", Com.HP.App.LogTools.LogMessageType.Overview);

            Stream connectionStream;

            if (_connType == ConnectionType.Direct) // USB connection
            {
                _logger.LogInfo("Opening USB connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
                connectionStream = OpenUsbConnection(_connectionInfo);
            }
            else if (_connType == ConnectionType.Network)
            {
                _logger.LogInfo("Opening Network connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
                connectionStream = OpenNetworkConnection(_connectionInfo, _port);
            }
            else
            {
                _logger.LogInfo("Returning null stream.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("---- Exiting GetTreeDataBegin. ----", Com.HP.App.LogTools.LogMessageType.Overview);
                return null;
            }

            _logger.LogInfo("---- Exiting GetTreeDataBegin. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return connectionStream;
        }

        /// <summary>
        /// Gets the data for a specific LEDM tree.
        /// </summary>
        /// <param name="connectionStream">Stream returned from a call to GetTreeDataBegin</param>
        /// <param name="uri">Complete URI for the tree requested.</param>
        /// <returns>byte[] containing the tree data from the LEDM device.</returns>
        private byte[] GetTreeData(Stream connectionStream, string uri)
        {
            _logger.LogInfo("**** Entering GetTreeData. ****", Com.HP.App.LogTools.LogMessageType.Overview);

            byte[] responseData;
            if (_connType == ConnectionType.File)
            {
                _logger.LogInfo("Getting tree from file.", Com.HP.App.LogTools.LogMessageType.Detailed);
                responseData = GetTreeFromFile(uri);
            }
            else
            {
                _logger.LogInfo("Making HTTP request.", Com.HP.App.LogTools.LogMessageType.Detailed);
                responseData = MakeHttpRequest(connectionStream, GenerateHttpGetRequest(uri));
            }

            _logger.LogInfo("---- Exiting GetTreeData. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Ends a sequence of requests for trees (for when we need to request multiple trees over the same connection)
        /// </summary>
        /// <param name="connectionStream">Stream returned from a call to GetTreeDataBegin</param>
        private void GetTreeDataEnd(Stream connectionStream)
        {
            _logger.LogInfo("**** Entering GetTreeDataEnd. ****", Com.HP.App.LogTools.LogMessageType.Overview);

            _logger.LogInfo("Closing connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
            CloseConnection(connectionStream);

            _logger.LogInfo("---- Exiting GetTreeDataEnd. ----", Com.HP.App.LogTools.LogMessageType.Overview);
        }

        /// <summary>
        /// Gets the tree data from a nextwork device over USB.
        /// </summary>
        /// <param name="portName">Name of the USB port. 'USB0' usually works.</param>
        /// <param name="uri">Complete URI for the tree requested.</param>
        /// <returns>byte[] containing the tree data from the LEDM device.</returns>
        private byte[] GetTreeOverUsb(string portName, string uri)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;
            _logger.LogThreadID("**** Entering GetTreeOverUsb. ****", threadId, Com.HP.App.LogTools.LogMessageType.Overview);
            _logger.LogThreadID("Opening USB connection. Port: " + portName, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            Stream connectionStream = OpenUsbConnection(portName);
            _logger.LogThreadID("Making HTTP request. Request URI: " + uri, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);

            byte[] responseData = null;
            try
            {
                responseData = MakeHttpRequest(connectionStream, GenerateHttpGetRequest(uri));

                if (responseData != null)
                {
                    string responseText = Encoding.UTF8.GetString(responseData);
                    _logger.LogThreadID("HTTP request response: " + responseText, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                }
                else
                {
                    _logger.LogThreadID("responseData is null", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                }
            }
            catch (Exception exception)
            {
                _logger.LogThreadID("exception getting data from HTTP response " + exception.Message, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            finally
            {
                _logger.LogThreadID("Closing USB connection.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                CloseConnection(connectionStream);
            }

            _logger.LogThreadID("---- Exiting GetTreeOverUsb. ----", threadId, Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Gets the tree data from a nextwork device over TCP/IP.
        /// </summary>
        /// <param name="ipAddr">IP address for the network device.</param>
        /// <param name="port">TCP/IP port for the network device. '80' usually works.</param>
        /// <param name="uri">Complete URI for the tree requested.</param>
        /// <returns>byte[] containing the tree data from the LEDM device.</returns>
        private byte[] GetTreeOverNetwork(string ipAddr, string port, string uri)
        {
            _logger.LogInfo("**** Entering GetTreeOverNetwork. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            _logger.LogInfo("Opening network connection. IP Address: " + ipAddr + ", Port: " + port, Com.HP.App.LogTools.LogMessageType.Detailed);
            Stream connectionStream = OpenNetworkConnection(ipAddr, port);
            _logger.LogInfo("Making HTTP request. Request URI: " + uri, Com.HP.App.LogTools.LogMessageType.Detailed);
            byte[] responseData = MakeHttpRequest(connectionStream, GenerateHttpGetRequest(uri));
            _logger.LogInfo("Closing network connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
            CloseConnection(connectionStream);


            string responseText = responseData == null ? "null" : Encoding.UTF8.GetString(responseData);
            _logger.LogInfo("MakeHttpRequest response: " + responseText, Com.HP.App.LogTools.LogMessageType.Detailed);

            _logger.LogInfo("---- Exiting GetTreeOverNetwork. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Makes an HTTP POST request to the XML database.
        /// </summary>
        /// <param name="requestUrl">Complete URI for the tree set request.</param>
        /// <param name="body">XML string containing the LEDM tree data.</param>
        /// <returns>byte[] containing any tree data returned from the device.</returns>
        protected virtual byte[] HttpPostRequest(string requestUrl, string body)
        {
            _logger.LogInfo("**** Entering HttpPostRequest. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            if (_connType == ConnectionType.File)
            {
                _logger.LogInfo("Calling SetTreeIntoFile.", Com.HP.App.LogTools.LogMessageType.Detailed);
                return SetTreeIntoFile(_fileLocation + requestUrl, body);
            }
            byte[] returnValue = SetTreeData(GenerateHttpPostRequest(requestUrl, body));
            string responseText = returnValue == null ? "null" : Encoding.UTF8.GetString(returnValue);
            _logger.LogInfo("SetTreeData response: " + responseText, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting HttpPostRequest. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return returnValue;
        }

        /// <summary>
        /// Makes an HTTP PUT request to the XML database.
        /// </summary>
        /// <param name="requestUrl">Complete URI for the tree set request.</param>
        /// <param name="body">XML string containing the LEDM tree data.</param>
        /// <returns>byte[] containing any tree data returned from the device.</returns>
        protected virtual byte[] HttpPutRequest(string requestUrl, string body)
        {
            _logger.LogInfo("**** Entering HttpPutRequest. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            if (_connType == ConnectionType.File)
            {
                _logger.LogInfo("Calling SetTreeIntoFile.", Com.HP.App.LogTools.LogMessageType.Detailed);
                return SetTreeIntoFile(_fileLocation + requestUrl, body);
            }

            byte[] returnValue = SetTreeData(GenerateHttpPutRequest(requestUrl, body));
            string responseText = returnValue == null ? "null" : Encoding.UTF8.GetString(returnValue);
            _logger.LogInfo("SetTreeData response: " + responseText, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting HttpPutRequest. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return returnValue;
        }

        /// <summary>
        /// Makes an HTTP DELETE request to the XML database.
        /// </summary>
        /// <param name="requestUrl">Complete URI for the tree set request.</param>
        /// <param name="body">XML string containing the LEDM tree data.</param>
        /// <returns>byte[] containing any tree data returned from the device.</returns>
        protected virtual byte[] HttpDeleteRequest(string requestUrl, string body)
        {
            _logger.LogInfo("**** Entering HttpDeleteRequest. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            if (_connType == ConnectionType.File)
            {
                return SetTreeIntoFile(_fileLocation + requestUrl, body);
            }

            byte[] returnValue = SetTreeData(GenerateHttpDeleteRequest(requestUrl, body));
            string responseText = returnValue == null ? "null" : Encoding.UTF8.GetString(returnValue);
            _logger.LogInfo("SetTreeData response: " + responseText, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting HttpDeleteRequest. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return returnValue;
        }

        /// <summary>
        /// Every request carries _password, so changing Password affects all later requests.
        /// </summary>
        private string GenerateHttpGetRequest(string uri)
        {
            HttpRequest req = new HttpRequest(uri);
            req.Method = HttpRequest.MethodFilter.GET;
            req.Password = _password;
            return req.Request;
        }

        private string GenerateHttpPostRequest(string uri, string body)
        {
            HttpRequest req = new HttpRequest(uri);
            req.Method = HttpRequest.MethodFilter.POST;
            req.Password = _password;
            req.Body = body;
            return req.Request;
        }

        private string GenerateHttpPutRequest(string uri, string body)
        {
            HttpRequest req = new HttpRequest(uri);
            req.Method = HttpRequest.MethodFilter.PUT;
            req.Password = _password;
            req.Body = body;
            return req.Request;
        }

        private string GenerateHttpDeleteRequest(string uri, string body)
        {
            HttpRequest req = new HttpRequest(uri);
            req.Method = HttpRequest.MethodFilter.DELETE;
            req.Password = _password;
            req.Body = body;
            return req.Request;
        }

        /// <summary>
        /// Generic method for setting trees on the device.
        /// </summary>
        /// <param name="setData">String containing the complete HTTP POST/PUT/DELETE request.</param>
        /// <returns>byte[] containing the response data from the LEDM device.</returns>
        private byte[] SetTreeData(string setData)
        {
            _logger.LogInfo("**** Entering SetTreeData ****", Com.HP.App.LogTools.LogMessageType.Overview);
            byte[] returnData = null;
            if (_connType == ConnectionType.Direct)
            {
                _logger.LogInfo("Calling SetTreeOverUsb", Com.HP.App.LogTools.LogMessageType.Detailed);
                returnData = SetTreeOverUsb(_connectionInfo, setData);
            }
            else if (_connType == ConnectionType.Network)
            {
                _logger.LogInfo("Calling SetTreeOverNetwork", Com.HP.App.LogTools.LogMessageType.Detailed);
                returnData = SetTreeOverNetwork(_connectionInfo, _port, setData);
            }
            else
            {
                // we currently don't support setting trees into files
            }
            string result = returnData == null ? "null" : Encoding.UTF8.GetString(returnData);
            _logger.LogInfo("SetTreeData return string is " + result, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting SetTreeData ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return returnData;
        }

        /// <summary>
        /// Makes an HTTP POST/PUT/DELETE request to a network device.  This request should ideally come from a call to
        /// SetTreeData(string); the 'setData' parameter is sent as it is.
        /// </summary>
        /// <param name="ipAddr">IP address for the network device.</param>
        /// <param name="port">TCP/IP port for the network device.</param>
        /// <param name="setData">A string containing the full HTTP POST/PUT/DELETE request.</param>
        /// <returns>byte[] containing the response data from the LEDM device.</returns>
        private byte[] SetTreeOverNetwork(string ipAddr, string port, string setData)
        {
            // A new TCP connection is opened and closed for each set request.
            _logger.LogInfo("**** Entering SetTreeOverNetwork ****", Com.HP.App.LogTools.LogMessageType.Overview);
            _logger.LogInfo("Opening connection to " + ipAddr + " on port " + port, Com.HP.App.LogTools.LogMessageType.Detailed);

            Stream connectionStream = OpenNetworkConnection(ipAddr, port);
            _logger.LogInfo("Making HTTP request.", Com.HP.App.LogTools.LogMessageType.Detailed);
            byte[] responseData = MakeHttpRequest(connectionStream, setData);
            _logger.LogInfo("Closing connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
            CloseConnection(connectionStream);

            string result = responseData == null ? "null" : Encoding.UTF8.GetString(responseData);
            _logger.LogInfo("SetTreeDataOverNetwork return string is " + result, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting SetTreeOverNetwork ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Makes an HTTP POST/PUT/DELETE request to a USB device.  This request should ideally come from a call to
        /// SetTreeData(string); the 'setData' parameter is sent as it is.
        /// </summary>
        /// <param name="portName">The name of the USB port. 'USB0' usually works.</param>
        /// <param name="setData">A string containing the full HTTP POST/PUT/DELETE request.</param>
        /// <returns>byte[] containing the response data from the LEDM device.</returns>
        private byte[] SetTreeOverUsb(string portName, string setData)
        {
            // A new USB connection is opened and closed for each set request, using the same retry
            // rules as a read.
            _logger.LogInfo("**** Entering SetTreeOverUsb ****", Com.HP.App.LogTools.LogMessageType.Overview);

            _logger.LogInfo("Opening connection to " + portName, Com.HP.App.LogTools.LogMessageType.Detailed);
            Stream connectionStream = OpenUsbConnection(portName);
            _logger.LogInfo("Making HTTP request.", Com.HP.App.LogTools.LogMessageType.Detailed);
            byte[] responseData = MakeHttpRequest(connectionStream, setData);
            _logger.LogInfo("Closing connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
            CloseConnection(connectionStream);

            string result = responseData == null ? "null" : Encoding.UTF8.GetString(responseData);
            _logger.LogInfo("SetTreeDataOverUsb return string is " + result, Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogInfo("---- Exiting SetTreeOverUsb ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return responseData;
        }

        /// <summary>
        /// Writes tree data into a file.  Used in situations where the communication channel is set to file.
        /// </summary>
        /// <param name="fileName">Name of the file into which the tree data will be written.</param>
        /// <param name="setData">The tree data to be written.</param>
        /// <returns>A string indicating that the data was written into a file.</returns>
        private byte[] SetTreeIntoFile(string fileName, string setData)
        {
            _logger.LogInfo("**** Entering SetTreeIntoFile ****", Com.HP.App.LogTools.LogMessageType.Overview);
            if (setData != null && setData.Length > 0)
            {
                _logger.LogInfo("Writing to file " + fileName, Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("Data:", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo(setData, Com.HP.App.LogTools.LogMessageType.Detailed);
                File.WriteAllText(fileName, setData);
            }
            string resultString = "no return data from file";
            _logger.LogInfo("---- Exiting SetTreeIntoFile ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return Encoding.UTF8.GetBytes(resultString);
        }

        /// <summary>
        /// Makes an HTTP request (GET, POST, PUT, DELETE) for 'httpRequest' over 'connectionStream'.  The 'httpRequest' is a
        /// fully formatted HTTP message and this method does not manipulate the request in any way or form.  It is up to the
        /// client of this method to properly format the request.
        /// </summary>
        /// <param name="connectionStream">Stream returned from a call to OpenUsbConnection(string) or OpenNetworkConnection(string, string)</param>
        /// <param name="httpRequest">An fully formatted HTTP request to be made to the open connectionStream.</param>
        /// <returns>byte[] containing the response data from the LEDM device.</returns>
        private byte[] MakeHttpRequest(Stream connectionStream, string httpRequest)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;

            _logger.LogThreadID("**** Entering MakeHttpRequest. ****", threadId, Com.HP.App.LogTools.LogMessageType.Overview);
            _logger.LogThreadID("HTTP Request: " + httpRequest, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            // Set before sending so CurrentRequest shows the request even when it fails.
            _currentRequest = httpRequest;
            HttpProxy proxy = new HttpProxy(_logger);
            _logger.LogThreadID("Calling DoRequest in proxy.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            HttpProxyReturnValue rv = proxy.DoRequest(connectionStream, httpRequest);
            if (rv == HttpProxyReturnValue.SUCCESS_WITH_ACCUMULATED_WARNING || rv == HttpProxyReturnValue.SUCCESS)
            {
                // These four fields change only on success. After a failed request,
                // CurrentResponse, LocationHeader, CurrentResponseCode and
                // CurrentResponseCodeMessage still hold the values from the last successful
                // request.
                _currentResponse = proxy.RawResponse;
                _locationHeader = proxy.Location;
                _currentResponseCode = proxy.Response.ResponseCode;
                _currentResponseCodeMessage = proxy.Response.ResponseCodeMessage;
                _logger.LogThreadID("HTTP request successful. Response code: " + _currentResponseCode, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogThreadID("HTTP Response message: " + _currentResponseCodeMessage, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogThreadID("---- Exiting MakeHttpRequest. ----", threadId, Com.HP.App.LogTools.LogMessageType.Overview);

                return proxy.ResponseData;
            }
            if (rv == HttpProxyReturnValue.STREAM_READ_EXCEPTION)
            {
                _logger.LogError("HTTPProxy read exception.", Com.HP.App.LogTools.LogMessageType.Detailed);
                if (null != proxy.Response)
                {
                    _logger.LogError("Proxy Response: " + proxy.Response.ResponseCode, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogError("Proxy Response message: " + proxy.Response.ResponseCodeMessage, Com.HP.App.LogTools.LogMessageType.Detailed);
                }
            }
            if (rv == HttpProxyReturnValue.STREAM_WRITE_EXCEPTION)
            {
                _logger.LogError("HTTPProxy write exception.", Com.HP.App.LogTools.LogMessageType.Detailed);
                if (null != proxy.Response)
                {
                    _logger.LogError("Proxy Response: " + proxy.Response.ResponseCode, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogError("Proxy Response message: " + proxy.Response.ResponseCodeMessage, Com.HP.App.LogTools.LogMessageType.Detailed);
                }
            }
            _logger.LogError("Http Request returning null.", Com.HP.App.LogTools.LogMessageType.Detailed);
            _logger.LogThreadID("---- Exiting MakeHttpRequest. ----", threadId, Com.HP.App.LogTools.LogMessageType.Overview);

            return null;
        }

        /// <summary>
        /// Opens a USB connection to a device port.
        /// </summary>
        /// <param name="portName">USB port name</param>
        /// <returns>Stream object</returns>
        private Stream OpenUsbConnection(string portName)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;
            _logger.LogThreadID("**** Entering OpenUsbConnection. Port: " + portName + " ****", threadId, Com.HP.App.LogTools.LogMessageType.Overview);

            Stream stream = null;
            // Port names starting with "DOT4" open a Dot4Stream once, with no retry, and any
            // exception is rethrown. All other names go through the HackConnectUsb retry loop.
            if (portName.StartsWith("DOT4"))
            {
                try
                {
                    _logger.LogThreadID("DOT4 connection.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    stream = new Dot4Stream(portName, -1, "HP-DC-WEB", false);

                }
                catch (Exception ex)
                {
                    _logger.LogError(ex.Message, Com.HP.App.LogTools.LogMessageType.Detailed);
                    throw ex;
                }
            }
            else
            {
                int useTimeout = ConnectionTimeout;
                if (useTimeout == 0)
                {
                    useTimeout = 20000;
                }
                _logger.LogThreadID("Connection timeout:  " + useTimeout, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);

                int useConnectionPollingInterval = ConnectionPollingInterval;
                // Zero means "not set" and becomes 2000 ms, so failed attempts never sleep for
                // zero time between tries.
                if (useConnectionPollingInterval == 0)
                {
                    useConnectionPollingInterval = 2000;
                }
                _logger.LogThreadID("Connection polling interval:  " + useConnectionPollingInterval, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            
            _logger.LogThreadID("Creating USB connection.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
            UsbConnection usbConnection = new UsbConnection(portName, useConnectionPollingInterval);

            _logger.LogThreadID("Trying to connect to port.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);

                stream = HackConnectUsb(usbConnection);
                _logger.LogThreadID("Returning from trying to connect to port.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
           }

            // Both branches can end here. The DOT4 branch either throws or assigns a stream, and
            // the retry branch returns null when its attempts run out.
            if (stream == null)
            {
                _logger.LogError("USB stream is null.", Com.HP.App.LogTools.LogMessageType.Detailed);
                throw new IOException(String.Format("Could not connect through USB port: {0}", portName));
            }
            _logger.LogThreadID("---- Exiting OpenUsbConnection. Port: " + portName + " ----", threadId, Com.HP.App.LogTools.LogMessageType.Overview);
            return stream;
        }

        // Tries to connect a CompositeStream to the USB port repeatedly, waiting the polling interval
        // between tries, until it connects or the number of tries is used up.
        private Stream HackConnectUsb(UsbConnection usbConnection)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;
            _logger.LogThreadID("**** Entering HackConnectUsb. ****", threadId, Com.HP.App.LogTools.LogMessageType.Overview);

            int tryCount = 0;
            while (tryCount < 120)
            {
                _logger.LogThreadID("Connection try: " + tryCount, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                try
                {
                    _logger.LogThreadID("Trying to connect a stream. Port: " + usbConnection.PortName, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    Com.HP.App.HPToolkit.HPStreams.CompositeStream stream = new Com.HP.App.HPToolkit.HPStreams.CompositeStream(usbConnection.PortName);
                    _logger.LogThreadID("Connected to USB port. Port: " + usbConnection.PortName, threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    return stream;
                }
                catch (Exception ex)
                {
                    _logger.LogThreadID("Exception connection to USB port.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogThreadID(ex.ToString(), threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogThreadID("Sleeping for " + usbConnection.ConnectionPollingInterval + " milliseonds.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
                    Thread.Sleep(usbConnection.ConnectionPollingInterval);
                  }
                tryCount++;
            }
             _logger.LogThreadID("Failed. Returning null.", threadId, Com.HP.App.LogTools.LogMessageType.Detailed);
             _logger.LogThreadID("---- Exiting HackConnectUsb. ----", threadId, Com.HP.App.LogTools.LogMessageType.Overview);

            return null;
        }

        /// <summary>
        /// Connects through a USB port.
        /// </summary>
        /// <param name="usbConnection">An object containing the information needed to connect a USB stream.</param>
        /// <returns>CompositeStream object</returns>
        private Stream ConnectUsb(UsbConnection usbConnection)
        {
            _logger.LogInfo("**** Entering ConnectUsb. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            while (true)
            {
                try
                {
                    _logger.LogInfo("Trying to connect a stream. Port: " + usbConnection.PortName, Com.HP.App.LogTools.LogMessageType.Detailed);
                    Com.HP.App.HPToolkit.HPStreams.CompositeStream stream = new Com.HP.App.HPToolkit.HPStreams.CompositeStream(usbConnection.PortName);
                    _logger.LogInfo("Connected to USB port. Port: " + usbConnection.PortName, Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogInfo("---- Exiting ConnectUsb. ----", Com.HP.App.LogTools.LogMessageType.Overview);
                    return stream;
                }
                catch (Exception ex)
                {
                    _logger.LogError("Exception connecting to USB port.", Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogError(ex.ToString(), Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogInfo("Sleeping for " + usbConnection.ConnectionPollingInterval + " milliseonds.", Com.HP.App.LogTools.LogMessageType.Detailed);
                    Thread.Sleep(usbConnection.ConnectionPollingInterval);
                }
            }
        }

        /// <summary>
        /// Connects through a USB port.
        /// </summary>
        /// <param name="usbConnectionObj">When called asynchronously, an object containing the information needed to connect a USB stream.</param>
        private void UsbConnect(object usbConnectionObj)
        {
            _logger.LogInfo("**** Entering UsbConnect. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            UsbConnection usbConnection = (UsbConnection)usbConnectionObj;
            while (true)
            {
                try
                {
                    _logger.LogInfo("Trying to connect a stream. Port: " + usbConnection.PortName, Com.HP.App.LogTools.LogMessageType.Detailed);
                    usbConnection.UsbStream = new Com.HP.App.HPToolkit.HPStreams.CompositeStream(usbConnection.PortName);
                    _logger.LogInfo("Connected to USB port. Port: " + usbConnection.PortName, Com.HP.App.LogTools.LogMessageType.Detailed);
                    break;
                }
                catch (Exception ex)
                {
                    _logger.LogError("Exception connection to USB port.", Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogError(ex.ToString(), Com.HP.App.LogTools.LogMessageType.Detailed);
                    _logger.LogInfo("Sleeping for " + usbConnection.ConnectionPollingInterval + " milliseonds.", Com.HP.App.LogTools.LogMessageType.Detailed);
                    Thread.Sleep(usbConnection.ConnectionPollingInterval);
                }
            }
            _logger.LogInfo("---- Exiting UsbConnect. ----", Com.HP.App.LogTools.LogMessageType.Overview);
        }

        /// <summary>
        /// Opens a network connection to an HP network device.
        /// </summary>
        /// <param name="ipAddr">IP address of the device to connect to</param>
        /// <param name="port">TCP/IP port number for connecting to the device</param>
        /// <returns>TcpStream object</returns>
        private Stream OpenNetworkConnection(string ipAddr, string port)
        {
            _logger.LogInfo("**** Entering OpenNetworkConnection. ****", Com.HP.App.LogTools.LogMessageType.Overview);

            TcpStream stream = null;
            try
            {
                // An empty port defaults to 80. A null port or a non-numeric one throws inside the
                // try and is rethrown after logging.
                if (port.Equals(string.Empty))
                    port = "80";
                int useTimeout = ConnectionTimeout;
                if (useTimeout == 0)
                {
                    useTimeout = -1;
                }
                _logger.LogInfo("Opening TcpStream.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("IP Address: " + ipAddr, Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("Port:  " + port, Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogInfo("Connection Timeout: " + useTimeout, Com.HP.App.LogTools.LogMessageType.Detailed);
                stream = new TcpStream(ipAddr, int.Parse(port), useTimeout);
                _logger.LogInfo("Port opened successfully.", Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            catch (Exception ex)
            {
                _logger.LogError("OpenNetworkConnection exception.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogError(ex.ToString(), Com.HP.App.LogTools.LogMessageType.Detailed);
                throw ex;
            }
            _logger.LogInfo("---- Exiting OpenNetworkConnection. ----", Com.HP.App.LogTools.LogMessageType.Overview);
            return stream;
        }

        /// <summary>
        /// Closes a Stream object.
        /// </summary>
        /// <param name="connectionStream"></param>
        private void CloseConnection(Stream connectionStream)
        {
            _logger.LogInfo("**** Entering CloseConnection. ****", Com.HP.App.LogTools.LogMessageType.Overview);
            // A null stream is skipped, so the null returned by GetTreeDataBegin in File mode can
            // be passed here.
            if (connectionStream != null)
            {
                _logger.LogInfo("Closing connection.", Com.HP.App.LogTools.LogMessageType.Detailed);
                connectionStream.Close();
                _logger.LogInfo("Connection closed successfully.", Com.HP.App.LogTools.LogMessageType.Detailed);
            }
            _logger.LogInfo("---- Exiting CloseConnection. ----", Com.HP.App.LogTools.LogMessageType.Overview);
        }

        /// <summary>
        /// Retrieves the data contents of a specified LEDM XML tree stored in a file.
        /// </summary>
        /// <param name="fileName">The file containg the LEDM XML tree.</param>
        /// <returns>A byte[] containing the data contents of the specific LEDM XML tree file. </returns>
        private byte[] GetTreeFromFile(string fileName)
        {
            string filePath = _fileLocation + fileName;
            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                byte[] treeData = new byte[fi.Length];

                using (FileStream fsource = fi.OpenRead())
                {
                    // Stream.Read may return fewer bytes than asked for, so the loop keeps reading
                    // until the buffer is full. The (int) casts restrict this to files shorter
                    // than int.MaxValue bytes.
                    int treeDataLength = fsource.Read(treeData, 0, (int) fi.Length);
                    while (treeDataLength < fi.Length)
                    {
                        treeDataLength += fsource.Read(treeData, treeDataLength, (int)fi.Length-treeDataLength);
                    }
                    return treeData;
                }
            }
            else
                return null;
        }

        public byte[] RawHttpGetRequest(string url)
        {
            return HttpGetRequest(url);
        }
        /// <summary>
        /// Sets the data contents of a specified LEDM XML tree on device.
        /// </summary>
        /// <param name="requestUrl">The LEDM uri</param>
        /// <param name="body">The data contents of the LEDM xml tree.</param>
        /// <param name="setMethod">The type of "set" operation being performed.</param>
        /// <param name="timeOut">The connection timeout for the "set" operation.</param>
        /// <returns>A byte[] containing the response data from the HttpPost, HttpPut or HttpDelete call. </returns>
        protected byte[] SetData(string requestUrl, string body, XmlObjectManager.SetType setMethod, int timeOut)
        {
            switch (setMethod)
            {
                case (XmlObjectManager.SetType.New):
                {
                    return HttpPostRequest(requestUrl, body);
                }
                case (XmlObjectManager.SetType.Change):
                {
                    return HttpPutRequest(requestUrl, body);
                }
                case (XmlObjectManager.SetType.Remove):
                {
                    return HttpDeleteRequest(requestUrl, body);
                }
            }
            throw new NotSupportedException("MethodFilter value not supported with this method");
        }

        /// <summary>
        /// Sets the data contents of a specified LEDM XML tree on device.
        /// </summary>
        /// <param name="requestUrl">The LEDM uri</param>
        /// <param name="body">The data contents of the LEDM xml tree.</param>
        /// <param name="setMethod">The type of "set" operation being performed.</param>
        /// <returns>A byte[] containing the response data from the HttpPost, HttpPut or HttpDelete call. </returns>
        protected byte[] SetData(string requestUrl, string body, XmlObjectManager.SetType setMethod)
        {
            // -1 is passed as the timeout when the caller gives none.
            return SetData(requestUrl, body, setMethod, -1);
        }

        /// <summary>
        /// Gets an LEDM object from the XML database.
        /// </summary>
        /// <param name="treeUri">The LEDM uri</param>
        /// <param name="timeOut">The connection TimeOut</param>
        /// <returns>byte[] containing the XML of the requested tree.</returns>
        protected virtual byte[] GetTreeData(string treeUri, int timeOut)
        {
            return HttpGetRequest(treeUri);
        }

        /// <summary>
        /// Fetches several trees over one connection opened by GetTreeDataBegin. Each value in
        /// requests is a URI, and the result is stored under the same key. Keys must be strings, or
        /// the foreach cast throws InvalidCastException. A tree that comes back null closes the
        /// connection and throws InvalidDataException, so a partly filled table is never returned.
        /// </summary>
        protected virtual Hashtable GetMultipleTrees(Hashtable requests)
        {
            Hashtable results = new Hashtable(requests.Count);
            // In File mode this stream is null, and GetTreeData then reads files without using it.
            Stream connectionStream = GetTreeDataBegin();
            foreach (string key in requests.Keys)
            {
                string uri = (string)requests[key];
                byte[] treeData = GetTreeData(connectionStream, uri);
                if (treeData != null)
                {
                    results[key] = treeData;
                }
                else
                {
                    GetTreeDataEnd(connectionStream);
                    throw new InvalidDataException(string.Format("treeData is null: could not retrieve tree XML for {0}", key));
                }
            }
            GetTreeDataEnd(connectionStream);
            return results;
        }

        protected Exception GetInnerException(Exception ex)
        {
            return ex.InnerException;
        }

        /// <summary>
        /// DeserializeXmlIntoObject is a helper method that assigns the tree XML to the tree object.
        /// </summary>
        /// <param name="treeData"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected object DeserializeXmlIntoObject(byte[] treeData, System.Type type)
        {
            if (treeData == null)
            {
                throw new InvalidOperationException("treeData parameter cannot be null");
            }
            if (type == null)
            {
                throw new InvalidOperationException("type parameter cannot be null");
            }

            try
            {
                using (Stream reader = new MemoryStream(treeData))
                {
                    XmlSerializer serializer = new XmlSerializer(type);
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                StringBuilder errors = new StringBuilder();
                errors.Append(ex.Message);
                while (ex.InnerException != null)
                {
                    errors.Append("\r\n").Append(ex.InnerException.Message);
                    // Steps one level down the inner exception chain and stops when it runs out.
                    ex = GetInnerException(ex);
                    if (ex == null)
                    {
                        break;
                    }
                }                
                throw new SerializationException("Error while deserializing object: " + errors.ToString());
            }
        }

        /// <summary>
        /// SerializeObjectIntoXml is a helper method that transforms an object into an XML string representation.
        /// </summary>
        /// <param name="objToSerialize"></param>
        /// <returns></returns>
        protected string SerializeObjectIntoXml(object objToSerialize)
        {
            // Serializes with the object's runtime type, not its declared type, and returns the
            // XML decoded as UTF-8. Failures become a SerializationException, built the same way
            // as in DeserializeXmlIntoObject.
            if (objToSerialize == null)
            {
                throw new InvalidOperationException("objToSerialize parameter cannot be null");
            }
            try
            {
                using (MemoryStream writer = new MemoryStream()) 
                {
                    XmlSerializer serializer = new XmlSerializer(objToSerialize.GetType());
                    serializer.Serialize(writer, objToSerialize);
                    // Serialize leaves the position at the end of the stream. Without the rewind,
                    // Read would return 0 and the loop below would never fill the buffer.
                    writer.Position = 0;
                    int capacity = (int)writer.Length;
                    byte[] readBuffer = new byte[capacity];
                    int readCount = writer.Read(readBuffer, 0, capacity);
                    // Stream.Read may return fewer bytes than asked for, so the loop reads until
                    // all serialized bytes are copied.
                    while (readCount < capacity)
                    {
                        readCount += writer.Read(readBuffer, readCount, capacity-readCount);
                    }
                    return Encoding.UTF8.GetString(readBuffer);
                }
            }
            catch (Exception ex)
            {
                StringBuilder errors = new StringBuilder();
                errors.Append(ex.Message);
                while (ex.InnerException != null)
                {
                    errors.Append("\r\n").Append(ex.InnerException.Message);
                    ex = GetInnerException(ex);
                    if (ex == null)
                    {
                        break;
                    }
                }                
                throw new SerializationException("Error while serializing object: " + errors.ToString());
            }
        }
    }
}
