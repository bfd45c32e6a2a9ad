/*
 * Carries a user's given and family names, email and phone number as plain strings.
 */
namespace Network.Authentication.OAuth2
{
    public class UserInfo
    {
        public string given_name { get; set; }
        public string family_name { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
    }
}
