/*
 * Holds one alert row: a product status ID, a severity, an optional array of category/data details
 * and an int priority. Only the constructors set the priority, while the ID, severity and details
 * can still be changed through properties. isAlertPresent needs both the ID and the severity to
 * differ from notSet. isSuppliesRelated also needs a cartridge-type ID and at least one
 * markerColor detail. ToString joins the ID, the severity and each detail with spaces, and returns
 * an empty string while the ID is notSet.
 */
using System;

using UiProductStatusAlertID = Com.HP.HPXML.Mapper.UiElementMapper.UiProductStatusAlertID;
using UiAlertSeverity = Com.HP.HPXML.Mapper.UiElementMapper.UiAlertSeverity;
using UiAlertDetailsCategory = Com.HP.HPXML.Mapper.UiElementMapper.UiAlertDetailsCategory;


namespace Com.HP.HPXML
{
    /// <summary>
    /// The nested detail class is marked serializable as well. Because the details data is typed
    /// object, binary serialization also needs whatever is stored there to be serializable.
    /// </summary>
    [Serializable]
    public class AlertTableData
    {
        private UiProductStatusAlertID _productStatusAlertID;
        private UiAlertSeverity _alertSeverity;
        /// <summary>
        /// Null means no details. The alertDetails getter returns this array itself, not a copy.
        /// </summary>
        private UiAlertsDetails[] _alertDetails;

        /// <summary>
        /// Set only by the constructors; nothing in this class reads it.
        /// </summary>
        public int Priority { get; private set; }

        [Serializable]
        public class UiAlertsDetails
        {
            /// <summary>
            /// Public fields with no checks. The string constructor stores a string in the data
            /// field, but any object can be placed here.
            /// </summary>
            public UiAlertDetailsCategory _alertDetailsCategory;
            public object _alertDetailsData;
            public UiAlertsDetails()
            {
            }
        }

        /// <summary>
        /// Starts with the ID and severity at notSet, no details and Priority 22. Until the ID is
        /// set, isAlertPresent is false and ToString returns an empty string.
        /// </summary>
        public AlertTableData()
        {
            this._productStatusAlertID = UiProductStatusAlertID.notSet;
            this._alertSeverity = UiAlertSeverity.notSet;
            this._alertDetails = null;
            Priority = 22;
        }

        public AlertTableData(UiProductStatusAlertID productStatusAlertID, UiAlertSeverity alertSeverity, int priority)
        {
            this._productStatusAlertID = productStatusAlertID;
            this._alertSeverity = alertSeverity;
            this._alertDetails = null;
            Priority = priority;
        }

        /// <summary>
        /// Wraps the single detail in a one-element array. The argument should be non-null, because
        /// isSuppliesRelated and ToString read the fields of each slot.
        /// </summary>
        public AlertTableData(UiProductStatusAlertID productStatusAlertID, UiAlertSeverity alertSeverity, UiAlertsDetails alertDetails, int priority)
        {
            this._productStatusAlertID = productStatusAlertID;
            this._alertSeverity = alertSeverity;
            this._alertDetails = new UiAlertsDetails[1];
            this._alertDetails[0] = alertDetails;
            Priority = priority;
        }

        public AlertTableData(UiProductStatusAlertID productStatusAlertID, UiAlertSeverity alertSeverity,
            UiAlertDetailsCategory alertDetailsCategory, string alertDetailsData, int priority)
        {
            this._productStatusAlertID = productStatusAlertID;
            this._alertSeverity = alertSeverity;

            UiAlertsDetails alertDetails = new UiAlertsDetails();
            alertDetails._alertDetailsCategory = alertDetailsCategory;
            alertDetails._alertDetailsData = alertDetailsData;

            this._alertDetails = new UiAlertsDetails[1];
            this._alertDetails[0] = alertDetails;

            Priority = priority;
        }

        /// <summary>
        /// Keeps the caller's array as given, so later changes to it show through this object. Null
        /// is treated as no details.
        /// </summary>
        public AlertTableData(UiProductStatusAlertID productStatusAlertID, UiAlertSeverity alertSeverity, UiAlertsDetails[] alertDetails, int priority)
        {
            this._productStatusAlertID = productStatusAlertID;
            this._alertSeverity = alertSeverity;
            this._alertDetails = alertDetails;
            Priority = priority;
        }

        public UiProductStatusAlertID productStatusAlertID
        {
            get
            {
                return this._productStatusAlertID;
            }
            set
            {
                this._productStatusAlertID = value;
            }
        }

        public UiAlertSeverity alertSeverity
        {
            get
            {
                return this._alertSeverity;
            }
            set
            {
                this._alertSeverity = value;
            }
        }

        public UiAlertsDetails[] alertDetails
        {
            get
            {
                return this._alertDetails;
            }
            set
            {
                this._alertDetails = value;
            }
        }

        public bool isAlertPresent()
        {
            bool retVal = false;
            // Example: ID cartridgeLow with severity notSet gives false, because both must be set.
            if (!(this._productStatusAlertID == UiProductStatusAlertID.notSet) && !(this._alertSeverity == UiAlertSeverity.notSet))
            {
                retVal = true;
            }
            return retVal;
        }

        public bool isSuppliesRelated()
        {
            bool retVal = false;
            // Only these four IDs qualify. For any other ID the details are not examined and the
            // result is false.
            if (this._productStatusAlertID.Equals(UiProductStatusAlertID.cartridgeLow)
                || this._productStatusAlertID.Equals(UiProductStatusAlertID.cartridgeVeryLow)
                || this._productStatusAlertID.Equals(UiProductStatusAlertID.replaceCartridgeOut)
                || this._productStatusAlertID.Equals(UiProductStatusAlertID.mpaccoActive))
            {
                if (this._alertDetails != null)
                {
                    foreach (UiAlertsDetails entry in this._alertDetails)
                    {
                        // Stops at the first markerColor detail. Details of other categories alone
                        // never make the alert supplies-related.
                        if (entry._alertDetailsCategory.Equals(UiAlertDetailsCategory.markerColor))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Converts the object to a string
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString()
        {
            System.Text.StringBuilder rtVal = new System.Text.StringBuilder();

            // Only the ID gates the output, so the severity is appended even when it is notSet,
            // for example "cartridgeLow notSet".
            if (!this._productStatusAlertID.Equals(UiProductStatusAlertID.notSet))
            {
                rtVal.Append(this._productStatusAlertID.ToString()).Append(" ").Append(this._alertSeverity.ToString());
                if (this._alertDetails != null)
                {
                    if (this._alertDetails.Length > 0)
                    {
                        foreach (UiAlertsDetails entry in this._alertDetails)
                        {
                            rtVal.Append(" ").Append(entry._alertDetailsCategory.ToString());
                            // A null data value appends only the category name.
                            if (entry._alertDetailsData != null)
                            {
                                rtVal.Append(" ").Append(entry._alertDetailsData.ToString());
                            }
                        }
                    }
                }
            }

            return rtVal.ToString();
        }
    }
}
