/*
 * Loads the piece, tile and animation definitions from three XML text resources. Pieces and tiles
 * are stored on the balancing model, and animations are parsed into the shared AnimationsContainer
 * instance.
 */
using strange.extensions.command.impl;
using System.Xml.Linq;
using UnityEngine;

public class LoadItemsCommand : Command
{
    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }

	[Inject]
	public IBalancingPiecesParser BalancingPiecesParser { get; set; }

	[Inject]
	public IBalancingTilesParser BalancingTilesParser { get; set; }

    [Inject]
    public IAnimationsParser AnimationsParser { get; set; }
    
    
    private void LoadBalancingPieces()
    {
        // If the resource is missing, the cast yields null and the .text access below throws a
        // NullReferenceException, so Execute stops before the later loads.
        TextAsset itemsStringAsset = (TextAsset)Resources.Load("Config/Definitions/pieces_definitions");

        XDocument doc = XDocument.Parse(itemsStringAsset.text);
        XElement root = doc.Root;

        BoardBalancingModel.BalancingBoardPieces = BalancingPiecesParser.Parse(root);
    }

	private void LoadBalancingTiles()
	{
		TextAsset itemsStringAsset = (TextAsset)Resources.Load("Config/Definitions/tiles_definitions");

        XDocument doc = XDocument.Parse(itemsStringAsset.text);
        XElement root = doc.Root;

		BoardBalancingModel.BalancingBoardTiles = BalancingTilesParser.Parse(root);
	}

    private void LoadAnimations()
    {
        TextAsset itemsStringAsset = (TextAsset)Resources.Load("Config/Definitions/animations_definitions");

        XDocument doc = XDocument.Parse(itemsStringAsset.text);
        XElement root = doc.Root;

        AnimationsParser.Parse(root, AnimationsContainer.Instance);
    }

	public override void Execute()
	{
        LoadBalancingPieces();
		LoadBalancingTiles();
        LoadAnimations();
    }
}
