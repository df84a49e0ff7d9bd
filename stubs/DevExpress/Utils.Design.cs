// Stand-in for DevExpress.Utils.Design.ICollectionEditorSupport and UniversalCollectionTypeConverter, the two design-time types that the spell checker's DictionaryCollection names.
namespace DevExpress.Utils.Design
{
    public interface ICollectionEditorSupport
    {
        void ReplaceItems(object[] items);
    }
    public class UniversalCollectionTypeConverter : System.ComponentModel.TypeConverter
    {
    }
}
