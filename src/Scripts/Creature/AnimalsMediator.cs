using strange.extensions.mediation.impl;

public class AnimalsMediator : Mediator
{
}
