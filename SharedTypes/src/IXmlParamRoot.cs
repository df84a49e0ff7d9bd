/*
 * Contract with Preserve and Restore operations, each taking a ParamList.
 */
namespace SharedTypes
{
	public interface IXmlParamRoot
	{
		void Preserve( ParamList paramList );
		void Restore( ParamList paramList );
	}
}
