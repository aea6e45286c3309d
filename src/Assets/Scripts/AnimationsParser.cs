/*
 * Reads an XML element's skeletons and animations sections into an AnimationsContainer. Parse
 * handles skeletons first, then animation events. Each skeleton child becomes a
 * SkeletonPoolDescriptor passed to CreateAnimationPool. Each event child becomes a
 * PieceAnimationDescriptor that is registered once per group it lists, or once under the None
 * group if it lists none. Missing attributes fall back to false, null, 0 or the None enum members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;


public class AnimationsParser : IAnimationsParser
{
    public void Parse(XElement source, AnimationsContainer container)
    {
        ParseSkeletons(source, container);
        ParseAnimations(source, container);
    }

    public void ParseSkeletons(XElement source, AnimationsContainer container)
    {
        IEnumerable<XElement> skeletonsElement = source.Elements("skeletons");
        if (skeletonsElement.Any())
        {

            // Only the first skeletons element is read and later ones are ignored; a source
            // without one adds no pools.
            IEnumerable<XElement> skeletonElements = skeletonsElement.ElementAt(0).Elements("skeleton");
            foreach (XElement element in skeletonElements)
            {
                SkeletonPoolDescriptor descriptor = ParseBalancingSkeleton(element);
                container.CreateAnimationPool(descriptor);
            }
        }
    }

    public void ParseAnimations(XElement source, AnimationsContainer container)
    {
        IEnumerable<XElement> animationsElement = source.Elements("animations");
        if (animationsElement.Any())
        {
            // Only the first animations element is read, and only its children named event count.
            IEnumerable<XElement> animationElements = animationsElement.ElementAt(0).Elements("event");
            foreach (XElement element in animationElements)
            {
                PieceAnimationDescriptor descriptor = ParseAnimation(element);
                List<PieceGroupEnum> groupList = XMLParseUtil.GetEnumList<PieceGroupEnum>(element, "group");
                // The same descriptor is sent once per group, with Group overwritten before each
                // call, so groups [A, B] give two SetPieceAnimation calls, with Group A and then
                // Group B.
                foreach (PieceGroupEnum pieceGroupEnum in groupList)
                {
                    descriptor.Group = pieceGroupEnum;
                    container.SetPieceAnimation(descriptor);
                }
                // An event with no group values is still registered, under PieceGroupEnum.None.
                if (groupList.Count == 0)
                {
                    descriptor.Group = PieceGroupEnum.None;
                    container.SetPieceAnimation(descriptor);
                }
            }
        }
    }

    public PieceAnimationDescriptor ParseAnimation(XElement source)
    {
        // Missing attributes take these defaults: loop false, the strings null, state 0, and None
        // for color and clip; the clip comes from the name attribute.
        PieceAnimationDescriptor animationAsset = new PieceAnimationDescriptor
        {
            Loop = XMLParseUtil.GetAttribute(source, "loop", false),
            Skeleton = XMLParseUtil.GetAttribute<string>(source, "skeletonData", null),
            Animation = XMLParseUtil.GetAttribute<string>(source, "animation", null),
            Skin = XMLParseUtil.GetAttribute<string>(source, "skin", null),
            State = XMLParseUtil.GetAttribute<uint>(source, "state", 0),
            Color = XMLParseUtil.GetEnum(source, "color", PieceColorEnum.None),

            Clip = XMLParseUtil.GetEnum(source, "name", PieceAnimationClip.None)
        };

        return animationAsset;
    }

    public SkeletonPoolDescriptor ParseBalancingSkeleton(XElement source)
    {
        // The name attribute fills Skeleton, and poolSize defaults to 0 when it is absent.
        SkeletonPoolDescriptor skeletonAsset = new SkeletonPoolDescriptor
        {
            Skeleton = XMLParseUtil.GetAttribute<string>(source, "name", null),
            PoolSize = XMLParseUtil.GetAttribute(source, "poolSize", 0)
        };
        return skeletonAsset;
    }
}
