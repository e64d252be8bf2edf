using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Com.HP.HPXML
{
    /// <summary>
    /// LedmObjectManager reads and writes LEDM trees as typed XmlDataModel objects. A tree name is the name of its
    /// XmlDataModel type (assembly-qualified for a type outside this library); a tree's URI is its type's TreeUri.
    /// </summary>
    public class LedmObjectManager : XmlObjectManager
    {
        /// <summary>
        /// File constructor
        /// </summary>
        /// <param name="fileLocation">String indicating the name of the directory on disk where the LEDM tree XML files are found.</param>
        /// <param name="connectionInfo">Not used for file connections.</param>
        /// <param name="port">Not used for file connections.</param>
        public LedmObjectManager(string fileLocation, string connectionInfo, string port)
            : base(fileLocation, connectionInfo, port)
        {
        }

        /// <summary>
        /// Constructor for Direct or Network connections.
        /// </summary>
        /// <param name="connType">The type of connection.</param>
        /// <param name="connectionInfo">The USB port name (Direct) or the IP address (Network) of the device.</param>
        /// <param name="port">The TCP/IP port for Network connections.</param>
        public LedmObjectManager(XmlObjectManager.ConnectionType connType, string connectionInfo, string port)
            : base(connType, connectionInfo, port)
        {
        }

        public override string DevicePort
        {
            set { _port = value; }
        }

        public override string DeviceAddress
        {
            set { _connectionInfo = value; }
        }

        public override XmlObjectManager.ConnectionType DeviceConnectionType
        {
            get { return _connType; }
            set { _connType = value; }
        }

        public override string TestFileLocation
        {
            set
            {
                // Ends in a separator, as in the file constructor.
                string location = value ?? string.Empty;
                _fileLocation = location.EndsWith(Path.DirectorySeparatorChar) ? location : location + Path.DirectorySeparatorChar;
            }
        }

        public override XmlDataModel GetTreeObject(string treeName, int timeOut)
        {
            return GetTreeObject(Type.GetType(treeName, true), timeOut);
        }

        public override XmlDataModel GetTreeObject(string treeName)
        {
            return GetTreeObject(treeName, -1);
        }

        public override XmlDataModel GetTreeObject(System.Type treeType, int timeOut)
        {
            byte[] treeData = GetTreeData(GetNewSettableLedmObject(treeType).TreeUri, timeOut);
            return (XmlDataModel)DeserializeXmlIntoObject(treeData, treeType);
        }

        public override XmlDataModel GetTreeObject(System.Type treeType)
        {
            return GetTreeObject(treeType, -1);
        }

        public override XmlDataModel GetNewSettableLedmObject(string treeName)
        {
            return GetNewSettableLedmObject(Type.GetType(treeName, true));
        }

        public override XmlDataModel GetNewSettableLedmObject(System.Type treeType)
        {
            return (XmlDataModel)Activator.CreateInstance(treeType);
        }

        public override byte[] SetLedmObject(string treeName, string body, XmlObjectManager.SetType setMethod, int timeOut)
        {
            return SetData(GetNewSettableLedmObject(treeName).TreeUri, body, setMethod, timeOut);
        }

        public override byte[] SetLedmObject(string treeName, string body, XmlObjectManager.SetType setMethod)
        {
            return SetLedmObject(treeName, body, setMethod, -1);
        }

        public override byte[] SetLedmObject(XmlDataModel ledmObj, XmlObjectManager.SetType setMethod, int timeOut)
        {
            return SetData(ledmObj.TreeUri, SerializeObjectIntoXml(ledmObj), setMethod, timeOut);
        }

        public override byte[] SetLedmObject(XmlDataModel ledmObj, XmlObjectManager.SetType setMethod)
        {
            return SetLedmObject(ledmObj, setMethod, -1);
        }

        public override void DeleteRequest(string url)
        {
            SetData(url, null, XmlObjectManager.SetType.Remove);
        }

        /// <summary>
        /// Reads several trees over one connection. treeObjects maps each tree name to its object and treeResponses each
        /// name to its XML text; false when a tree could not be read or deserialized.
        /// </summary>
        public override bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses, int timeOut)
        {
            treeObjects = new Hashtable();
            treeResponses = new Hashtable();
            try
            {
                Hashtable requests = new Hashtable();
                foreach (string treeName in treeNames)
                {
                    requests[treeName] = GetNewSettableLedmObject(treeName).TreeUri;
                }
                Hashtable results = GetMultipleTrees(requests);
                foreach (string treeName in treeNames)
                {
                    byte[] treeData = (byte[])results[treeName];
                    treeResponses[treeName] = Encoding.UTF8.GetString(treeData);
                    treeObjects[treeName] = DeserializeXmlIntoObject(treeData, Type.GetType(treeName, true));
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError("GetMultipleTreeObjects failed.", Com.HP.App.LogTools.LogMessageType.Detailed);
                _logger.LogError(ex.Message, Com.HP.App.LogTools.LogMessageType.Detailed);
                return false;
            }
        }

        public override bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses)
        {
            return GetMultipleTreeObjects(treeNames, out treeObjects, out treeResponses, -1);
        }

        public override Hashtable GetMultipleTreeObjects(ArrayList treeNames, int timeOut)
        {
            Hashtable treeObjects;
            Hashtable treeResponses;
            GetMultipleTreeObjects(treeNames, out treeObjects, out treeResponses, timeOut);
            return treeObjects;
        }

        public override Hashtable GetMultipleTreeObjects(ArrayList treeNames)
        {
            return GetMultipleTreeObjects(treeNames, -1);
        }
    }
}
