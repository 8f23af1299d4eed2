namespace ZendaVik.Utils.ProductActivator
{
    /// <summary>
    /// This enum represents user's decision when trail version exipres.
    /// </summary>
    public enum ActivationDetails 
    { 
        Activated, 
        ContinueTrial, 
        Canceled 
    }

    /// <summary>
    /// This enum represents User's license type.
    /// </summary>
    public enum LicenseType 
    { 
        Perpetual, 
        Full = Perpetual,
        Subscription, 
        UnKnown 
    }
}
