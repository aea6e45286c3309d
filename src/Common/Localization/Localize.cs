using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using com.elroria.ggLog;
using UnityEngine;

/// <summary>
/// The texts the player reads, by id, from the text table Resources/Localization/texts_{language}
/// (<c>&lt;texts&gt;&lt;text id="..."&gt;...&lt;/text&gt;&lt;/texts&gt;</c>).
/// </summary>
public static class Localize
{
    internal const string LanguageCode = "en";

    private const string TextsPath = "Localization/texts_" + LanguageCode;

    private static Dictionary<string, string> _texts;

    /// <summary>
    /// The text of the id, each {KEY} in it replaced by the value of that key in args.
    /// An id that has no text shows as itself.
    /// </summary>
    public static string Text(string id, Hashtable args = null)
    {
        string text;
        if (id == null || !Texts.TryGetValue(id, out text))
        {
            return id;
        }
        if (args != null)
        {
            foreach (DictionaryEntry arg in args)
            {
                text = text.Replace("{" + arg.Key + "}", System.Convert.ToString(arg.Value));
            }
        }
        return text;
    }

    private static Dictionary<string, string> Texts
    {
        get
        {
            if (_texts == null)
            {
                _texts = LoadTexts();
            }
            return _texts;
        }
    }

    private static Dictionary<string, string> LoadTexts()
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>(TextsPath);
        if (asset == null)
        {
            GGLog.LogWarning("No text table at " + TextsPath, LogMessageType.LOCALIZATION);
            return texts;
        }
        foreach (XElement element in XElement.Parse(asset.text).Elements("text"))
        {
            texts[(string)element.Attribute("id")] = element.Value;
        }
        return texts;
    }
}
