namespace Entity
{
    /// <summary>
    /// The company's settings as cUserCookie holds them; the tree reads no member of it.
    /// </summary>
    public class CompanySetting
    {
    }
}
