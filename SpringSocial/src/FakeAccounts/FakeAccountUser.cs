/*
 * Builds a placeholder account whose Facebook and platform UIDs and tokens come from the given
 * name and nickname; for example, the name "test" gives FacebookUID "spring_test_FBUID" and
 * FacebookAccessToken "spring_test_TKN".
 */
namespace SpringSocial.FakeAccounts
{
    class FakeAccountUser
    {
        public string facebookDisplayName;
        public string FacebookUID;
        public string FacebookAccessToken;
        public string PlatformDisplayName;
        public string PlatformUID;
        public string PlatformAccessToken;

        public FakeAccountUser(string Name, string NickName)
        {
            facebookDisplayName = Name;
            FacebookUID = "spring_" + Name + "_FBUID";
            FacebookAccessToken = "spring_" + Name + "_TKN";
            PlatformDisplayName = NickName;
            PlatformUID = "spring_" + NickName + "_PL_UID";
            PlatformAccessToken = "spring_" + NickName + "_PL_TKN";
        }        
    }
}
