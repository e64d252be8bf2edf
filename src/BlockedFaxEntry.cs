/// <summary>
/// Definition of BlockedFaxEntry type.
/// </summary>
namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Entry of the blocked fax list.
    /// </summary>
    public class BlockedFaxEntry
    {
        #region Member
        /// <summary>
        /// Both fields are set only by the constructor, so an entry is read-only once built.
        /// </summary>
        private string _name;
        private string _faxNumber;
        #endregion

        #region Property

        /// <summary>
        /// Gets Name value for Blocked Fax Entry.
        /// </summary>
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>
        /// Gets FaxNumber value for Blocked Fax Entry.
        /// </summary>
        public string FaxNumber
        {
            get { return _faxNumber; }
            private set { _faxNumber = value; }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BlockedFaxEntry class using a name and fax number.
        /// </summary>
        /// <param name="name">Name value for Blocked Fax Entry</param>
        /// <param name="faxNumber">FaxNumber value for Blocked Fax Entry</param>
        public BlockedFaxEntry(string name, string faxNumber)
        {
            // Values are stored as given; null or empty name and number are accepted.
            this.Name = name;
            this.FaxNumber = faxNumber;
        }
        #endregion

    }
}
