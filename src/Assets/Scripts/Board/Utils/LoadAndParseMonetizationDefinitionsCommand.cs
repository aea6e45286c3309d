/*
 * Loads the monetization definitions XML from Resources, records its version, parses bundles and
 * items into the monetization model, and derives booster entries for the booster model. An item
 * counts as a booster when its Type contains "booster" or "preLevel", ignoring case. A bundle
 * counts as a booster bundle when its Name contains "booster". Booster bundles take their amount
 * and booster id from their first item, and booster items cast their numeric Id directly to
 * BoosterTypeEnum.
 */
using strange.extensions.command.impl;
using System.Xml.Linq;
using System.Collections.Generic;
using GameplayFramework.Config;
using System;
using UnityEngine;

public class LoadAndParseMonetizationDefinitionsCommand : Command
{
	[Inject]
	public IMonetizationItemsParser MonetizationItemsParser { get; set; }
	[Inject]
	public IMonetizationBundlesParser MonetizationBundlesParser { get; set; }
	[Inject]
	public MonetizationModel MonetizationBundlesModel { get; set; }
	[Inject]
	public BoosterModel BoosterModel { get; set; } 
	[Inject]
	public BasicSharedEnvironmentGlobals BasicSharedEnvironmentGlobals { get; set; }

	public override void Execute()
	{
        // The "as" cast yields null if the resource is missing or is not a TextAsset, and reading
        // text on null would then throw.
        var textFile = Resources.Load("Config/Definitions/monetization_definitions") as TextAsset;
		var xmlDocument = XDocument.Parse(textFile.text);
		BasicSharedEnvironmentGlobals.MonetizationBalancingXmlVersion = XMLVersionParser.ParseXMLVersion(xmlDocument.Root);

        ParseMonetization(xmlDocument.Root);
	}

	private void ParseMonetization(XElement source)
	{
		var bundleDefinitions = MonetizationBundlesParser.Parse(source);
		var itemDefinitions = MonetizationItemsParser.Parse(source);

        // Bundles and items are stored before the booster subset is derived from the same parsed
        // lists.
        MonetizationBundlesModel.SetBundles(bundleDefinitions);
		MonetizationBundlesModel.SetItems(itemDefinitions);

		HandleEndLevelSaleItems(bundleDefinitions,itemDefinitions);
		HandleBoosters(bundleDefinitions,itemDefinitions);
	}

	private void HandleEndLevelSaleItems(List<MonetizationBundleVO> monetizationBundles, List<MonetizationItemVO> monetizationItems)
	{
		List<MonetizationItemVO> endOfLevelSaleItems = new List<MonetizationItemVO>();
        foreach (MonetizationItemVO item in monetizationItems)
		{
			if(!IsBoosterItem(item))
			{
				endOfLevelSaleItems.Add(item);
			}
		}

		List<MonetizationBundleVO> endOfLevelSalesBundles = new List<MonetizationBundleVO>();
		foreach (MonetizationBundleVO bundle in monetizationBundles)
		{
			if (IsEndOfLevelSalesBundle(bundle))
			{
				endOfLevelSalesBundles.Add(bundle);
			}
		}
	}

	
	private void HandleBoosters(List<MonetizationBundleVO> monetizationBundles, List<MonetizationItemVO> monetizationItems)
	{
		List<MonetizationBoosterBundleVO> boosterBundles = GetBoosterBundles(monetizationBundles);
		List<MonetizationBoosterVO> boosterItems = GetBoosterItems(monetizationItems);

		BoosterModel.AddBoosters(boosterItems);
		BoosterModel.AddBundles(boosterBundles);
    }

	private List<MonetizationBoosterVO> GetBoosterItems(List<MonetizationItemVO> items)
	{
		List<MonetizationBoosterVO> boosters = new List<MonetizationBoosterVO>();

		foreach (MonetizationItemVO item in items)
		{
			if(IsBoosterItem(item)){
				// Casting keeps the integer even when no BoosterTypeEnum member has that value, so
				// the enum values must equal the item ids.
				MonetizationBoosterVO boosterVo = new MonetizationBoosterVO()
				{
					Id = item.Id,
					Name = item.Name,
					Type = item.Type,
					BoosterType = (BoosterTypeEnum)item.Id
                };

                boosters.Add(boosterVo);
            }
		}

		return boosters;
	}

	private bool IsBoosterItem(MonetizationItemVO item)
	{
		// Matching is by substring, ignoring case, so a Type of "PreLevelBooster" passes both
		// tests and "Boosters" passes the first.
		bool boosterItem = item.Type.IndexOf("booster", StringComparison.OrdinalIgnoreCase) > -1;
        bool preLevelBoosterItem = item.Type.IndexOf("preLevel", StringComparison.OrdinalIgnoreCase) > -1;
        return boosterItem || preLevelBoosterItem;
    }

	private List<MonetizationBoosterBundleVO> GetBoosterBundles(List<MonetizationBundleVO> bundleList)
	{
		List<MonetizationBoosterBundleVO> boosterBundles = new List<MonetizationBoosterBundleVO>();
		
		foreach (MonetizationBundleVO bundle in bundleList)
		{
			if(IsBoosterBundle(bundle))
			{
				// Each booster bundle needs at least one item, and only Items[0] is read. CostPu
				// becomes Cost and CostNpu becomes DiscountedCost.
				MonetizationBoosterBundleVO boosterBundleVo = new MonetizationBoosterBundleVO(0,0,0,0,0)
				{ 
					Amount = bundle.Items[0].Amount,
					BoosterId = bundle.Items[0].Id,
					Id = bundle.Id,
					Cost = bundle.CostPu, 
					DiscountedCost = bundle.CostNpu
                };

                boosterBundles.Add(boosterBundleVo);
			}
		}

		return boosterBundles;
	}

	private bool IsBoosterBundle(MonetizationBundleVO bundle)
	{
		return bundle.Name.IndexOf("booster", StringComparison.OrdinalIgnoreCase) > -1;
	}

	private bool IsEndOfLevelSalesBundle(MonetizationBundleVO bundle)
	{
		// Any bundle whose name contains "end of level", ignoring case, matches.
		return bundle.Name.IndexOf("end of level", StringComparison.OrdinalIgnoreCase) > -1;
	}
}
