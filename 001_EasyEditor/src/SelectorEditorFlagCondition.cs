/*
 * Adds no members, so its CullResult keeps the base behavior of leaving results unchanged.
 */
using UnityEngine;

public class SelectorEditorFlagCondition : SelectorCondition
{
}
