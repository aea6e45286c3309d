/*
 * Loads a TextAsset from Resources by name and deserializes its text as XML into a
 * BalancingDefinitionsVO, returning null when no text asset loads.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class BalancingDefinitionsParser : IBalancingDefinitionsParser
{
    public BalancingDefinitionsParser() { }

    public BalancingDefinitionsVO Parse(string fileName)
    {
        BalancingDefinitionsVO definitions = null;
        TextAsset textAsset = Resources.Load(fileName) as TextAsset;
        XmlSerializer serializer = new XmlSerializer(typeof(BalancingDefinitionsVO));
        // A missing or non-text resource leaves the result null instead of throwing.
        if (textAsset != null)
        {
            definitions = (BalancingDefinitionsVO)serializer.Deserialize(new StringReader(textAsset.text));
        }
        return definitions;
    }
}
