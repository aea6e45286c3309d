// Values are the booster item ids (BoostersManager, BoostersData, PuzzlerGameConstants).
public enum BoosterTypeEnum
{
    None = -1,
    Hammer = 400000,
    Cross = 400001,
    ColorEater = 400002,
    Charge = 400003,
    ExtraMoves = 400004
}
