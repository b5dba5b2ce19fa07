/*
 * Message severity levels, from Info at 0 up to Error at 2.
 */
namespace EasyEditor
{
	public enum MessageType
	{
		Info,
		Warning,
		Error				
	}
}
