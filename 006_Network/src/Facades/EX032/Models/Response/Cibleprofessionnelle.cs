/*
 * Professional target of a profile: the jobs searched and the jobs excluded.
 */
using Network.Facades.EX018;
using System.Collections.Generic;

namespace Network.Facades.EX032.Models.Response
{
    public class Cibleprofessionnelle
    {
        public List<EmploisRecherche> emploisRecherches { get; set; }

        public List<Metiersexclu> metiersExclus { get; set; }
    }
}
