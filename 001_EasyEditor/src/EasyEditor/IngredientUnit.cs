/*
 * Units for ingredient amounts: spoon, cup, bowl or piece.
 */
namespace EasyEditor
{
	public enum IngredientUnit
	{
		Spoon,	
		Cup,
		Bowl,
		Piece				
	}    	    
}
