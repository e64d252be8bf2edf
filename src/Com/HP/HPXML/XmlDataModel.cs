namespace Com.HP.HPXML
{
    /// <summary>
    /// XmlDataModel is the base class of the typed objects that the XML of an LEDM tree is deserialized into.
    /// </summary>
    public abstract class XmlDataModel
    {
        /// <summary>
        /// TreeUri (read-only) is the URI of the tree on the device; in File mode it is also the tree's path under the folder.
        /// </summary>
        public abstract string TreeUri { get; }
    }
}
