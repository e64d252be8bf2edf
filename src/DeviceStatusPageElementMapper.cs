using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper to represent the access to the Device Status page.
    /// </summary>
    public interface DeviceStatusPageElementMapper
    {
        /// <summary>
        /// Same members as the alerts mapper, read from the device status page.
        /// </summary>
        bool ColorSupported { get; }
        bool FaxSupported { get; }
        UiElementMapper.UiStatusCategory[] StatusMessages { get; }
        AlertTableData[] AlertTable { get; }
        SuppliesStatusData[] SuppliesStatus { get; }

        /// <summary>
        /// Returns the consumable label codes this device reports on.
        /// </summary>
        UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes();
    }
}
