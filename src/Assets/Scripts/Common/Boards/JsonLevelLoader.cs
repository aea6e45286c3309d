/*
 * Loads a level's JSON, either from a clipboard string or from a text resource, and feeds it to a
 * LevelRootParser that has one child parser per entry type. The JSON top level is an array of
 * type/data entries. The "level" entry holds the entries the child parsers read, and a "version"
 * entry adds the layout parser. Child parsers run in the order they are registered.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using strange.extensions.injector.api;
using UnityEngine;

public class JsonLevelLoader : ILevelLoader
{
    [Inject]
    public IInjectionBinder InjectionBinder { get; set; }

    [Inject]
    public LevelLoaderVO LevelLoaderVo { get; set; }
    
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }
    
    
    /// <summary>
    /// Builds T by reflection with the given constructor arguments, then has the injection binder
    /// fill its [Inject] properties before any parsing uses it.
    /// </summary>
    private T CreateAndInject<T>(params object[] args)
    {
        T instance = (T)Activator.CreateInstance(typeof(T), args);
        InjectionBinder.injector.Inject(instance, false);

        return instance;
    }


    private void LoadLevelFromPath(string path)
    {
        // If the resource is missing, levelTxt is null and the method returns without setting the
        // Id or parsing anything.
        TextAsset levelTxt = Resources.Load(path) as TextAsset;
        if (levelTxt != null)
        {
            BoardDataModel.BalancingBoard.BalancingLevelVo.Id = LevelLoaderVo.Id;
            string str = levelTxt.text;
            
            LoadLevelJson(str);
        }
    }
    
    
    // factory functions
    private JsonLevelParser GetLevelParser(int version)
    {
        // Version 3 and every other version both produce a LevelLayoutV3Parser.
        switch (version)
        {
            case 3:
                return CreateAndInject<LevelLayoutV3Parser>();
        }
        
        return CreateAndInject<LevelLayoutV3Parser>();
    }

    private void SetLevelParser(JArray array, ref LevelRootParser parser, ref JToken levelObj)
    {
        // If there are several "level" entries, the last one wins. A repeated "version" entry
        // replaces the same "layout" parser. Entries of other types are ignored here.
        foreach (JToken child in array)
        {
            string type = child["type"].ToString();
            JToken data = child["data"];
            switch (type)
            {
                case LevelParserConstants.KeyLevel:
                    levelObj = data;
                    break;
                case LevelParserConstants.KeyVersion:
                    int version = data.Value<int>();
                    parser.SetParser("layout", GetLevelParser(version));
                    break;
            }
        }
    }

   

    private void LoadLevelJson(string json)
    {
        LevelRootParser root = CreateAndInject<LevelRootParser>();
        JToken levelObj = null;
        
        root.SetParser("randomConfig", CreateAndInject<LevelRandomConfigParser>());
        root.SetParser("spawnerConfig", CreateAndInject<LevelSpawnerConfigParser>());
        root.SetParser("dustSpawnerTutorialTargetConfig", CreateAndInject<LevelDustSpawnerTutorialTargetConfigParser>());
        root.SetParser("stars", CreateAndInject<LevelStarsParser> ());
        root.SetParser("moves", CreateAndInject<LevelMovesParser>());
        // Called between registrations so that "layout" lands after "moves" and before "goals" in
        // the ordered parser list, because the goals parser counts pieces the layout created.
        // Without a "version" entry, no layout parser is registered at all.
        SetLevelParser(JArray.Parse(json), ref root, ref levelObj);
        root.SetParser("goals", CreateAndInject<LevelGoalsParser>());
        root.SetParser("tutorial", CreateAndInject<LevelTutorialParser>());
        root.SetParser("deactivateHammerBooster", CreateAndInject<LevelDeactivateHammerBoosterParser>());
        root.SetParser("deactivateCrossBooster", CreateAndInject<LevelDeactivateCrossBoosterParser>());
        root.SetParser("deactivateChargeBooster", CreateAndInject<LevelDeactivateChargeBoosterParser>());
        root.SetParser("overrideDefaultBackground", CreateAndInject<LevelOverrideDefaultBackgroundParser>());
        root.SetParser ("movingAnimalDoesntCostMove", CreateAndInject<LevelMovingAnimalDoesntCostMoveParser> ());

        root.Parse(levelObj);
    }
    
    public void LoadLevel()
    {
        // The clipboard string is used only when the loader type is Clipboard and the string is
        // non-null; otherwise the named resource under Levels/ is loaded.
        if (LevelLoaderVo.LevelLoaderType == LevelLoaderType.Clipboard
            && LevelLoaderVo.Clipboard != null)
        {
            LoadLevelJson(LevelLoaderVo.Clipboard);
        }
        else
        {
            LoadLevelFromPath("Levels/" + LevelLoaderVo.Name);
        }
    }
}
