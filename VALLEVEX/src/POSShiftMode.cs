/// <summary>
/// Three point-of-sale shift modes numbered 0 to 2: day close, manual, automatic.
/// </summary>
public enum POSShiftMode
{
    DayClose = 0,
    ManualShift = 1,
    AutoShift = 2,
}
