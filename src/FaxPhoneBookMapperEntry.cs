/// <summary>
/// Definition of FaxPhoneBookMapperEntry type.
/// </summary>
namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// Entry of the fax phone book.
    /// </summary>
    public class FaxPhoneBookMapperEntry
    {
        /// <summary>
        /// Gets value that indicates the phone entry ID number
        /// </summary>
        public int IDNumber { get; private set; }

        /// <summary>
        /// Gets names value for fax phone book entry
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets phone number value for fax phone book entry
        /// </summary>
        public string PhoneNumber { get; private set; }

        /// <summary>
        /// Gets a group of IDs of fax numbers for fax phone book entry
        /// </summary>
        public int[] GroupEntries { get; private set; }

        /// <summary>
        /// Initializes a new instance of the FaxPhoneBookMapperEntry class using a fax phone book entry id,
        /// an entry name, and an entry telephone number.
        /// </summary>
        /// <param name="idNum">Fax phone book entry ID number</param>
        /// <param name="name">Fax phone book entry name</param>
        /// <param name="phoneNumber">Fax phone book entry telephone number</param>
        public FaxPhoneBookMapperEntry(int idNum, string name, string phoneNumber)
        {
            // No validation is done; the name and number are stored as given, including null or
            // empty values.
            this.IDNumber = idNum;
            this.Name = name;
            this.PhoneNumber = phoneNumber;
        }

        /// <summary>
        /// Initializes a new instance of the FaxPhoneBookMapperEntry class using a fax phone book entry id,
        /// an entry name, and the entry IDs.
        /// </summary>
        /// <param name="idNum">Fax phone book entry ID number</param>
        /// <param name="name">Fax phone book entry name</param>
        /// <param name="groupEntries">Fax phone book entry group</param>
        public FaxPhoneBookMapperEntry(int idNum, string name, int[] groupEntries)
        {
            // The array reference is stored, not copied, so changes made by the caller to the
            // array afterwards show up in GroupEntries.
            this.IDNumber = idNum;
            this.Name = name;
            this.GroupEntries = groupEntries;
        }
    }
}
