using strange.extensions.mediation.impl;

public class BoardGateMediator : Mediator
{
}
