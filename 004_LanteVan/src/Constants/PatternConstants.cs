/*
 * Regular-expression strings for mail addresses, two-character tokens after a slash in links, a
 * jobboard link segment, and the text after a country label.
 */
namespace LanteVan.Constants
{
    public static class PatternConstants
    {
        public static string MAIL_PATTERN = @"[^<>@]+@[^@<>]+\.[^@<>\.]+";

        public static string SUBADDRESS_PATTERN = @"([^<>@]+@[^@<>]+\.[^@<>\.]+)";

        public static string TOKEN_IN_LINK_PROFIL_CDD = @"(?<=/)[^/][^/]";

        public static string TOKEN_IN_LINK_SINGLE_MODIFICATION = @"(?<=/)[^/][^/](?=/)";

        public static string TOKEN_IN_LINK_REPONDRE_OFFRE = @"(?<=/jobboard/)[0-9a-zA-Z\-]+(?=(/))";

        /// <summary>
        /// The greedy .* runs to the last slash, so the named group token captures the two
        /// characters after it.
        /// </summary>
        public static string LIYMO_PATTERN = @".*(?=(/))/(?<token>[^/][^/])";

        public static string ADDRESS_PATTERN_IN_LOCATION_COMPLEMENT = @"(?<=Pays : )[^)]*";
    }
}
