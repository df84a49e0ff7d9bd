using System;
using System.Collections.Generic;
using System.Linq;
using SharedTypes;

namespace PhoneSupport
{
    /// <summary>
    /// The phone book of the phone in use, and the parsing of a recipient text: names and numbers
    /// joined by the separator the recipient box writes.
    /// </summary>
    public class AddressBook : List<Addressee>
    {
        public void ResetSelectedFlag()
        {
            foreach (Addressee addressee in this)
            {
                addressee.Selected = false;
            }
        }

        public void SetSelectedFlag(ICollection<Addressee> addressees)
        {
            foreach (Addressee addressee in addressees)
            {
                addressee.Selected = true;
            }
        }

        /// <summary>
        /// The recipients of the text, each one once: a name or number of the phone book is a
        /// known addressee, anything else an unknown one.
        /// </summary>
        public void GetValidatedAddresseeListFromText(string text, KnownAddresses known, UnknownAddresses unknown)
        {
            foreach (string address in GetRawAddresseeListFromText(text))
            {
                Addressee addressee = Find(address);
                if (addressee == null)
                {
                    if (!unknown.Contains(address))
                    {
                        unknown.Add(address);
                    }
                }
                else if (!known.ContainsKey(addressee.GUID))
                {
                    known.Add(addressee.GUID, addressee);
                }
            }
        }

        public IEnumerable<string> GetRawAddresseeListFromText(string text)
        {
            return text.Split(new string[] { StringHelper.DecodeBase64String("OwA=") }, StringSplitOptions.None)
                .Select(a => a.Trim())
                .Where(a => a.Length != 0);
        }

        /// <summary>
        /// The numbers of the recipients of the text, digits only.
        /// </summary>
        public List<string> GetAddresseePhoneListFromText(string text)
        {
            List<string> phones = new List<string>();
            foreach (string address in GetRawAddresseeListFromText(text))
            {
                Addressee addressee = Find(address);
                phones.Add(StringUtils.RemoveAllNonDigits(addressee != null ? addressee.CellNumber : address));
            }
            return phones;
        }

        /// <summary>
        /// The contact with that name, or whose number has the same digits.
        /// </summary>
        public Addressee Find(string address)
        {
            string digits = StringUtils.RemoveAllNonDigits(address);
            return this.FirstOrDefault(a => string.Compare(a.FullName, address, true) == 0)
                ?? this.FirstOrDefault(a => digits.Length != 0 && StringUtils.RemoveAllNonDigits(a.CellNumber) == digits);
        }
    }
}
