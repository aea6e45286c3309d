using System.Xml.Linq;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Reads the audio items (Config/Definitions/audio_definitions) into the BalancingAudioModel.
/// </summary>
public class LoadAndParseAudioDefinitionsCommand : Command
{
    [Inject]
    public BalancingAudioModel BalancingAudioModel { get; set; }

    public override void Execute()
    {
        TextAsset textAsset = Resources.Load<TextAsset>("Config/Definitions/audio_definitions");
        XDocument doc = XDocument.Parse(textAsset.text);
        BalancingAudioModel.AddBalancingAudioItemList(new BalancingAudioItemListParser().Parse(doc.Root));
    }
}
