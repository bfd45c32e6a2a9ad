// The in-memory data of the LanteVan.Server stand-in, seeded from data/seed.json (dates there may be written
// "@J-3" or "@J+10": that many days from today), and what the analytics collectors received.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LanteVan.Server
{
    public sealed class Store
    {
        readonly string _seedPath;
        public Store(string seedPath) { _seedPath = seedPath; Reset(); }

        /// <summary>Held while a request (or a reset) works on the data.</summary>
        public SemaphoreSlim Gate { get; } = new(1);
        public SeedData Data { get; private set; }
        public List<object> Hits { get; } = new();
        public Dictionary<string, bool> Features { get; } = new();
        public Dictionary<string, string> ParameterOverrides { get; } = new();

        public void Reset()
        {
            var root = JsonNode.Parse(File.ReadAllText(_seedPath));
            ResolveDates(root);
            Data = root.Deserialize<SeedData>(ServerApp.Json);
            Data.Profils.ForEach(p => p.Facade = ProfilFacade.Build(p, Data.Referentiels));
            Hits.Clear();
            Features.Clear();
            ParameterOverrides.Clear();
        }

        /// <summary>Features set on for this run: LANTEVAN_FEATURES (comma-separated, "Name" or "Name=false"), then admin/features.</summary>
        public Dictionary<string, bool> FeatureOverrides()
        {
            var result = new Dictionary<string, bool>();
            foreach (var item in (Environment.GetEnvironmentVariable("LANTEVAN_FEATURES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var parts = item.Split('=');
                result[parts[0]] = parts.Length < 2 || !bool.TryParse(parts[1], out var on) || on;
            }
            foreach (var f in Features) result[f.Key] = f.Value;
            return result;
        }

        public IResult Record(string collector, string query, string body)
        {
            Hits.Add(new { collector, query = query == null ? null : Uri.UnescapeDataString(query.TrimStart('?')), body, date = DateTime.Now });
            return Results.Ok();
        }

        public long NextId() => ++Data.DernierId;

        static void ResolveDates(JsonNode node)
        {
            if (node is JsonObject o)
                foreach (var key in o.Select(p => p.Key).ToList())
                {
                    if (o[key] is JsonValue v && v.TryGetValue<string>(out var s) && TryDate(s, out var d)) o[key] = d;
                    else ResolveDates(o[key]);
                }
            else if (node is JsonArray a)
                for (int i = 0; i < a.Count; i++)
                {
                    if (a[i] is JsonValue v && v.TryGetValue<string>(out var s) && TryDate(s, out var d)) a[i] = d;
                    else ResolveDates(a[i]);
                }
        }

        static bool TryDate(string s, out DateTime date)
        {
            date = default;
            if (!s.StartsWith("@J") || !int.TryParse(s.Substring(2), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var days)) return false;
            date = DateTime.Today.AddDays(days).AddHours(10);
            return true;
        }

        /// <summary>True when every word of <paramref name="query"/> is in <paramref name="text"/>, without regard to case or accents.</summary>
        public static bool Matches(string text, string query)
        {
            var t = Norm(text);
            return Norm(query).Split(new[] { ' ', '/', ',' }, StringSplitOptions.RemoveEmptyEntries).All(t.Contains);
        }

        /// <summary>Lower case without accents, for comparisons of labels.</summary>
        public static string Norm(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var sb = new StringBuilder();
            foreach (var c in s.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(char.ToLowerInvariant(c));
            return sb.ToString();
        }
    }

    public sealed class SeedData
    {
        public long DernierId { get; set; }
        public Recruteur Recruteur { get; set; }
        public Referentiels Referentiels { get; set; }
        public List<ProfilSeed> Profils { get; set; } = new();
        public List<Dossier> Dossiers { get; set; } = new();
        public List<ElementDossier> ElementsDossier { get; set; } = new();
        public List<Offre> Offres { get; set; } = new();
        public List<Proposition> Propositions { get; set; } = new();
        public List<Suivi> Suivis { get; set; } = new();
        public List<Promotion> Promotions { get; set; } = new();
        public List<JsonObject> Abonnements { get; set; } = new();
        public List<Signalement> Signalements { get; set; } = new();
        public Dictionary<long, int> Lectures { get; set; } = new();

        public ProfilSeed Profil(long idRci) => Profils.FirstOrDefault(p => p.IdRci == idRci);
    }

    public sealed class Recruteur
    {
        public string Sub { get; set; }
        public int IdRecruteur { get; set; }
        public string Prenom { get; set; }
        public string Nom { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public JsonObject Etablissement { get; set; }
        public JsonObject EspacesEntreprise { get; set; }
        public int IdRce => Etablissement?["idRce"]?.GetValue<int>() ?? 0;
    }

    public sealed class Referentiels
    {
        public List<Metier> Metiers { get; set; } = new();
        public List<Lieu> Lieux { get; set; } = new();
        public JsonObject Nomenclatures { get; set; }
        public JsonArray NiveauxLangue { get; set; }
        public JsonArray Disponibilites { get; set; }
        public JsonArray DureesTravail { get; set; }
        public JsonObject ReferencesSdr { get; set; }

        public string Libelle(string liste, string code)
            => (Nomenclatures[liste] as JsonArray)?.FirstOrDefault(x => (string)x?["code"] == code)?["libelle"]?.GetValue<string>() ?? code;
        public JsonNode Item(string liste, string code)
            => (Nomenclatures[liste] as JsonArray)?.FirstOrDefault(x => (string)x?["code"] == code);
        public Lieu Lieu(string code, string type = null) => Lieux.FirstOrDefault(l => l.Code == code && (type == null || l.TypeLieu == type));
        /// <summary>The place type from either form the app uses (CO/DT/RE/PA/CT or COMMUNE/DEPARTEMENT/...).</summary>
        public static string TypeLieu(string type) => type switch
        {
            "CO" => "COMMUNE", "DT" => "DEPARTEMENT", "RE" => "REGION", "PA" => "PAYS", "CT" => "CONTINENT", _ => type,
        };
    }

    public sealed class Metier
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string Type { get; set; }
        public string CodeNiveau { get; set; }
        public string Rome { get; set; }
    }

    public sealed class Lieu
    {
        public string TypeLieu { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
        public string CodePostal { get; set; }
        public string CodeDepartement { get; set; }
        public string CodeRegion { get; set; }
    }

    /// <summary>A candidate profile as the seed writes it; <see cref="Facade"/> is its EX032 Profil.</summary>
    public sealed class ProfilSeed
    {
        public long IdRci { get; set; }
        public long IdCarte { get; set; }
        public string Civilite { get; set; }
        public string Prenom { get; set; }
        public string Nom { get; set; }
        public string Mail { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public bool Anonyme { get; set; }
        public string Titre { get; set; }
        public string Accroche { get; set; }
        public string Metier { get; set; }
        public string Commune { get; set; }
        public int RayonKm { get; set; }
        public List<string> Contrats { get; set; } = new();
        public int ExperienceAns { get; set; }
        public string Disponibilite { get; set; }
        public List<string> Competences { get; set; } = new();
        public List<string> Qualites { get; set; } = new();
        public Dictionary<string, string> Langues { get; set; } = new();
        public List<string> Permis { get; set; } = new();
        public List<Parcours> Formations { get; set; } = new();
        public List<Parcours> Experiences { get; set; } = new();
        public List<string> Interets { get; set; } = new();
        public List<Document> Documents { get; set; } = new();
        public DateTime MiseAJour { get; set; }
        public JsonObject Facade { get; set; }

        public string NiveauExperience => ExperienceAns == 0 ? "N" : ExperienceAns < 2 ? "D" : ExperienceAns <= 5 ? "E" : "C";
    }

    public sealed class Parcours
    {
        public string Intitule { get; set; }
        public string Lieu { get; set; }
        public string Description { get; set; }
        public string Domaine { get; set; }
        public string Niveau { get; set; }
        public DateTime Debut { get; set; }
        public DateTime? Fin { get; set; }
        public List<string> Competences { get; set; } = new();
    }

    public sealed class Document
    {
        public string IdGed { get; set; }
        public string Titre { get; set; }
        public string Type { get; set; }
        public string Format { get; set; } = "DOCUMENT";
        public string Url { get; set; }
    }

    public sealed class Dossier
    {
        public int IdDossier { get; set; }
        public int? IdDossierParent { get; set; }
        public string Libelle { get; set; }
        public string TypeDossier { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime DateModification { get; set; }
    }

    public sealed class ElementDossier
    {
        public long IdElement { get; set; }
        public int IdDossier { get; set; }
        public long IdRci { get; set; }
        public long IdCarte { get; set; }
        public DateTime DateAjout { get; set; }
    }

    public sealed class Offre
    {
        public string Id { get; set; }
        public string Intitule { get; set; }
        public string Etat { get; set; }
        public string Descriptif { get; set; }
        public string Metier { get; set; }
        public string Commune { get; set; }
        public string Contrat { get; set; }
        public int Heures { get; set; }
        public float SalaireMin { get; set; }
        public float SalaireMax { get; set; }
        public string Experience { get; set; }
        public List<string> Competences { get; set; } = new();
        public List<string> Permis { get; set; } = new();
        public Dictionary<string, string> Langues { get; set; } = new();
        public DateTime DateCreation { get; set; }
        public DateTime DateFinPublication { get; set; }
        public DateTime DateDebut { get; set; }
        public string MotifSuspension { get; set; }
        public string MotifAnnulation { get; set; }
    }

    public sealed class Proposition
    {
        public int Id { get; set; }
        public string IdOffre { get; set; }
        public string Type { get; set; }
        public string Canal { get; set; }
        public string Titre { get; set; }
        public string Message { get; set; }
        public DateTime DateCreation { get; set; }
        public JsonObject Coordonnees { get; set; }
    }

    /// <summary>One follow-up of a candidate: a proposal sent (an AMI) or a candidature to an offer.</summary>
    public sealed class Suivi
    {
        public long IdElement { get; set; }
        public int IdProposition { get; set; }
        public int IdAmi { get; set; }
        public int IdCandidature { get; set; }
        public string OrigineCandidature { get; set; }
        public string IdOffre { get; set; }
        public long IdRci { get; set; }
        public long IdCarte { get; set; }
        /// <summary>ENVOYEE, INTERESSE, NON_INTERESSE, A_TRAITEE, RETENU, REFUSE.</summary>
        public string Etat { get; set; }
        public string Motif { get; set; }
        public DateTime Date { get; set; }
        public DateTime? DateDebutContrat { get; set; }
    }

    public sealed class Promotion
    {
        public long IdPromotion { get; set; }
        public long IdRci { get; set; }
        public long IdCarte { get; set; }
        /// <summary>DECOUVRIR, CONSERVEE, NON_RETENUE, RETENUE.</summary>
        public string Etat { get; set; }
        public string Motif { get; set; }
        public DateTime Date { get; set; }
    }

    public sealed class Signalement
    {
        public string IdRci { get; set; }
        public string Motif { get; set; }
        public DateTime Date { get; set; }
    }
}
