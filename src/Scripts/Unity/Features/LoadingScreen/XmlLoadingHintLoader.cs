/*
 * Reads every hint from an XML resource and picks one for the loading screen.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using com.elroria.ggLog;
using UnityEngine;

public class XmlLoadingHintLoader : ILoadingHintLoader
{
	private const string path = "LoadingScreen/loadingHints";

	[Inject]
	public IResourcesService ResourcesService { get; set; }

	public HintDataVo LoadHintData()
	{
		TextAsset textAsset = ResourcesService.Get<TextAsset>(path);
		XDocument xDocument = XDocument.Parse(textAsset.text);
		XElement root = xDocument.Root;
		IEnumerable<XElement> enumerable = root.Element("hints").Elements("hint");
		List<HintDataVo> list = new List<HintDataVo>();
		foreach (XElement item in enumerable)
		{
			HintDataVo hintDataVo = new HintDataVo();
			hintDataVo.textId = XMLParseUtil.GetAttribute<string>(item, "textId", null);
			// The image attribute holds a name relative to the hints folder, which is prefixed
			// here.
			hintDataVo.spritePath = "LoadingScreen/Hints/" + XMLParseUtil.GetAttribute<string>(item, "image", null);
			hintDataVo.frequency = XMLParseUtil.GetAttribute(item, "frequency", 0);
			hintDataVo.level = XMLParseUtil.GetAttribute(item, "level", 0);
			list.Add(hintDataVo);
		}
		// With no hint elements, logs an error and returns null.
		if (list.Count == 0)
		{
			GGLog.LogError("Could not load loading hint from xml.", LogMessageType.FILELOADING);
			return null;
		}
		// Hints with a level above 10 are never chosen by the loop below.
		int num = 10;
		// Walks back from the last hint and returns the first one that passes. Integer
		// Random.Range gives 0 to 99, so frequency 30 passes on 31 of 100 rolls and 100 or more
		// always passes. If none passes, the first hint is returned whatever its level.
		for (int num2 = list.Count - 1; num2 >= 0; num2--)
		{
			HintDataVo hintDataVo = list[num2];
			if (hintDataVo.level <= num && hintDataVo.frequency >= Random.Range(0, 100))
			{
				return hintDataVo;
			}
		}
		return list[0];
	}
}
