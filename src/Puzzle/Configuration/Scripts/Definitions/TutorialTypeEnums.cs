public enum TutorialSequenceType
{
	ShowMessage	=	0,
	WaitValidMoves	=	1,
	DialogClosed	=	2,
	UseBooster     =      3
}

public enum TutorialCondition
{
	AnimalCharged					=	0,
	AnimalDischarged				=	1,
	InvalidMove           			=	2,
	ValidMoveWithoutGoalProgress 	=	3,
	/// <summary>
	/// Conditions 4 and 5 narrow condition 3 by the animal's charge state.
	/// </summary>
	ValidMoveWithoutGoalProgressWhileAnimalCharged = 4,
	ValidMoveWithoutGoalProgressWhileAnimalUncharged = 5,
	IdleSeconds = 6,
	AnimalTapped = 7,
	InvalidMoveWithPiece 			=	8,
	PieceTapped 					=	9,
	StartedLastUnlockedLevel		=	10,
	StartedNotLastUnlockedLevel		=	11,
	AnimalWildcardComboAvailable	=	12
}

/// <summary>
/// None is 0, so an unset sequence state reads as None, not Started.
/// </summary>
public enum TutorialSequenceState
{
	None		=	0,
	Started		=	1,
	Finished	=	2
}

/// <summary>
/// Values are explicit; keep each number unchanged when adding actions.
/// </summary>
public enum TutorialAction
{
	ActionNull = 0,					//Do nothing, thus nothing got defined before
	ActionShowMessage = 1,			//display message defined in the file
	ActionReshowLastMessage = 2,	//re-display the last message
	ActionShowPopup	= 3,			//display popup defined in file
    ActionForceHint = 4,
    BoosterUnlockedDialog = 5,
	GiveFreeClientSideBooster = 6
}
