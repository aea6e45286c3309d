/*
 * Stores parsed trigger dialogs by trigger type and, for a fired trigger, builds the candidate
 * list from which DialogTriggerCommand draws one dialog by Probability.
 */
using System.Collections.Generic;

public class DialogTriggerModel
{
	private Dictionary<string, List<DialogTriggerDialogVO>> dialogsByTrigger = new Dictionary<string, List<DialogTriggerDialogVO>>();

	public DialogTriggerModel()
	{
	}

	public void AddDialog(string type, DialogTriggerDialogVO dialogVo)
	{
		if (!dialogsByTrigger.ContainsKey(type))
		{
			dialogsByTrigger[type] = new List<DialogTriggerDialogVO>();
		}

		dialogsByTrigger[type].Add(dialogVo);
	}

	public List<DialogTriggerDialogVO> GetDialogs(string type, IDialogTriggerParamsVO triggerParams)
	{
		// Unknown types give null; matching-parameter dialogs are listed first, so they take the
		// lowest draw ranges.
		List<DialogTriggerDialogVO> dialogsVO = dialogsByTrigger.ContainsKey(type) ? dialogsByTrigger[type] : null;
		if (dialogsVO != null)
		{
			List<DialogTriggerDialogVO> result = new List<DialogTriggerDialogVO>();
			int total = 0;

			foreach (var dialogVo in dialogsVO)
			{
				if (dialogVo.TriggerParams != null && dialogVo.TriggerParams.Equals(triggerParams))
				{
					result.Add(dialogVo);
					total += dialogVo.Probability;
				}
			}

			foreach (var dialogVo in dialogsVO)
			{
				if (dialogVo.TriggerParams == null)
				{
					// Generic dialogs are checked against the matched total only, which does not
					// grow as they are added: with a 60 match, generics of 30 and 50 give 90
					// (kept) and 110 (dropped); with no match every generic is kept.
					if (result.Count == 0 || total + dialogVo.Probability <= 100)
					{
						result.Add(dialogVo);
					}
				}
			}
            
			return result;
		}

		return null;
	}
}
