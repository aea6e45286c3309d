/*
 * Describes how a board piece is animated. By default it plays a looping "idle" animation on the
 * "basic_piece" skeleton, with no group or color.
 */
using UnityEngine;

public class PieceAnimationDescriptor
{
	public PieceAnimationDescriptor()
	{
		Loop = true;
		Animation = "idle";
		Skeleton = "basic_piece";
		Group = PieceGroupEnum.None;
		Color = PieceColorEnum.None;
	}

	public PieceGroupEnum Group{get;set;}
	public PieceAnimationClip Clip{get;set;}
	public PieceColorEnum Color{get;set;}

	public string Skeleton{get;set;}
	public string Animation{get;set;}
	public string Skin{get;set;}

	public bool Loop{get;set;}

	public uint State {get;set;}
}
