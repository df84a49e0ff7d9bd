/*
 * Declares Const, an empty static class in the AddressBook namespace.
 */
namespace AddressBook
{
    using System.Xml.Serialization;


    public static class Const
    {
    }
}
