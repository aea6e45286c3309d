using System.Collections.Generic;

/// <summary>
/// This is base data class that handles effects data for committing actions on the board.
/// Every effect should have it's own class that inherit this one, in which there might be additional data needed for effect.
/// </summary>
public class EffectSettingsBase
{
	// Name of sound the app should play on activation of effect.
	public string ActivationSoundEffectId;
	
	// Name of effect. This should be the same what is defined in trigger layer.
	public string EffectName { get; set; }

	// Id of effect. A single effect can have multiple different effect classes that define it's action on the board.
	public string EffectId { get; set; }

	// Animation name of the effect.
	public string AnimationName { get; set; }

	// Shape id as defined in trigger layer.
	public string ShapeId { get; set; }

	// If the effect has an origin different from the middle of the shape (boss event one in particular).
	public string EffectShapeId { get; set; }

	// X/Y origin of the effect
	public int ShapeOriginX { get; set; }

	/// <summary>
	/// Pairs with ShapeOriginX as the origin's column and row within the shape. Both are plain ints
	/// and default to 0 when unset.
	/// </summary>
	public int ShapeOriginY { get; set; }

	// This is the list of array as defined in cf data. Used for boss events or other advanced things.
	public List<string> SpawnedPiecesIdList { get; set; }
}
