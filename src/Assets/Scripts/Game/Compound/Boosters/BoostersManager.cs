/*
 * Handles in-game boosters: it shows the player's counts on the booster bar, arms a booster by
 * putting the board into the UsingBooster state and marking tiles it cannot hit, and applies the
 * booster at the chosen tile. ActivateBooster and UseBooser both go through ValidateBooster first.
 * ValidateBooster either confirms that a count is left or opens the purchase dialog and reports
 * failure. A successful use spends one booster, disarms it and saves, and for Hammer, Cross and
 * Star it also sends a USE_BOOSTER request. Every state change reaches the buttons through
 * UpdateBoosterStateSignal.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.ElroRia.CasualUI;

public class BoostersManager : IBoostersManager
{
	/// <summary>
	/// Markers placed by ShowBoosterEffect. DeactivateBooster hides them and empties the list, so
	/// each activation starts with none.
	/// </summary>
	private List<GameObject> _effects = new List<GameObject>();


	[Inject]
	public BoardDataModel		BoardDataModel		{ get; set; }
	[Inject] 
	public ICreatureManager		CreatureManager		{ get; set; }
	[Inject] 
	public UpdateBoosterStateSignal UpdateBoosterStateSignal { get; set; }
	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }
	[Inject]
	public BoardEntityFactory	BoardEntityFactory	{ get; set; }
	[Inject]
	public IPieceOperations PieceOperations { get; set; }
	[Inject]
	public IBoardStateManager BoardStateManager  { get; set; }
	[Inject]
	public IBoardEffectFactory BoardEffectFactory  { get; set; }
	[Inject]
	public IBoardEffectSystem BoardEffectSystem  { get; set; }
	[Inject]
	public INetworkHandler NetworkHandler  { get; set; }

	public BoosterKindEnum ActiveBooster { get; set; }

	/// <summary>
	/// Copies each booster's disabled flag from the board data onto the player's booster. A kind
	/// missing from the board's map counts as enabled, because TryGetValue leaves the flag false.
	/// It then pushes the count and enabled state to the buttons with the toggle off.
	/// </summary>
	public void Init()
	{
		foreach (var booster in PlayerDataModel.Boosters.Boosters.Values)
		{
			bool disabled;
			BoardDataModel.DisabledBoosters.TryGetValue(booster.Kind, out disabled);

			booster.Disabled = disabled;

			UpdateBoosterStateSignal.Dispatch(new BoosterStateVO(booster.Kind, false, booster.Count, !booster.Disabled && !disabled));
		}
	}

	/// <summary>
	/// With a count left, this sets ActiveBooster, retains the UsingBooster state that
	/// DeactivateBooster later releases, and marks unreachable tiles. With none, the purchase
	/// dialog opens, the callback gets false and the toggle is switched back off.
	/// </summary>
	public void ActivateBooster(BoosterKindEnum boosterKind)
	{
		ValidateBooster(boosterKind, delegate(bool success)
			{ 
				if (success)
				{
					ActiveBooster = boosterKind;

					BoardDataModel.CurrentState = BoardStateEnum.UsingBooster;
					BoardStateManager.Retain( BoardStateEnum.UsingBooster );

					ShowBoosterEffect(boosterKind);

					if (boosterKind >= 0)
					{
						BoardDataModel.BoosterUse[(int)boosterKind]++;
					}
				}
				else
				{
					UpdateBoosterStateSignal.Dispatch(new BoosterStateVO(boosterKind, false));
				}
			});
	}

	/// <summary>
	/// Puts an invalid-position marker on each playable tile (neither None nor Hole) that the
	/// booster cannot affect. Holes and empty cells get no marker.
	/// </summary>
	private void ShowBoosterEffect(BoosterKindEnum boosterKind)
	{
		for (var x = 0; x < BoardDataModel.BoardVo.Width; x++)
		{
			for (var y = 0; y < BoardDataModel.BoardVo.Height; y++)
			{
				if (ShouldShowEffect(x, y) && !CanAffectPosition(boosterKind, x, y))
				{
					var effect = BoardEntityFactory.CreateEffect("Board/Effects/InvalidBoosterPosition");
					effect.transform.localPosition = BoardHelper.GetSpacePosition(x, y);
					_effects.Add(effect);
				}
			}
		}
	}

	private bool CanAffectPosition(BoosterKindEnum boosterKind, Point position)
	{
		return CanAffectPosition(boosterKind, position.X, position.Y);
	}

	/// <summary>
	/// Hammer needs a destructible or activatable piece, Swap a switchable piece without a lock,
	/// and Star the creature's own piece. Cross accepts any playable tile, even an empty one. Any
	/// other kind is refused.
	/// </summary>
	private bool CanAffectPosition(BoosterKindEnum boosterKind, int x, int y)
	{
		switch (boosterKind)
		{
		case BoosterKindEnum.Hammer:
			var pieceVo = BoardDataModel.BoardVo.GetPieceAtTile(x, y);
			return pieceVo != null && (pieceVo.BalancingPieceVo.Destructible || pieceVo.BalancingPieceVo.Activatable);
		case BoosterKindEnum.Swap:
			var swapPiece = BoardDataModel.BoardVo.GetPieceAtTile(x, y);
			return swapPiece != null && swapPiece.BalancingPieceVo.Switchable && !swapPiece.HasLock;
		case BoosterKindEnum.Star:
			var starPiece = BoardDataModel.BoardVo.GetPieceAtTile(x, y);
			return starPiece == CreatureManager.CreaturePiece;
		case BoosterKindEnum.Cross:
			var tileVo = BoardDataModel.BoardVo.GetTileAt(x, y);
			return tileVo != null && tileVo.BalancingTileVo.TileType != TileTypeEnum.None && tileVo.BalancingTileVo.TileType != TileTypeEnum.Hole;
		}

		return false;
	}

	private bool ShouldShowEffect(int x, int y)
	{
		var tileVo = BoardDataModel.BoardVo.GetTileAt(x, y);
		return tileVo != null && tileVo.BalancingTileVo.TileType != TileTypeEnum.None && tileVo.BalancingTileVo.TileType != TileTypeEnum.Hole;
	}

	/// <summary>
	/// Releases the board state only when a booster was armed, so the Release matches the Retain in
	/// ActivateBooster. The off-state dispatch happens either way, so the button resets even when
	/// nothing was armed.
	/// </summary>
	public void DeactivateBooster(BoosterKindEnum boosterKind)
	{
		if (ActiveBooster != BoosterKindEnum.None)
		{
			foreach (var effect in _effects)
			{
				effect.SetActive(false);
			}
			
			_effects.Clear();

			ActiveBooster = BoosterKindEnum.None;
			BoardStateManager.Release( BoardStateEnum.UsingBooster );

			BoardDataModel.CurrentState = BoardStateEnum.Idle;
		}

		UpdateBoosterStateSignal.Dispatch(new BoosterStateVO(boosterKind, false));
	}

	/// <summary>
	/// UseBoosterValidated does the board work and spends the count. A server request is built only
	/// if it reports that the booster was used.
	/// </summary>
	public void UseBooser(BoosterKindEnum boosterKind, Point? position = null)
	{
		ValidateBooster(boosterKind, delegate(bool success)
			{
				if (success)
				{
					if (!UseBoosterValidated(boosterKind, position))
						return;

					// Swap keeps -1, so it is applied locally and no request is sent.
					var boosterId = -1; 
					switch (boosterKind)
					{
					case BoosterKindEnum.Hammer:
						boosterId = 400000;
						break;
					case BoosterKindEnum.Cross:
						boosterId = 400001;
						break;
					case BoosterKindEnum.Star:
						boosterId = 400003;
						break;
					}

					if (boosterId < 0)
						return;

					var attach = new NetworkAttachable();
					attach.Add(NetworkAttachments.BoosterId, boosterId);

					NetworkHandler.Request(Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.USE_BOOSTER, attach);
				}
				else
				{
					DeactivateBooster(boosterKind);
					UpdateBoosterStateSignal.Dispatch(new BoosterStateVO(boosterKind, false));
				}
			});
	}

	private void ProduceFx(Point position, string effectName, string animationName)
	{
		var effect = BoardEntityFactory.CreateEffect(effectName);
		BoardEntityFactory.ProduceAnimationEffectComponent(effect, position, animationName);
	}
		
	/// <summary>
	/// Returns whether the effect took place. Only then is one booster spent, the booster disarmed,
	/// the new count shown and the change saved. Swap counts as used at once and makes no board
	/// change here.
	/// </summary>
	bool UseBoosterValidated(BoosterKindEnum boosterKind, Point? position = null) 
	{
		var booster = PlayerDataModel.Boosters[boosterKind]; 
		var usedBooster = false;
		switch (boosterKind)
		{
		case BoosterKindEnum.Hammer:
			if (position != null && CanAffectPosition(boosterKind, position.Value))
			{
				PieceOperations.DestroyPiece(position.Value);
				usedBooster = true;
			}
			break;
		case BoosterKindEnum.Swap:
			usedBooster = true;
			break;
		case BoosterKindEnum.Cross:
			if (position != null && CanAffectPosition(boosterKind, position.Value))
			{
				// Walks i along the chosen column and row together, up to the longer board side,
				// and stops at the first destructible piece found in either. On a 9x7 board, i
				// runs from 0 to 8 unless a hit comes sooner.
				for (var i = 0; i < Mathf.Max(BoardDataModel.BoardVo.Width, BoardDataModel.BoardVo.Height) && !usedBooster; ++i)
				{
					var yPiece = BoardDataModel.BoardVo.GetPieceAtTile(position.Value.X, i);
					var xPiece = BoardDataModel.BoardVo.GetPieceAtTile(i, position.Value.Y); 
					usedBooster |= yPiece != null && yPiece.BalancingPieceVo.Destructible;
					usedBooster |= xPiece != null && xPiece.BalancingPieceVo.Destructible;
				}

				if (usedBooster) {
					BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", position.Value, 0.0f));
					BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", position.Value, 0.0f));

					ProduceFx(position.Value, "Board/Effects/BombLine", "horizontal");
					ProduceFx(position.Value, "Board/Effects/BombLine", "vertical");
				}
			}
			break;
		case BoosterKindEnum.Star:
			// Refused while the creature is already charged.
			if (!CreatureManager.Charged && position != null && CanAffectPosition(boosterKind, position.Value))
			{
				CreatureManager.CollectStars(1, true);

				usedBooster = true;
			}
			break;
		}

		if (usedBooster)
		{
			DeactivateBooster(boosterKind);
			booster.Count--; 
			UpdateBoosterStateSignal.Dispatch(new BoosterStateVO(boosterKind, false, booster.Count));
			PlayerDataModel.SaveUsedBoosterImedit();
		}

		return usedBooster;
	}

	/// <summary>
	/// Calls back true when a count is left or FreeBoosters is set. Otherwise it routes to
	/// BuyBooster, which reports false. With no booster entry for the kind, no callback is made, so
	/// neither branch of the caller runs.
	/// </summary>
	private void ValidateBooster(BoosterKindEnum boosterKind, System.Action<bool> onComplete)
	{
		var booster = PlayerDataModel.Boosters[boosterKind];
		if (booster != null)
		{
			if (booster.Count > 0 || CheatConstants.FreeBoosters)
			{
				if (onComplete != null)
				{
					onComplete(true);
				}
			}
			else
			{
				BuyBooster(boosterKind, delegate(bool success)
					{
						if (onComplete != null)
						{
							onComplete(success);
						}
					});
			}
		}
	}

	/// <summary>
	/// Maps the kind to the shop's type, leaving Swap as None, and opens the purchase dialog. It
	/// reports false at once because nothing is bought within this call.
	/// </summary>
	public void BuyBooster(BoosterKindEnum boosterKind, System.Action<bool> onComplete)
	{
		BoosterTypeEnum boosterType = BoosterTypeEnum.None;

		switch (boosterKind)
		{
		case BoosterKindEnum.Hammer:
			boosterType = BoosterTypeEnum.Hammer; break;
		case BoosterKindEnum.Cross:
			boosterType = BoosterTypeEnum.Cross; break;
		case BoosterKindEnum.Star:
			boosterType = BoosterTypeEnum.Charge; break;
		}

		CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("BoosterPurchaseMultipackageDialog", new PurchaseBoosterDialogVO(boosterType, PreBoosterTypeEnum.None), true), true);
	
		if (onComplete != null)
		{
			onComplete(false);
		}
	}
}
