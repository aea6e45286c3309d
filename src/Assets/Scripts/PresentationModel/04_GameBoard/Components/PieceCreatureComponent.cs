/*
 * Swaps in a creature model and a movement indicator under this object, both loaded by name from
 * Resources, and hides the object's own SpriteRenderer. Each call first destroys the instances
 * made by the previous call, so one of each remains.
 */
using UnityEngine;

public class PieceCreatureComponent : MonoBehaviour
{
	private GameObject _creature;
	private CreatureMovementIndicatorView _movementIndicator;

	public void SetRegularSkin(string skinName)
	{
		enabled = true;

		if (_creature)
		{
			Destroy(_creature);
			_creature = null;
		}

		_creature = Instantiate(Resources.Load<GameObject>("Board/Creatures/" + skinName));
		_creature.transform.SetParent(transform, false);
		_creature.name = "creature";

		if (_movementIndicator)
		{
			Destroy(_movementIndicator.gameObject);
			_movementIndicator = null;
		}

		_movementIndicator = Instantiate(Resources.Load<CreatureMovementIndicatorView>("Board/CreatureMovementIndicator"));
		_movementIndicator.transform.SetParent(transform, false);

		GetComponent<SpriteRenderer>().enabled = false;
	}
}
