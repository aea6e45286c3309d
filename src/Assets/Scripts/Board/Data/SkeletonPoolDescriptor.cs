/*
 * Names a skeleton and its pool size, defaulting to one "basic_piece".
 */
using UnityEngine;

public class SkeletonPoolDescriptor
{
	public SkeletonPoolDescriptor()
	{
		PoolSize = 1;
		Skeleton = "basic_piece";
	}

	public string Skeleton{get;set;}
	public int PoolSize{get;set;}

}
