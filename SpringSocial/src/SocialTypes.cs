namespace SpringSocial
{
    /// <summary>
    /// The older social type, still taken by the friends lookup and SignOutOf.
    /// </summary>
    public enum SocialManager_SocialType_Deprecate
    {
        None,
        Facebook
    }

    public enum PartyType
    {
    }
}
