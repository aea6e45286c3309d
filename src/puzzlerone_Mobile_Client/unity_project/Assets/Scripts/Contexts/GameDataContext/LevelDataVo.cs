/*
 * Holds one level's ordinal, score and stars; lists of it are saved to Levels.json inside
 * LevelDataVoWrapper.
 */
namespace Pz.Contexts.GameDataContext.Data.Local
{
    using System;
    using strange.extensions.mediation.impl;
    using UnityEngine;
    
    
    
	[Serializable]
	public class LevelDataVo
	{
		public int Ordinal;

		public int Score;

		public int Stars;
		
	}
}
