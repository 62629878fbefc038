namespace Entity
{
    /// <summary>
    /// The online store's OAuth 2 sign-in as cUserCookie holds it; the tree reads no member of it.
    /// </summary>
    public class SALLA_Oauth2Info
    {
    }
}
