using Com.HP.HPXML;

namespace Example
{
    /// <summary>
    /// The example's tree: a device's description and asset number.
    /// </summary>
    public class DeviceInfo : XmlDataModel
    {
        public string Description;
        public string AssetNumber;

        public override string TreeUri
        {
            get { return "/Example/DeviceInfo.xml"; }
        }

        public override string ToString()
        {
            return Description + ", asset " + AssetNumber;
        }
    }
}
