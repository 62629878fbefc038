namespace SMS
{
    /// <summary>
    /// An SMS gateway account. VALLEVEX.SMS loads this assembly by name and creates the provider
    /// class that the setting SMSPVD names (this one or a subclass), then gives it the login.
    /// </summary>
    public class Provider
    {
        public string USERNAME { get; set; }
        public string PASSWORD { get; set; }
        public string SenderMobile { get; set; }
    }
}
