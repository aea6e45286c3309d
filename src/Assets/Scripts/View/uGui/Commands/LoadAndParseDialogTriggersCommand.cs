/*
 * Startup command that loads the trigger definitions XML from Resources, parses it into models and
 * registers each one in the dialog trigger model under its own trigger type.
 */
using System.Xml.Linq;
using UnityEngine;

public class LoadAndParseDialogTriggersCommand : BaseStartupCommand
{
    [Inject]
    public IDialogTriggersParser DialogTriggersParser { get; set; }

    [Inject]
    public DialogTriggerModel DialogTriggerModel { get; set; }

    public override void Execute()
    {
        Name = "LoadAndParseDialogTriggersCommand";
        base.Execute();

        string resource = "Config/Definitions/trigger_definitions";
        var textAsset = Resources.Load<TextAsset>(resource);
        var xdocument = XDocument.Parse(textAsset.text);

        var models = DialogTriggersParser.Parse(xdocument.Root);
        foreach (var model in models)
        {
            DialogTriggerModel.AddDialog(model.TriggerType, model);
        }
    }
}
