/*
 * Compile-time constants for indentation, folding and inlining, and for whether comments and
 * messages render Above or Below; const values are copied into callers when they compile.
 */
namespace EasyEditor
{    
	public static class Settings
	{
        public enum RenderPosition
        {
            Above = 0,
            Below = 1
        }

		public const int indentation = 1;
        public const bool foldable = false;
        public const RenderPosition commentRenderPosition = RenderPosition.Below;
        public const RenderPosition messageRenderPosition = RenderPosition.Below;
        public const bool inlineUnfolded = false;
	}
}
