// ReSharper disable once CheckNamespace

public class SortingLayerConstants {

    public const int LayerMultiplier = 1000;
    public const int WindowMultiplier = 100;

}
