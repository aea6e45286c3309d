/*
 * Graphic kind of a goal; SPRITE is an alias equal to Sprite (0).
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public enum GraphicGoalType
	{
		Sprite,
		Spine,
		SPRITE = Sprite
	}
}
