// Part of the LanteVan.Server stand-in: the EX032 profile search. It reads the criteria of a
// SearchQueryParameters (or of a saved search, an Abonnement) and filters the seeded profiles by them.
using System.Text.Json.Nodes;

namespace LanteVan.Server
{
    sealed class Criteres
    {
        public string TagMetier;
        public List<string> MotsCles = new(), Competences = new(), Permis = new(), Disponibilites = new(), Experiences = new(), Contrats = new();
        public string Commune, Departement, Region, Pays;
        public List<(string Domaine, string Niveau)> Formations = new();
        public List<(string Code, string Niveau)> Langues = new();
        public int MisAJourDepuis;

        static string S(JsonNode n) => n is JsonValue v ? v.ToString() : null;
        static IEnumerable<string> List(JsonNode n)
            => n is JsonArray a ? a.Select(S).Where(x => !string.IsNullOrWhiteSpace(x)) : S(n) is { Length: > 0 } s ? new[] { s } : Array.Empty<string>();

        /// <summary>From a SearchQueryParameters: criteres and filtres.</summary>
        public static Criteres FromQuery(JsonNode query, Referentiels r)
        {
            var c = new Criteres();
            var q = query?["criteres"];
            c.TagMetier = S(q?["tagMetier"]);
            c.MotsCles.AddRange(List(q?["tagsMotsCles"]));
            c.Competences.AddRange(List(q?["tagsCompetences"]));
            c.Commune = S(q?["commune"]); c.Departement = S(q?["departement"]); c.Region = S(q?["region"]); c.Pays = S(q?["paysContinent"]);
            c.Contrats.AddRange(List(q?["typeContrat"]));
            foreach (var f in q?["formations"] as JsonArray ?? new JsonArray()) c.Formations.Add((S(f?["formacode"]), S(f?["niveauFormation"])));
            foreach (var l in q?["langues"] as JsonArray ?? new JsonArray()) c.Langues.Add((S(l?["codeLangue"]), S(l?["niveauLangue"])));
            c.Permis.AddRange(List(q?["permis"]));
            c.Disponibilites.AddRange(List(q?["disponibilite"]));
            c.Experiences.AddRange(List(q?["niveauExperience"]));
            int.TryParse(S(q?["profilMisAJourDepuis"]), out c.MisAJourDepuis);
            c.Filtres(query?["filtres"] as JsonArray, r);
            return c;
        }

        /// <summary>From a saved search's criteresRechercheAbo, as the app's Recherche tab reads it.</summary>
        public static Criteres FromAbonnement(JsonNode abo, Referentiels r)
        {
            var c = new Criteres { TagMetier = S(abo?["tagMetier"]) };
            foreach (var m in abo?["listeMotscles"] as JsonArray ?? new JsonArray())
                (S(m?["typeMotCle"]) == "A" ? c.MotsCles : c.Competences).Add(S(m?["tagMotCle"]));
            foreach (var l in abo?["listeLieux"] as JsonArray ?? new JsonArray())
                switch (S(l?["type"]))
                {
                    case "CO": case "COMMUNE": c.Commune = S(l["code"]); break;
                    case "DT": case "DEPARTEMENT": c.Departement = S(l["code"]); break;
                    case "RE": case "REGION": c.Region = S(l["code"]); break;
                    default: c.Pays = S(l?["code"]); break;
                }
            c.Filtres(abo?["listeFiltres"] as JsonArray, r);
            foreach (var f in abo?["listeFormations"] as JsonArray ?? new JsonArray()) c.Formations.Add((S(f?["idDomaineFormation"]), S(f?["codeNiveau"])));
            foreach (var l in abo?["listeLangues"] as JsonArray ?? new JsonArray()) c.Langues.Add((S(l?["codeLangue"]), S(l?["codeNiveau"])));
            foreach (var p in abo?["listePermis"] as JsonArray ?? new JsonArray()) c.Permis.Add(S(p?["code"]));
            if (S(abo?["idTypeContrat"]) is { Length: > 0 } contrat) c.Contrats.Add(contrat);
            return c;
        }

        void Filtres(JsonArray filtres, Referentiels r)
        {
            string nom(string key) => S(r.ReferencesSdr?[key]);
            foreach (var f in filtres ?? new JsonArray())
            {
                var valeurs = List(f?["valeurs"]).ToList();
                var name = S(f?["nomFiltre"]);
                if (name == nom("nomFiltreDisponibilite")) Disponibilites.AddRange(valeurs);
                else if (name == nom("nomFiltreDureeExperience")) Experiences.AddRange(valeurs);
                else if (name == nom("nomFiltreProfilMisAJourDepuis") && valeurs.Count > 0) int.TryParse(valeurs[0], out MisAJourDepuis);
                else if (name == nom("nomFiltreTypeContrat1erBloc") || name == nom("nomFiltreTypeContrat2emeBloc")) Contrats.AddRange(valeurs);
            }
        }

        static bool AuMoins(string niveauProfil, string niveauDemande)
            => string.IsNullOrEmpty(niveauDemande) || niveauProfil == niveauDemande
               || (int.TryParse(niveauProfil, out var a) && int.TryParse(niveauDemande, out var b) && a >= b);

        public bool Accepte(ProfilSeed p, Referentiels r)
        {
            var metier = r.Metiers.FirstOrDefault(m => m.Code == p.Metier);
            if (!string.IsNullOrWhiteSpace(TagMetier))
            {
                if (!(TagMetier == p.Metier || TagMetier == metier?.Rome || Store.Matches(metier?.Libelle, TagMetier) || Store.Matches(p.Titre, TagMetier)))
                    return false;
            }
            var texte = ProfilFacade.Texte(p, r);
            if (MotsCles.Any(m => !Store.Matches(texte, m))) return false;
            var competences = p.Competences.Concat(p.Experiences.SelectMany(e => e.Competences)).ToList();
            if (Competences.Any(c => !competences.Any(code => code == c || Store.Matches(r.Metiers.FirstOrDefault(m => m.Code == code)?.Libelle, c))))
                return false;

            var lieu = r.Lieu(p.Commune, "COMMUNE");
            var region = lieu == null ? null : r.Lieu(lieu.CodeDepartement, "DEPARTEMENT")?.CodeRegion;
            if (!string.IsNullOrEmpty(Commune) && Commune != p.Commune) return false;
            if (!string.IsNullOrEmpty(Departement) && Departement != lieu?.CodeDepartement) return false;
            if (!string.IsNullOrEmpty(Region) && Region != region) return false;
            if (!string.IsNullOrEmpty(Pays) && r.Lieu(Pays, "PAYS") == null && r.Lieu(Pays, "CONTINENT") == null) return false;

            if (Contrats.Count > 0)
            {
                var hugo = Contrats.Select(c => (string)r.Item("listeTypesContrat", c)?["codeHugo"] ?? c);
                if (!hugo.Any(p.Contrats.Contains)) return false;
            }
            foreach (var (domaine, niveau) in Formations)
                if (!p.Formations.Any(f => (string.IsNullOrEmpty(domaine) || f.Domaine == domaine) && AuMoins(f.Niveau, niveau))) return false;
            foreach (var (code, niveau) in Langues)
                if (!p.Langues.TryGetValue(code ?? "", out var n) || !AuMoins(n, niveau)) return false;
            if (Permis.Any(x => !p.Permis.Contains(x))) return false;
            if (Disponibilites.Count > 0 && !Disponibilites.Contains(p.Disponibilite)) return false;
            if (Experiences.Count > 0 && !Experiences.Contains(p.NiveauExperience)) return false;
            if (MisAJourDepuis > 0 && (DateTime.Now - p.MiseAJour).TotalDays > MisAJourDepuis) return false;
            return true;
        }

        /// <summary>A SearchResult: the matching profiles, most recently updated first, paged by parametresTechniques.</summary>
        public JsonObject Resultat(SeedData data, JsonNode parametresTechniques)
        {
            int.TryParse(S(parametresTechniques?["positionDebut"]), out var debut);
            int.TryParse(S(parametresTechniques?["nombreMaximumResultats"]), out var max);
            if (max <= 0) max = 25;
            var trouves = data.Profils.Where(p => Accepte(p, data.Referentiels)).OrderByDescending(p => p.MiseAJour).ToList();
            var page = trouves.Skip(Math.Max(0, debut)).Take(max).ToList();
            return new JsonObject
            {
                ["nombreResultats"] = trouves.Count,
                ["resultats"] = new JsonArray(page.Select(p => (JsonNode)new JsonObject
                {
                    ["idIndividu"] = p.IdRci,
                    ["profil"] = p.Facade.DeepClone(),
                    ["score"] = 100 - Math.Min(40, (int)(DateTime.Now - p.MiseAJour).TotalDays / 5),
                    ["idCarteVisite"] = p.IdCarte,
                }).ToArray()),
                ["resultatsFiltres"] = new JsonArray(),
                ["parametresTechniques"] = new JsonObject
                {
                    ["debut"] = debut, ["fin"] = debut + page.Count, ["statut"] = 0,
                    ["message"] = trouves.Count == 0 ? "Aucun résultat" : "OK",
                },
            };
        }
    }
}
