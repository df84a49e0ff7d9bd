/*
 * Names the two contexts passed with a command to IProcessor.Process.
 */
namespace SharedTypes
{
	public enum CommandContext
	{
		eActivae,
		eNormal
	}
}
