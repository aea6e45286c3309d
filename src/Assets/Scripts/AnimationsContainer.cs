using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board pieces' Spine animations: a pool of skeleton objects per skeleton, and the animation to play
/// for each clip, piece group and piece state (from animations_definitions).
/// </summary>
public class AnimationsContainer
{
    private static AnimationsContainer _instance;

    public static AnimationsContainer Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AnimationsContainer();
            }
            return _instance;
        }
    }

    private readonly Dictionary<string, GameObjectPool> _skeletonPools = new Dictionary<string, GameObjectPool>();

    private readonly Dictionary<string, PieceAnimationDescriptor> _pieceAnimations = new Dictionary<string, PieceAnimationDescriptor>();

    private static string GetAnimationKey(PieceAnimationClip clip, PieceGroupEnum group, uint state)
    {
        return clip + "/" + group + "/" + state;
    }

    public void CreateAnimationPool(SkeletonPoolDescriptor descriptor)
    {
        GameObjectPool pool = new GameObjectPool();
        pool.Init(BoardConstants.BoardPieceSkeletonFolder + descriptor.Skeleton);
        pool.Populate(descriptor.PoolSize);
        _skeletonPools[descriptor.Skeleton] = pool;
    }

    public GameObject GetSkeletonFromPool(string skeletonName)
    {
        GameObjectPool pool;
        if (!_skeletonPools.TryGetValue(skeletonName, out pool))
        {
            pool = new GameObjectPool();
            pool.Init(BoardConstants.BoardPieceSkeletonFolder + skeletonName);
            _skeletonPools[skeletonName] = pool;
        }
        return pool.Next();
    }

    public void SetPieceAnimation(PieceAnimationDescriptor descriptor)
    {
        _pieceAnimations[GetAnimationKey(descriptor.Clip, descriptor.Group, descriptor.State)] = descriptor;
    }

    // The animation of the piece's own group, else the one set for every group (PieceGroupEnum.None);
    // in each, the one of the piece's state, else the one set without a state (0).
    public PieceAnimationDescriptor GetPieceAnimation(PieceAnimationClip clip, PieceGroupEnum group, uint state)
    {
        PieceAnimationDescriptor descriptor;
        if (_pieceAnimations.TryGetValue(GetAnimationKey(clip, group, state), out descriptor)
            || _pieceAnimations.TryGetValue(GetAnimationKey(clip, group, 0), out descriptor)
            || _pieceAnimations.TryGetValue(GetAnimationKey(clip, PieceGroupEnum.None, state), out descriptor)
            || _pieceAnimations.TryGetValue(GetAnimationKey(clip, PieceGroupEnum.None, 0), out descriptor))
        {
            return descriptor;
        }
        throw new ArgumentException("No animation " + clip + " for piece group " + group + " in state " + state);
    }
}
