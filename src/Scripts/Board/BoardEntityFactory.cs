/*
 * Builds and tracks the board's GameObjects. Tiles and pieces come from injected pools, or a
 * loaded prefab is instantiated when no pool applies. Effects come from per-path pools that this
 * class creates and keeps. Every created object is parented under the entity container with unit
 * scale and no rotation, and tiles and pieces are placed at their grid cell through
 * BoardHelper.GetSpacePosition. Tiles and pieces are registered by name so later lookups, such as
 * the score effect, can find them. Initialize pre-fills effect pools after injection, and Destroy
 * frees them.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardEntityFactory
{
	/// <summary>
	/// Name-to-object registry for tiles and pieces. SetEntityByName writes entries, and
	/// GetEntityByName prunes them lazily.
	/// </summary>
	private Dictionary<string, GameObject> _entityDictionary;
	/// <summary>
	/// Effect pools keyed by resource path. PreCacheEffects and first use in CreateEffect fill it,
	/// and Destroy empties it.
	/// </summary>
	private Dictionary<string, GameObjectPool> _effectPools;

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	[Inject(BoardElement.EntityContainer)]
	public GameObject BoardEntityContainer { get; set; }

	[Inject("BoardPiecePool")]
	public GameObjectPool BoardPiecePool { get; set; }

	[Inject("RegularTilePool")]
	public GameObjectPool RegularTilePool { get; set; }

	[Inject("WaterTilePool")]
	public GameObjectPool WaterTilePool { get; set; }

	
	/// <summary>
	/// Uses the same injection key as BoardEntityContainer, so both resolve to the same binding.
	/// CreateScoreEffect parents score text to it.
	/// </summary>
	[Inject(BoardElement.EntityContainer)]
	public GameObject BoardGameObject { get; set; }

	public BoardEntityFactory ()
	{
		_entityDictionary = new Dictionary<string, GameObject>();
		_effectPools = new Dictionary<string,GameObjectPool>();
	}
	
	/// <summary>
	/// Runs after the injector has set the properties, by which time the constructor has already
	/// created the empty dictionaries.
	/// </summary>
	[PostConstruct]
	public void Initialize ()
	{
		PreCacheEffects ();
	}

	/// <summary>
	/// Frees and drops every effect pool. The tile and piece pools and the name registry are left
	/// untouched.
	/// </summary>
	public void Destroy()
	{
		foreach (var poolGameObjectKey in _effectPools.Keys)
		{
			_effectPools[poolGameObjectKey].Free();
		}

		_effectPools.Clear();
	}

	public GameObject CreateBoardTile(BoardTileVO boardTile) {
		GameObject instance = null;
		// A tile with no prefab gets no GameObject, and the method returns null.
		if (boardTile.BalancingTileVo.Prefab != null) {
			GameObjectPool pool = null;
			// Water tiles use the water pool, and None and Regular use the regular pool. Any other
			// type leaves pool null, so CreateGameObject loads and instantiates the prefab
			// instead.
			switch (boardTile.BalancingTileVo.TileType) {
			case TileTypeEnum.Water:
				pool = WaterTilePool;
				break;
			case TileTypeEnum.None:
			case TileTypeEnum.Regular:
				pool = RegularTilePool;
				break;
			}
			string prefab = "Board/Tiles/" + boardTile.BalancingTileVo.Prefab;
			instance = CreateGameObject(boardTile.Name, prefab, boardTile.Column, boardTile.Row, pool);
			SetEntityByName(boardTile.Name, instance);
		}
		
		if (instance != null) {
			// The prefab must carry a TileDisplayComponent or a subclass, because the result is
			// used without a null check.
			TileDisplayComponent tile = instance.GetComponent<TileDisplayComponent>();
			tile.Initialize(boardTile);
		}
		return instance;
	}
	
	public GameObject CreateBoardPiece(BoardPieceVO boardPiece) {
		string entityName = boardPiece.Name;
		string prefab = "Board/BoardPiece";
		// Every piece uses the one shared BoardPiece prefab from the piece pool. The piece's own
		// data is applied through PieceDisplay afterwards.
		GameObject instance = CreateGameObject(entityName, prefab, boardPiece.Position.X, boardPiece.Position.Y, BoardPiecePool);
		instance.GetComponent<PieceDisplay>().SetBoardPiece(boardPiece);
		SetEntityByName(entityName, instance);
		return instance;
	}

	private void PreCacheEffects()
	{
		// The second argument is the initial pool size; for example, ten score texts are created
		// up front so early uses draw from the pool.
		InitEffectToCache("Board/Effects/ScoreTextEffect", 10);
		InitEffectToCache("Board/Effects/BombLine", 10);
		InitEffectToCache("Board/Effects/LastHurrah", 10);
		InitEffectToCache("Board/Effects/HighlightTile", 10);
		InitEffectToCache("Board/Effects/BombBlock", 5);
		InitEffectToCache("Board/Effects/LineBlockCombo", 1);
		InitEffectToCache("Board/Effects/LockRemove", 5);
		InitEffectToCache("Board/Effects/ColorBombBeam", 10);
		InitEffectToCache("Board/Effects/ColoringBombBeam", 10);
		InitEffectToCache("Board/Effects/LastHurrahParticle", 10);
		InitEffectToCache("Board/Effects/GoodMove", 1);
        InitEffectToCache("Board/Effects/CollectEffect", 1);

    }

    private void InitEffectToCache(string effectName, int initialSize)
	{
		GameObjectPool pool = new GameObjectPool();
		pool.Init(string.Empty + effectName);
		pool.Populate(initialSize);
		_effectPools[effectName] = pool;
	}

	public GameObject CreateEffect(string effectName)
	{
		// An unknown path gets a new pool on demand. It is initialised but not pre-populated, and
		// it is kept for later calls.
		if (!_effectPools.ContainsKey(effectName))
		{
			string prefabName = string.Empty + effectName;
			_effectPools[effectName] = new GameObjectPool();
			_effectPools[effectName].Init(prefabName);
		}

		var effect = _effectPools[effectName].Next();
		// Re-anchoring on every call means a reused object always starts under the container with
		// unit scale and no rotation.
		AnchorToBoard(effect);
		return effect;
	}

	private GameObject CreateGameObject(string entityName, string prefab, int column, int row, GameObjectPool pool = null) {
		GameObject instance;
		// With no pool, the prefab is loaded through ResourcesService and instantiated on each
		// call. Otherwise the object comes from pool.Next().
		if (pool == null) {
			Object res = ResourcesService.Get<Object>(prefab);
			instance = (GameObject)Object.Instantiate(res);
		} else {
			instance = pool.Next();
		}
		instance.name = entityName;
		AnchorToBoard(instance);
		// Set after AnchorToBoard so the position is relative to the container.
		instance.transform.localPosition = BoardHelper.GetSpacePosition(column, row);
		return instance;
	}

	private void AnchorToBoard(GameObject entity)
	{
		entity.transform.SetParent(BoardEntityContainer.transform);
		entity.transform.localScale = Vector3.one;
		entity.transform.localRotation = Quaternion.identity;
	}
	
	public GameObject GetEntityByName(string name)
	{
		if (_entityDictionary.ContainsKey(name))
		{
			// An entry whose object is null or inactive in the hierarchy is removed and treated as
			// missing, so any returned object is active.
			if (_entityDictionary[name] != null && _entityDictionary[name].activeInHierarchy)
			{
				return _entityDictionary[name];
			}
			_entityDictionary.Remove(name);
		}
		return null;
	}
	
	public void SetEntityByName(string key, GameObject entity)
	{
		// Overwrites any object already stored under the same key.
		_entityDictionary[key] = entity;
	}
	
	public void RemoveEntityByName(string name)
	{
		if (_entityDictionary.ContainsKey(name))
		{
			_entityDictionary.Remove(name);
		}
	}

	public void CreateScoreEffect(int scoreAmount, Color color, Color outlineColor, Point scorePosition)
	{
		BoardTileVO tile = BoardDataModel.BoardVo.GetTileAt(scorePosition.X, scorePosition.Y);
		GameObject instance = GetEntityByName(tile.Name);

		// No score text appears when the tile at that position has no active registered
		// GameObject.
		if (instance == null)
		{
			return;
		}

		GameObject effect = CreateEffect("Board/Effects/ScoreTextEffect");
		Transform parent = BoardGameObject.transform;
		RectTransform rectTransform = effect.GetComponent<RectTransform>();
		// Parents without keeping the world position, then copies the tile's world position, so
		// the text sits over the tile regardless of the parent's transform.
		rectTransform.SetParent(parent, false);
		rectTransform.position = instance.transform.position;

		ScoreEffectComponent scoreText = effect.GetComponent<ScoreEffectComponent>();
		scoreText.DisplayText = scoreAmount.ToString();
		scoreText.Color = color;
		scoreText.OutlineColor = outlineColor;
		
		scoreText.Activate();
	}

	public static void ProduceAnimationEffectComponent(GameObject holder, Point point, string animationName, PieceColorEnum skin)
	{
		// A negative enum value means no skin (null). Otherwise the skin is the enum name in
		// lowercase; for example, a member named Blue would give "blue".
		string text = (int)skin > -1 ? skin.ToString().ToLower() : null;
		ProduceAnimationEffectComponent(holder, point, animationName, text);
	}

	public static void ProduceAnimationEffectComponent(GameObject holder, Vector2 point, string animationName, string skin = null)
	{
		// The holder must already carry an AnimationEffectComponent. Position, animation and skin
		// are set before Activate so the effect starts with them.
		AnimationEffectComponent animationEffectComponent = holder.GetComponent<AnimationEffectComponent>();
		animationEffectComponent.StartPosition = point;
		animationEffectComponent.AnimationName = animationName;
		animationEffectComponent.Skin = skin;
		animationEffectComponent.Activate();
	}

	public static void ProduceMultipleAnimationEffectComponent(GameObject holder, Vector2 point, string[] animationName, string[] skin = null)
	{
		// Same as the single-animation version, but passes the name and skin arrays through
		// unchanged; skins may be null.
		MultipleAnimationEffectComponent animationEffectComponent = holder.GetComponent<MultipleAnimationEffectComponent>();
		animationEffectComponent.StartPosition = point;
		animationEffectComponent.AnimationNames = animationName;
		animationEffectComponent.Skins = skin;
		animationEffectComponent.Activate();
	}
}
