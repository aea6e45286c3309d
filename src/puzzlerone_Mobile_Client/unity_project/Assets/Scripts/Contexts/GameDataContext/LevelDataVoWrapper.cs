/*
 * Root object of Levels.json, holding the saved level list in its LevelData field.
 */
namespace Pz.Contexts.GameDataContext.Data.Local
{
    using System;
    using System.Collections.Generic;
    using strange.extensions.mediation.impl;
    using UnityEngine;
    
    
    
	[Serializable]
    public class LevelDataVoWrapper
	{
		public List<LevelDataVo> LevelData;
	}
}
