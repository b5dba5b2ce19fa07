/*
 * Image alignment choices, with Left at 0, Center at 1 and Right at 2.
 */
namespace EasyEditor
{
	public enum ImageAlignement
	{
		Left,
		Center,
		Right
	}
}
