/*
 * Declares access to e-mail alert settings: an enable flag, the SMTP server, addresses set by
 * UiEmailAddressIds position, and enabled-alert lists per address next to SupportedEmailAlertList.
 * WriteSettings takes an XmlObjectManager.SetType value.
 */
using System.Xml.XPath;
using System.Collections;

using com.hp.hpl.loggerv2;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Mapper to represent the access to the EMail Addresses.
    /// </summary>
    public interface EMailAlertsPageElementMapper
    {
        bool EmailAlertsEnabled { get; set; }
        string SMTPServer { get; set; }
        /// <summary>
        /// EmailAddressList has no setter. Addresses change only through SetEmailAddress, one
        /// position at a time.
        /// </summary>
        ArrayList EmailAddressList { get; }
        int EmailAddressStringLength { get; }

        void SetEmailAddress(string emailAddr, UiElementMapper.UiEmailAddressIds addressPosition);

        ArrayList SupportedEmailAlertList { get; }
        ArrayList GetEnabledEmailAlertsList(UiElementMapper.UiEmailAddressIds emailAddressId);
        void SetEnabledEmailAlertsList(UiElementMapper.UiEmailAddressIds emailAddressId, ArrayList enabledEmailAlerts);

        void WriteSettings(XmlObjectManager.SetType setMethod);
    }
}
