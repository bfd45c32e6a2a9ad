// Part of the LanteVan.Server stand-in: writes a seeded candidate as the EX032 Profil the app reads, and the
// small PDF documents the profiles carry.
using System.Text;
using System.Text.Json.Nodes;

namespace LanteVan.Server
{
    static class ProfilFacade
    {
        public static JsonObject Build(ProfilSeed p, Referentiels r)
        {
            int id = 1;
            JsonObject CodeLibelle(string code, string libelle) => new() { ["code"] = code, ["libelle"] = libelle };
            var metier = r.Metiers.FirstOrDefault(m => m.Code == p.Metier);
            var competences = new JsonArray();
            foreach (var code in p.Competences)
                competences.Add(new JsonObject
                {
                    ["id"] = id++, ["code"] = code, ["libelle"] = r.Metiers.FirstOrDefault(m => m.Code == code)?.Libelle ?? code,
                    ["typeElement"] = "COMPETENCE", ["typeCompetence"] = "STRUCTUREE", ["visible"] = true,
                });
            foreach (var qualite in p.Qualites)
                competences.Add(new JsonObject
                {
                    ["id"] = id++, ["code"] = "QP" + id, ["libelle"] = qualite,
                    ["typeElement"] = "COMPETENCE", ["typeCompetence"] = "QUALITEPRO", ["visible"] = true,
                });
            foreach (var langue in p.Langues)
                competences.Add(new JsonObject
                {
                    ["id"] = id++, ["code"] = langue.Key, ["libelle"] = r.Libelle("listeLangues", langue.Key),
                    ["typeElement"] = "LANGUE", ["typeCompetence"] = "INCONNU", ["visible"] = true,
                    ["niveau"] = CodeLibelle(langue.Value, r.Libelle("listeNiveauxLangue", langue.Value)),
                });
            foreach (var permis in p.Permis)
                competences.Add(new JsonObject
                {
                    ["id"] = id++, ["code"] = permis, ["libelle"] = r.Libelle("listePermis", permis),
                    ["typeElement"] = "PERMIS", ["typeCompetence"] = "INCONNU", ["visible"] = true,
                });

            var timeline = new JsonArray();
            foreach (var (parcours, type) in p.Experiences.Select(e => (e, "EXPERIENCE")).Concat(p.Formations.Select(f => (f, "FORMATION"))))
            {
                var item = new JsonObject
                {
                    ["id"] = id++, ["type"] = type, ["intitule"] = parcours.Intitule, ["complementIntitule"] = parcours.Lieu,
                    ["periode"] = parcours.Debut.Year + " - " + (parcours.Fin?.Year.ToString() ?? "aujourd'hui"),
                    ["description"] = parcours.Description,
                    ["competences"] = new JsonArray(parcours.Competences.Select(c => (JsonNode)new JsonObject
                    {
                        ["id"] = id++, ["code"] = c, ["libelle"] = r.Metiers.FirstOrDefault(m => m.Code == c)?.Libelle ?? c,
                        ["typeElement"] = "COMPETENCE", ["typeCompetence"] = "STRUCTUREE", ["visible"] = true,
                    }).ToArray()),
                    ["enPoste"] = type == "EXPERIENCE" && parcours.Fin == null,
                    ["dateDebut"] = parcours.Debut, ["dateFin"] = parcours.Fin ?? DateTime.Today,
                    ["visible"] = true, ["diplomeObtenu"] = type == "FORMATION",
                    ["piecesJointes"] = new JsonArray(),
                };
                if (parcours.Domaine != null) item["domaine"] = CodeLibelle(parcours.Domaine, r.Libelle("listeDomainesFormation", parcours.Domaine));
                if (parcours.Niveau != null) item["niveau"] = CodeLibelle(parcours.Niveau, r.Libelle("listeCriteresNiveauxFormation", parcours.Niveau));
                timeline.Add(item);
            }

            var portfolio = new JsonArray();
            int doc = 1;
            foreach (var d in p.Documents)
                portfolio.Add(new JsonObject
                {
                    ["idDocument"] = doc++, ["idGed"] = d.IdGed, ["prive"] = false, ["titre"] = d.Titre,
                    ["nomFichier"] = d.Format == "DOCUMENT" ? d.IdGed + ".pdf" : null,
                    ["type"] = CodeLibelle(d.Type, d.Type), ["format"] = d.Format, ["iconeParDefaut"] = false, ["url"] = d.Url,
                });

            var dispo = r.Disponibilites.FirstOrDefault(x => (string)x?["code"] == p.Disponibilite);
            var niveauMax = p.Formations.Select(f => f.Niveau).Where(n => n != null).OrderByDescending(n => n).FirstOrDefault();
            return new JsonObject
            {
                ["isCibleProfessionnelleIntrouvable"] = false, ["isCarteVisiteIntrouvable"] = false,
                ["isIdentiteIndividuIntrouvable"] = false, ["isConsentementIntrouvable"] = false,
                ["isPortefeuilleCompetencesIntrouvable"] = false,
                ["idRci"] = p.IdRci,
                ["identiteIndividu"] = new JsonObject
                {
                    ["etatCivil"] = new JsonObject
                    {
                        ["civilite"] = new JsonObject { ["code"] = p.Civilite, ["libelle"] = p.Civilite == "MME" ? "Madame" : "Monsieur", ["libelleLong"] = p.Civilite == "MME" ? "Madame" : "Monsieur" },
                        ["nom"] = p.Nom, ["prenom"] = p.Prenom,
                    },
                    ["contact"] = new JsonObject { ["adresseMail"] = p.Mail, ["telephone1"] = p.Telephone1, ["telephone2"] = p.Telephone2 },
                },
                ["consentement"] = new JsonObject
                {
                    ["adresse"] = !p.Anonyme, ["anonyme"] = p.Anonyme, ["cgu"] = true, ["etatCivil"] = !p.Anonyme,
                    ["mail"] = p.Mail != null, ["photo"] = false, ["portable"] = p.Telephone1 != null, ["promotion"] = true,
                    ["telephone"] = p.Telephone1 != null || p.Telephone2 != null,
                },
                ["portefeuilleCompetences"] = new JsonObject
                {
                    ["timeline"] = timeline, ["competences"] = competences,
                    ["interets"] = new JsonArray(p.Interets.Select(i => (JsonNode)new JsonObject { ["id"] = id++, ["intitule"] = i, ["visible"] = true }).ToArray()),
                    ["portfolio"] = portfolio,
                    ["nombreFormations"] = p.Formations.Count, ["nombreExperiences"] = p.Experiences.Count,
                    ["niveauQualification"] = niveauMax == null ? null : r.Libelle("listeCriteresNiveauxFormation", niveauMax),
                    ["dateModificationProfil"] = p.MiseAJour,
                },
                ["cibleProfessionnelle"] = new JsonObject
                {
                    ["emploisRecherches"] = new JsonArray(new JsonObject
                    {
                        ["id"] = id++, ["recherchePrincipale"] = true, ["dateMaj"] = p.MiseAJour,
                        ["appellation"] = CodeLibelle(p.Metier, metier?.Libelle),
                        ["rome"] = CodeLibelle(metier?.Rome, metier?.Libelle),
                        ["contrats"] = new JsonArray(p.Contrats.Select(c => (JsonNode)new JsonObject { ["id"] = id++, ["type"] = new JsonObject { ["code"] = c } }).ToArray()),
                        ["dureeExperience"] = new JsonObject { ["valeur"] = p.ExperienceAns, ["unite"] = new JsonObject { ["code"] = "AN" } },
                        ["mobilites"] = new JsonArray(new JsonObject
                        {
                            ["id"] = id++, ["rayon"] = p.RayonKm,
                            ["lieu"] = new JsonObject { ["code"] = p.Commune, ["type"] = new JsonObject { ["code"] = "CO" } },
                            ["unite"] = new JsonObject { ["code"] = "KM" },
                        }),
                        ["carteVisite"] = new JsonObject { ["id"] = p.IdCarte },
                    }),
                    ["metiersExclus"] = new JsonArray(),
                },
                ["etat"] = CodeLibelle("ACTIF", "Actif"),
                ["cartesVisite"] = new JsonArray(new JsonObject
                {
                    ["idCarteVisite"] = p.IdCarte, ["titre"] = p.Titre, ["accroche"] = p.Accroche,
                    ["disponibilite"] = dispo == null ? null : new JsonObject { ["code"] = (string)dispo["code"], ["libelle"] = (string)dispo["libelle"], ["libelleLong"] = (string)dispo["libelleLong"] }, ["dateCreation"] = p.MiseAJour.AddDays(-30),
                    ["etat"] = CodeLibelle("ACTIVE", "Active"),
                    ["atouts"] = new JsonArray(competences.Where(c => (string)c["typeElement"] == "COMPETENCE").Take(4).Select(c => c.DeepClone()).ToArray()),
                }),
            };
        }

        /// <summary>Text of a profile for keyword searches, without accents.</summary>
        public static string Texte(ProfilSeed p, Referentiels r)
            => Store.Norm(string.Join(" ", new[] { p.Titre, p.Accroche, r.Metiers.FirstOrDefault(m => m.Code == p.Metier)?.Libelle }
                .Concat(p.Competences.Select(c => r.Metiers.FirstOrDefault(m => m.Code == c)?.Libelle ?? c))
                .Concat(p.Qualites)
                .Concat(p.Experiences.Concat(p.Formations).SelectMany(x => new[] { x.Intitule, x.Description, x.Lieu }))));

        /// <summary>A one-page PDF (Helvetica, WinAnsi) with a title and some lines.</summary>
        public static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            static string Esc(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = new StringBuilder("BT /F1 18 Tf 56 780 Td (" + Esc(title) + ") Tj /F1 11 Tf 0 -28 Td");
            foreach (var line in lines) content.Append(" (" + Esc(line) + ") Tj 0 -16 Td");
            content.Append(" ET");
            var latin1 = Encoding.Latin1;
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
