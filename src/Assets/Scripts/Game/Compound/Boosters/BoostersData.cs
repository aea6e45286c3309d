using System.Collections.Generic;

/// <summary>
/// The player's boosters by kind, saved as JSON by the save service. The server and the tutorials name a booster by its id.
/// </summary>
public class BoostersData
{
	public Dictionary<BoosterKindEnum, BoosterData> Boosters = new Dictionary<BoosterKindEnum, BoosterData>();

	public BoosterData this[BoosterKindEnum kind]
	{
		get
		{
			BoosterData data;
			Boosters.TryGetValue(kind, out data);
			return data;
		}
		set { Boosters[kind] = value; }
	}

	public BoosterData this[int boosterId]
	{
		get { return this[GetKind(boosterId)]; }
	}

	private static BoosterKindEnum GetKind(int boosterId)
	{
		switch (boosterId)
		{
		case 400000:
			return BoosterKindEnum.Hammer;
		case 400001:
			return BoosterKindEnum.Cross;
		case 400003:
			return BoosterKindEnum.Star;
		default:
			return BoosterKindEnum.None;
		}
	}
}
