/*
 * Startup command that loads the Facebook Open Graph objects XML from Resources, parses its root
 * element and stores the parsed objects in the Open Graph model.
 */
using System.Xml.Linq;
using UnityEngine;

public class LoadAndParseOpenGraphObjectsCommand : BaseStartupCommand
{
    [Inject]
    public IOpenGraphObjectXMLParser OpenGraphObjectXmlParser { get; set; }

    [Inject]
    public IOpenGraphObjectModel OpenGraphObjectModel { get; set; }

    public override void Execute()
    {
        Name = "LoadAndParseOpenGraphObjectsCommand";
        base.Execute();

        string resource = "Config/Facebook/graphObjectsFacebook";
        var textAsset = Resources.Load<TextAsset>(resource);
        var xDocument = XDocument.Parse(textAsset.text);

        var models = OpenGraphObjectXmlParser.Parse(xDocument.Root);
        OpenGraphObjectModel.GraphObjects = models;
    }
}
