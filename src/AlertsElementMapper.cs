/*
 * Declares read-only access to alert state: color and fax flags, status categories, alert and
 * supply tables, and a method that returns the supported consumable label codes.
 */
using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper to represent the access to the Alerts/Notifications.
    /// </summary>
    public interface AlertsElementMapper
    {
        bool ColorSupported { get; }
        bool FaxSupported { get; }
        UiElementMapper.UiStatusCategory[] StatusMessages { get; }
        AlertTableData[] AlertTable { get; }
        SuppliesStatusData[] SuppliesStatus { get; }

        UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes();
    }
}
