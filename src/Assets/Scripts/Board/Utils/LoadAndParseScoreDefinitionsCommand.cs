/*
 * Reads the score definitions XML into three tables for ScoreDataModel: base scores per ScoreType,
 * values per FactorType, and cascading factors in an array indexed by step.
 */
using System.Collections.Generic;
using System.Xml;

using strange.extensions.command.impl;

using UnityEngine;

public class LoadAndParseScoreDefinitionsCommand : Command
{
	[Inject]
	public ScoreDataModel ScoreDataModel { get; set; }

	#region implemented abstract members of Command

	public override void Execute()
	{
		var textFile = Resources.Load<TextAsset>("Config/Definitions/score_definitions");
		var xmlDoc = new XmlDocument();
		// With a null XmlResolver, LoadXml does not fetch external DTDs or entities.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(textFile.text);

		var scoreNodes = xmlDoc.SelectNodes("score_data/score");
		var scores = new Dictionary<ScoreDataModel.ScoreType, int>();
		foreach (XmlNode node in scoreNodes)
		{
			// Type names are matched to the enum ignoring case. An unknown name, or a type listed
			// twice, throws.
			var scoreType = (ScoreDataModel.ScoreType) System.Enum.Parse(typeof(ScoreDataModel.ScoreType), node.Attributes["type"].Value, true);
			scores.Add(scoreType, int.Parse(node.InnerText));
		}

		scoreNodes = xmlDoc.SelectNodes("score_data/factor");
		var factors = new Dictionary<ScoreDataModel.FactorType, int>();
		foreach (XmlNode node in scoreNodes)
		{
			var factorType = (ScoreDataModel.FactorType) System.Enum.Parse(typeof(ScoreDataModel.FactorType), node.Attributes["type"].Value, true);
			factors.Add(factorType, int.Parse(node.InnerText));
		}

		scoreNodes = xmlDoc.SelectNodes("score_data/cascading_factor");
		// Steps are 1-based and must cover 1 to N for N nodes. Step 1 fills index 0; with three
		// nodes, a step of 4 throws IndexOutOfRangeException, and a skipped step leaves its slot
		// at 0.
		var cascadingFactors = new int[scoreNodes.Count];
		foreach (XmlNode node in scoreNodes)
		{
			cascadingFactors[int.Parse(node.Attributes["step"].Value) - 1] = int.Parse(node.InnerText);
		}

		ScoreDataModel.SetData(scores, factors, cascadingFactors);
	}

	#endregion
}
