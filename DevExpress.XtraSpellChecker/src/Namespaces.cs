// Namespaces that the library's files import but that hold no type the library needs.
namespace DevExpress.XtraSpellChecker.Localization { }
namespace DevExpress.XtraSpellChecker.Serializing { }
namespace DevExpress.XtraSpellChecker.Resources { }
namespace DevExpress.XtraSpellChecker.Io { }
namespace DevExpress.Utils.Serializing { }
namespace DevExpress.Data { }
