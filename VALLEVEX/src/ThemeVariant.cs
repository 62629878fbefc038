/// <summary>
/// Two theme variants: Dark as 0 and Light as 1.
/// </summary>
public enum ThemeVariant
{
    Dark = 0,
    Light = 1,
}
