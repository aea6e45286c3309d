/*
 * Booster control that tracks the active booster, activates and deactivates kinds, uses a booster
 * at an optional position and buys one with an optional bool callback.
 */
using System;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoostersManager
	{
		BoosterKindEnum ActiveBooster { get; set; }

		void Init();

		void ActivateBooster(BoosterKindEnum boosterKind);

		void DeactivateBooster(BoosterKindEnum boosterKind);

		void UseBooser(BoosterKindEnum boosterKind, Point? position = default(Point?));

		void BuyBooster(BoosterKindEnum boosterKind, Action<bool> onComplete = null);
	}
}
