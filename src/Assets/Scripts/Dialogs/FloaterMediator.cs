/*
 * Mediator for the floater view that registers and removes no listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using Com.ElroRia.CasualUI;



class FloaterMediator : Mediator
{
    [Inject]
    public FloaterView View { get; set; }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
}
