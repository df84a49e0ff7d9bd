using System;
using System.Collections.Generic;

namespace PhoneSupport
{
    /// <summary>
    /// A contact of the phone book: the name shown in the recipient box and the cell number.
    /// </summary>
    public class Addressee
    {
        public Addressee(string name, string cellNumber)
        {
            Name = name;
            CellNumber = cellNumber;
            GUID = Guid.NewGuid();
        }

        public Guid GUID { get; private set; }

        /// <summary>
        /// Ticked in the contact picker: the addressee is a recipient.
        /// </summary>
        public bool Selected { get; set; }

        public string Name { get; set; }

        public string CellNumber { get; set; }

        public string FullName
        {
            get { return Name; }
        }
    }

    public class KnownAddresses : Dictionary<Guid, Addressee>
    {
    }

    /// <summary>
    /// Recipients typed as raw numbers rather than chosen from the phone book.
    /// </summary>
    public class UnknownAddresses : List<string>
    {
    }
}
