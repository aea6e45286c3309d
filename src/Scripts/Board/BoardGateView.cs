using strange.extensions.mediation.impl;

public class BoardGateView : View
{
}
