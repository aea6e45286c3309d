using strange.extensions.mediation.impl;

public class AnimalsView : View
{
}
