/*
 * On registration, picks the level-start floater's localized description and style from the
 * selected level's goal. Goals other than the four listed leave the view as it is.
 */
using Com.ElroRia.CasualUI;
using com.elroria.ggLog;
using strange.extensions.command.impl;
using strange.extensions.injector;
using strange.extensions.mediation.impl;
using UnityEngine;

class ObjectiveFloaterMediator : Mediator
{
	[Inject]
	public ObjectiveFloaterView View { get; set; }

	[Inject]
	public ILevelDataModel LevelDataModel { get; set; }

	public override void OnRegister()
	{
		switch (LevelDataModel.SelectedLevel.Goal)
		{
			case LevelGoalEnum.Collect:
				View.SetMessage(Localize.Text("floater_levelStart_descCollect"));
				// Style names must match a StyleName entry in the view's styles list.
				View.SetStyle("koala");
				break;
			case LevelGoalEnum.Smash:
				View.SetMessage(Localize.Text("floater_levelStart_descSmash"));
				View.SetStyle("armadillo");
				break;
			case LevelGoalEnum.Splash:
				View.SetMessage(Localize.Text("floater_levelStart_descSplash"));
				View.SetStyle("elephant");
				break;
			case LevelGoalEnum.Swirl:
				View.SetMessage(Localize.Text("floater_levelStart_descSwirl"));
				View.SetStyle("parrot");
				break;
		}
	}

	public override void OnRemove()
	{
	}
}
