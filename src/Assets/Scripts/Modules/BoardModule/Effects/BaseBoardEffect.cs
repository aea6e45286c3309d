/*
 * Base for timed board effects. Construction retains the Settling state, and Update accumulates
 * CurrentTime, so overrides call base.Update first. Complete releases Settling, marks the effect
 * Completed so the effect system drops it, reports Result through OnComplete and scores the result
 * when the operation destroys pieces.
 */
using Helpers;
using UnityEngine;

public class BaseBoardEffect : Attachable<BoardEffectAttachableEnum>, IBoardEffect, IUpdatable
{
	[Inject] public BoardDataModel BoardDataModel { get; set; }
	[Inject] public IScoreSystem ScoreSystem { get; set; }
	[Inject] public IBoardStateManager BoardStateManager { get; set; }

	public bool Disabled { get; set; }
	public bool Completed { get; set; }
	public Point Position { get; set; }
	public BoardPieceVO Piece { get; set; }
	public BoardPieceVO SecondPiece { get; set; }
	public float Delay { get; set; }
	public BoardOperation Operation { get; set; }
	public System.Action<BoardEffectResultVO> OnComplete { get; set; }

	protected float CurrentTime;

	protected BoardVO BoardVo
	{
		get { return BoardDataModel.BoardVo; }
	}

	protected ShaderOverrideComponent ShaderOverride;
	protected BoardEffectResultVO Result;

	[PostConstruct]
	public void PostConstruct()
	{
		// Each effect retains Settling once here, and Complete releases it once, so an effect that
		// never completes leaves Settling retained.
		BoardStateManager.Retain(BoardStateEnum.Settling);
	}

	public virtual void Initialize()
	{
	}
	
	public void OverrideShader(GameObject gameObject, string shaderName)
	{
		if (gameObject != null)
		{
			ShaderOverride = gameObject.AddComponent<ShaderOverrideComponent>();
			ShaderOverride.ShaderName = shaderName;
		}
	}

	protected void DestroyShader()
	{
		if (ShaderOverride != null)
		{
			Object.Destroy(ShaderOverride);
		}
	}
	
	public void Destroy()
	{
	}

	public virtual void Update(float deltaTime)
	{
		CurrentTime += deltaTime;
	}

	protected void Complete()
	{
		DestroyShader();

		BoardStateManager.Release(BoardStateEnum.Settling);
		Completed = true;
		if (OnComplete != null)
		{
			OnComplete(Result);
		}

		// Scoring needs a Result and an Operation containing a destroy operation; OnComplete has
		// already run before scoring.
		if (Result != null && (Operation.Contains<DestroyPieceOperation>() || Operation.Contains<DestroyPieceAtOperation>()))
		{
            ScoreSystem.CalculateEffectScore(Result);
        }
	}
}
