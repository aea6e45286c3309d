/*
 * ScriptableObject asset that holds, for each creature, a name and its sprites for level start,
 * level won, level lost and the tutorial.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/CreatureData")]
public class CreatureData : ScriptableObject
{
    [Serializable]
    public struct CreatureDataStruct
    {
        public string Name;
        public Sprite LevelStartSprite;
        public Sprite LevelWonSprite;
        public Sprite LevelLoseSprite;
        public Sprite TutorialSprite;
    }

    public CreatureData.CreatureDataStruct[] Creatures;
}
