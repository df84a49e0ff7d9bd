namespace SharedTypes
{
	/// <summary>
	/// What a processor control knows of its processor: the source of its data changes.
	/// </summary>
	public interface ProcessorBase : IProcessorDataChange
	{
	}
}
