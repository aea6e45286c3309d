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
		case (int)BoosterTypeEnum.Hammer:
			return BoosterKindEnum.Hammer;
		case (int)BoosterTypeEnum.Cross:
			return BoosterKindEnum.Cross;
		case (int)BoosterTypeEnum.Charge:
			return BoosterKindEnum.Star;
		default:
			return BoosterKindEnum.None;
		}
	}
}
