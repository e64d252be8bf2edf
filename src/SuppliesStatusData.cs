/*
 * Holds the status of one consumable: five enum states fixed at construction and readable only,
 * plus optional details that callers may fill in later. Each optional number or date has a
 * companion Supported flag that starts false and that only the value's own setter turns on.
 * ToString summarizes the five states on one line. DetailsToString adds the part number and then
 * only those optional values whose flag is set, so a value left unset never appears as a zero.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Com.HP.HPXML.Mapper
{
    public class SuppliesStatusData
    {
        private UiElementMapper.UiConsumableLabelCodes _labelCode;
        private UiElementMapper.UiConsumablesAuthorizationState _state;
        private UiElementMapper.UiConsumablesMeasuredQuantityState _measuredQuantityState;
        private UiElementMapper.UiConsumablesBrandOptions _brandOption;
        private UiElementMapper.UiConsumableStateAction _stateAction;
        // Optional data
        private string _partNumber;
        /// <summary>
        /// Each Supported flag goes from false to true in its value's setter and nothing here sets
        /// it back to false. Readers should test the flag before using the value, because an unset
        /// value still reads as its default.
        /// </summary>
        private bool _percentRemainingSupported;
        /// <summary>
        /// Until its setter runs, this reads as 0 and _percentRemainingSupported stays false.
        /// </summary>
        private decimal _percentRemaining;
        private bool _pagesRemainingSupported;
        private int _pagesRemaining;
        private bool _consumableEstimatedPagesSupported;
        private int _consumableEstimatedPages;
        private string _serialNumber;
        private bool _pagesPrintedSupported;
        private int _pagesPrinted;
        private bool _installDateSupported;
        private DateTime _installDate;
        private bool _lastUseDateSupported;
        private DateTime _lastUseDate;


        public SuppliesStatusData(UiElementMapper.UiConsumableLabelCodes labelCode,
                                    UiElementMapper.UiConsumablesAuthorizationState state,
                                    UiElementMapper.UiConsumablesMeasuredQuantityState measuredQuantityState,
                                    UiElementMapper.UiConsumablesBrandOptions brandOption,
                                    UiElementMapper.UiConsumableStateAction stateAction)
        {
            _labelCode = labelCode;
            _state = state;
            _measuredQuantityState = measuredQuantityState;
            _brandOption = brandOption;
            _stateAction = stateAction;
            // Part number and serial number have no flag; null stands for not given. The numbers
            // stay 0 and the dates stay DateTime.MinValue until their setters run.
            _partNumber = null;
            _percentRemainingSupported = false;
            _pagesRemainingSupported = false;
            _consumableEstimatedPagesSupported = false;
            _pagesPrintedSupported = false;
            _installDateSupported = false;
            _lastUseDateSupported = false;
        }

        public UiElementMapper.UiConsumableLabelCodes labelCode
        {
            get { return _labelCode; }

        }

        public UiElementMapper.UiConsumablesAuthorizationState state
        {
            get { return _state; }

        }

        public UiElementMapper.UiConsumablesMeasuredQuantityState measuredQuantityState
        {
            get { return _measuredQuantityState; }

        }

        public UiElementMapper.UiConsumableStateAction stateAction
        {
            get { return _stateAction; }
        }

        public UiElementMapper.UiConsumablesBrandOptions brandOption
        {
            get { return _brandOption; }
        }

        public bool percentRemainingSupported
        {
            get { return _percentRemainingSupported; }
        }

        public bool pagesRemainingSupported
        {
            get { return _pagesRemainingSupported; }
        }

        public bool consumableEstimatedPagesSupported
        {
            get { return _consumableEstimatedPagesSupported; }
        }

        public bool pagesPrintedSupported
        {
            get { return _pagesPrintedSupported; }
        }

        public bool installDateSupported
        {
            get { return _installDateSupported; }
        }

        public bool lastUseDateSupported
        {
            get { return _lastUseDateSupported; }
        }

        /// <summary>
        /// A null part number is appended by DetailsToString as nothing, leaving "Part number: "
        /// with no text after it.
        /// </summary>
        public string partNumber
        {
            set { _partNumber = value; }
            get { return _partNumber; }
        }

        public decimal percentRemaining
        {
            set
            {
                _percentRemaining = value;
                // Any assignment marks the value as supported, even 0, so a later DetailsToString
                // prints "Percent remaining: 0" as a real reading.
                _percentRemainingSupported = true;
            }
            get { return _percentRemaining; }
        }

        public int pagesRemaining
        {
            set
            {
                _pagesRemaining = value;
                _pagesRemainingSupported = true;
            }
            get { return _pagesRemaining; }
        }

        public int consumableEstimatedPages
        {
            set
            {
                _consumableEstimatedPages = value;
                _consumableEstimatedPagesSupported = true;
            }
            get { return _consumableEstimatedPages; }
        }

        /// <summary>
        /// The serial number has no flag, and neither ToString nor DetailsToString includes it.
        /// </summary>
        public string serialNumber
        {
            set { _serialNumber = value; }
            get { return _serialNumber; }

        }

        public int pagesPrinted
        {
            set
            {
                _pagesPrinted = value;
                _pagesPrintedSupported = true;
            }
            get { return _pagesPrinted; }

        }

        public DateTime installDate
        {
            set
            {
                _installDate = value;
                // Setting the date also sets the flag, so DateTime.MinValue assigned here is
                // printed like any other date.
                _installDateSupported = true;
            }
            get { return _installDate; }
        }
        public DateTime lastUseDate
        {
            set
            {
                _lastUseDate = value;
                _lastUseDateSupported = true;
            }
            get { return _lastUseDate; }
        }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The enums print by member name, for example "black: State: ok, Measured qty: low,
            // Brand: HP, Action: none".
            sb.Append(_labelCode.ToString()).Append(": ")
            .Append("State: ").Append(_state.ToString()).Append(", ")
            .Append("Measured qty: ").Append(_measuredQuantityState.ToString()).Append(", ")
            .Append("Brand: ").Append(_brandOption.ToString()).Append(", ")
            .Append("Action: ").Append(_stateAction.ToString());
            return sb.ToString();
        }

        public string DetailsToString()
        {
            StringBuilder sb = new StringBuilder();
            // The optional parts are appended in a fixed order: percent, estimated pages, pages
            // remaining, pages printed, install date, last use date. For example, with part number
            // null, percent 25 and pages remaining 1200, the result is "black details: Part
            // number: , Percent remaining: 25, Pages remaining: 1200".
            sb.Append(_labelCode.ToString()).Append(" details: ")
              .Append("Part number: ").Append(_partNumber);
            if (_percentRemainingSupported)
            {
                // decimal.ToString uses the current culture, so the decimal separator can differ
                // between machines.
                sb.Append(", Percent remaining: ").Append(_percentRemaining.ToString());
            }
            if (_consumableEstimatedPagesSupported)
            {
                sb.Append(", Consumable Estimated Pages: ").Append(_consumableEstimatedPages.ToString());
            }
            if (_pagesRemainingSupported)
            {
                sb.Append(", Pages remaining: ").Append(_pagesRemaining.ToString());
            }
            if (_pagesPrintedSupported)
            {
                sb.Append(", Pages printed: ").Append(_pagesPrinted.ToString());
            }
            if (_installDateSupported)
            {
                // ToShortDateString drops the time of day and formats the date in the current
                // culture.
                sb.Append(", Install date: ").Append(_installDate.ToShortDateString());
            }
            if (_lastUseDateSupported)
            {
                sb.Append(", Last used date: ").Append(_lastUseDate.ToShortDateString());
            }
            return sb.ToString();
        }
    }
}
