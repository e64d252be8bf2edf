/*
 * Declares four read-write device text fields, each paired with an int length getter, plus
 * WriteSettings, which takes an XmlObjectManager.SetType value. The interface itself checks no
 * string against its length.
 */
using System;
using System.Xml.XPath;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Interface for accessing Device Info Page
    /// </summary>
    public interface DeviceInfoPageElementMapper
    {
        String DeviceDescription { get; set; }
        int DeviceDescriptionStringLength { get; }
        String AssetNumber { get; set; }
        int AssetNumberStringLength { get; }
        String CompanyName { get; set; }
        int CompanyNameStringLength { get; }
        String ContactPerson { get; set; }
        int ContactPersonStringLength { get; }
        void WriteSettings(XmlObjectManager.SetType setMethod);
    }
}
