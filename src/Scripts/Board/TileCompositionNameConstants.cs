/// <summary>
/// Skin and Spine animation names used to compose a tile's look. SkinTypeLight and SkinTypeDark
/// share the SkinBase prefix, and SkinTypeEmpty holds "default". The Corner constants hold the
/// "outercorner" animation names, while the CornerOuter constants hold the "innercorner" names, so
/// a constant's name and value differ there. The VLine and HLine values name straight frame pieces
/// by side first, then by half.
/// </summary>
public class TileCompositionNameConstants
{
    public const string SkinBase = "board_tile_";
	public const string SkinTypeLight = "board_tile_light";
	public const string SkinTypeDark = "board_tile_dark";
	public const string SkinTypeEmpty = "default";

	public const string CornerTopLeft = "board_frame_outercorner_up_left";
	public const string CornerTopRight = "board_frame_outercorner_up_right";
	public const string CornerBottomLeft = "board_frame_outercorner_down_left";
	public const string CornerBottomRight = "board_frame_outercorner_down_right";

	public const string CornerOuterTopLeft = "board_frame_innercorner_up_left";
	public const string CornerOuterTopRight = "board_frame_innercorner_up_right";
	public const string CornerOuterBottomLeft = "board_frame_innercorner_down_left";
	public const string CornerOuterBottomRight = "board_frame_innercorner_down_right";

	public const string VLineTopLeft = "board_frame_straight_left_up";
	public const string VLineTopRight = "board_frame_straight_right_up";
	public const string VLineBottomLeft = "board_frame_straight_left_down";
	public const string VLineBottomRight = "board_frame_straight_right_down";

	public const string HLineTopLeft = "board_frame_straight_up_left";
	public const string HLineTopRight = "board_frame_straight_up_right";
	public const string HLineBottomLeft = "board_frame_straight_down_left";
	public const string HLineBottomRight = "board_frame_straight_down_right";
}
