// Part of the LanteVan.Server stand-in: the facade paths the app calls (EX005 proposals, EX006 recruitment
// folders, EX007 recruiter, EX008 offers, EX018 nomenclatures, EX032 profiles), doing their work over the
// in-memory data. JSON names are those of the app's facade models.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;

namespace LanteVan.Server
{
    static class Facades
    {
        static IResult Json(JsonNode node) => Results.Json(node, ServerApp.Json);
        static IResult Json(object value) => Results.Json(value, ServerApp.Json);
        static string S(JsonNode n) => n is JsonValue v ? v.ToString() : null;
        static long L(JsonNode n) => long.TryParse(S(n), out var l) ? l : 0;
        static JsonArray Array(IEnumerable<JsonNode> items) => new(items.ToArray());
        static JsonArray Clone(JsonNode list) => list?.DeepClone() as JsonArray ?? new JsonArray();

        public static void Map(RouteGroupBuilder user, RouteGroupBuilder application, Store store)
        {
            MapEX005(user, store);
            MapEX006(user, store);
            MapEX007EX008(user, application, store);
            MapEX018(application, store);
            MapEX032(user, application, store);
        }

        // ---------- libellés ----------

        static readonly Dictionary<string, string> LibellesSuivi = new()
        {
            ["ENVOYEE"] = "Proposition envoyée", ["INTERESSE"] = "Candidat intéressé", ["NON_INTERESSE"] = "Candidat non intéressé",
            ["A_TRAITEE"] = "Candidature à traiter", ["RETENU"] = "Candidature acceptée", ["REFUSE"] = "Candidature refusée",
        };
        static readonly Dictionary<string, string> LibellesPromotion = new()
        {
            ["DECOUVRIR"] = "À découvrir", ["CONSERVEE"] = "Conservé", ["NON_RETENUE"] = "Non retenu", ["RETENUE"] = "Retenu",
        };
        static readonly Dictionary<string, string> LibellesOffre = new()
        {
            ["EC"] = "En cours", ["SU"] = "Suspendue", ["AC"] = "En attente de validation", ["AR"] = "En attente de revalidation",
            ["RE"] = "Refusée", ["AA"] = "En attente d'annulation", ["AN"] = "Annulée",
        };

        /// <summary>What an offer's state allows next.</summary>
        static (bool Prolongeable, bool Suspendable, bool Reactivable, bool Cloturable) Actions(string etat) => etat switch
        {
            "EC" => (true, true, false, true),
            "SU" => (false, false, true, true),
            "AC" or "AR" => (false, false, false, true),
            _ => (false, false, false, false),
        };

        static string Motif(Referentiels r, string code, params string[] listes)
            => listes.Select(l => r.Item(l, code)).FirstOrDefault(x => x != null) is JsonNode m ? S(m["libelleLong"]) ?? S(m["libelle"]) : code;

        // ---------- EX005 : propositions, candidatures, promotions ----------

        static void MapEX005(RouteGroupBuilder user, Store store)
        {
            const string v1 = "ami-recruteur/v1/", v3 = "ami-recruteur/v3/";

            user.MapGet(v1 + "propositions/modalites-contact", () =>
            {
                var r = store.Data.Recruteur;
                var etab = r.Etablissement;
                return Json(new
                {
                    enseigne = S(etab["libEnseigne"]),
                    prenomNom = r.Prenom + " " + r.Nom,
                    adresseVoie = S(etab["adresse"]?["numeroRue"]) + " " + S(etab["adresse"]?["avenueRue"]),
                    communeCodePostal = S(etab["adresse"]?["codePostal"]) + " " + S(etab["adresse"]?["libelleCommune"]),
                    telephone = r.Telephone, mail = r.Email,
                    informationsEmployeurInjoignable = false, informationsEtablissementInjoignable = false,
                });
            });
            user.MapPost(v3 + "propositions", ([FromBody] JsonNode body) => Envoyer(store, body, "V3"));
            user.MapPost("ami-recruteur/v4/propositions", ([FromBody] JsonNode body) => Envoyer(store, body, "550"));
            user.MapGet(v3 + "propositions/{id:int}", (int id) =>
            {
                var d = store.Data;
                var p = d.Propositions.FirstOrDefault(x => x.Id == id);
                if (p == null) return Results.NotFound();
                var amis = d.Suivis.Where(s => s.IdProposition == id).ToList();
                return Json(new JsonObject
                {
                    ["idRecruteur"] = d.Recruteur.IdRecruteur, ["idProposition"] = p.Id, ["dateCreation"] = p.DateCreation,
                    ["nbDestinataires"] = amis.Count, ["typeProposition"] = p.Type, ["titreProposition"] = p.Titre,
                    ["texteProposition"] = p.Message,
                    ["listAmi"] = Array(amis.Select(s => (JsonNode)new JsonObject
                    {
                        ["idAmi"] = s.IdAmi, ["idRCI"] = s.IdRci, ["etat"] = s.Etat, ["libelleEtat"] = LibellesSuivi[s.Etat],
                        ["statutAmiProposition"] = s.Etat, ["libelleStatutAmiProposition"] = LibellesSuivi[s.Etat],
                        ["dateCreation"] = s.Date, ["natureCompetProposees"] = p.IdOffre == null ? "CONTACT" : "OFFRE",
                        ["idCarteVisite"] = s.IdCarte.ToString(),
                    })),
                    ["coordonneesDeContact"] = p.Coordonnees?.DeepClone(),
                    ["informationsReferentielInjoignable"] = false, ["informationsCoordonneesInjoignable"] = false,
                });
            });
            user.MapGet(v3 + "actes-metier", (long idRci) =>
            {
                var d = store.Data;
                return Json(Array(d.Suivis.Where(s => s.IdRci == idRci && s.IdAmi != 0).Select(s =>
                {
                    var p = d.Propositions.FirstOrDefault(x => x.Id == s.IdProposition);
                    return (JsonNode)new JsonObject
                    {
                        ["idAmi"] = s.IdAmi, ["idRCI"] = s.IdRci, ["dateCreation"] = s.Date,
                        ["codeNatureElementPropose"] = s.IdOffre == null ? "CONTACT" : "OFFRE",
                        ["libelleNatureElementPropose"] = s.IdOffre == null ? "Prise de contact" : "Offre d'emploi",
                        ["idProposition"] = s.IdProposition, ["titreProposition"] = p?.Titre, ["messageAccompProposition"] = p?.Message,
                        ["codeTypeActeurCreationAMI"] = "REC", ["libelleTypeActeurCreationAMI"] = "Recruteur",
                        ["indicateurLecture"] = s.Etat == "ENVOYEE" ? "N" : "O", ["idCarteVisite"] = s.IdCarte.ToString(),
                        ["listeHistoSuiviAmi"] = new JsonArray(new JsonObject
                        {
                            ["numeroOrdreActe"] = 1, ["dateActe"] = s.Date, ["codeTypeActeur"] = "REC", ["libelleTypeActeur"] = "Recruteur",
                            ["etat"] = s.Etat, ["libelleEtat"] = LibellesSuivi[s.Etat],
                            ["statutAmiProposition"] = s.Etat, ["libelleStatutAmiProposition"] = LibellesSuivi[s.Etat],
                        }),
                        ["informationsReferentielInjoignable"] = false,
                    };
                })));
            });

            // Interested profile of a proposal without offer (by idAmi), and candidature to an offer (by idCandidature).
            user.MapPut(v1 + "candidatures/pce/{idAmi:int}/acceptation", (int idAmi, [FromBody] JsonNode body)
                => Decider(store.Data.Suivis.FirstOrDefault(s => s.IdAmi == idAmi), "RETENU", null, body?["dateDebutContrat"], "INTERESSE"));
            user.MapPut(v1 + "candidatures/pce/{idAmi:int}/refus", (int idAmi, [FromBody] JsonNode body)
                => Decider(store.Data.Suivis.FirstOrDefault(s => s.IdAmi == idAmi), "REFUSE", S(body?["codeRefus"]), null, "INTERESSE"));
            user.MapPut(v1 + "candidatures/{idCandidature:int}/acceptation", (int idCandidature, [FromBody] JsonNode body)
                => Decider(store.Data.Suivis.FirstOrDefault(s => s.IdCandidature == idCandidature), "RETENU", null, body?["dateDebut"], "A_TRAITEE", "INTERESSE"));
            user.MapPut(v1 + "candidatures/{idCandidature:int}/refus", (int idCandidature, [FromBody] JsonNode body)
                => Decider(store.Data.Suivis.FirstOrDefault(s => s.IdCandidature == idCandidature), "REFUSE", S(body?["codeMotifRefus"]), null, "A_TRAITEE", "INTERESSE"));

            // Promoted profiles: retain, reject with a reason, keep (extend).
            user.MapPut(v1 + "promotions-de-profils/{id:long}/recrutement", (long id) => Promouvoir(store, id, "RETENUE", null));
            user.MapPut(v1 + "promotions-de-profils/{id:long}/refus", (long id, [FromBody] JsonNode body) => Promouvoir(store, id, "NON_RETENUE", S(body?["motif"]) ?? ""));
            user.MapPut(v1 + "promotions-de-profils/{id:long}/prolongation", (long id) => Promouvoir(store, id, "CONSERVEE", null));
        }

        static IResult Envoyer(Store store, JsonNode body, string version)
        {
            var d = store.Data;
            var cartes = body?["listCartesVisite"] as JsonArray;
            var idOffre = S(body?["idOffre"]);
            if (string.IsNullOrWhiteSpace(idOffre)) idOffre = null;
            // An e-mail (canal MAIL) has no title; a proposal must have one.
            if (cartes == null || cartes.Count == 0 || (string.IsNullOrWhiteSpace(S(body["intitule"])) && S(body["canal"]) != "MAIL"))
                return Results.BadRequest(new { message = "intitule et listCartesVisite sont obligatoires" });
            if (idOffre != null && d.Offres.All(o => o.Id != idOffre)) return Results.NotFound(new { message = "offre inconnue" });

            var proposition = new Proposition
            {
                Id = (int)store.NextId(), IdOffre = idOffre, Canal = S(body["canal"]),
                Type = idOffre == null ? "SANS_OFFRE" : version == "550" ? "OFFRE_550" : "AVEC_OFFRE",
                Titre = S(body["intitule"]), Message = S(body["message"]), DateCreation = DateTime.Now,
                Coordonnees = body["coordonneesDeContact"]?.DeepClone() as JsonObject,
            };
            var dejaContactes = new List<string>();
            foreach (var carte in cartes)
            {
                long idRci = L(carte?["idRci"]), idCarte = L(carte?["idCarteVisite"]);
                if (d.Profil(idRci) == null) continue;
                if (idOffre != null && d.Suivis.Any(s => s.IdOffre == idOffre && s.IdRci == idRci && s.IdCarte == idCarte && s.IdProposition != 0))
                {
                    dejaContactes.Add(idCarte.ToString());
                    continue;
                }
                d.Suivis.Add(new Suivi
                {
                    IdElement = store.NextId(), IdProposition = proposition.Id, IdAmi = (int)store.NextId(), IdOffre = idOffre,
                    IdRci = idRci, IdCarte = idCarte, Etat = "ENVOYEE", Date = DateTime.Now,
                });
            }
            d.Propositions.Add(proposition);
            return Json(new { idProposition = proposition.Id, listeIdCarteVisiteContactes = dejaContactes });
        }

        static IResult Decider(Suivi suivi, string etat, string motif, JsonNode dateDebut, params string[] depuis)
        {
            if (suivi == null) return Results.NotFound();
            if (!depuis.Contains(suivi.Etat)) return Results.Conflict(new { message = "état " + suivi.Etat });
            if (etat == "REFUSE" && string.IsNullOrEmpty(motif)) return Results.BadRequest(new { message = "motif obligatoire" });
            suivi.Etat = etat;
            suivi.Motif = motif;
            if (DateTime.TryParse(S(dateDebut), out var date)) suivi.DateDebutContrat = date;
            return Results.Ok(true);
        }

        static IResult Promouvoir(Store store, long id, string etat, string motif)
        {
            var p = store.Data.Promotions.FirstOrDefault(x => x.IdPromotion == id);
            if (p == null) return Results.NotFound();
            if (p.Etat != "DECOUVRIR" && p.Etat != "CONSERVEE") return Results.Conflict(new { message = "état " + p.Etat });
            if (motif == "") return Results.BadRequest(new { message = "motif obligatoire" });
            p.Etat = etat;
            p.Motif = motif;
            return Results.Ok(true);
        }

        // ---------- EX006 : dossiers de recrutement ----------

        static JsonObject DossierJson(SeedData d, Dossier x) => new()
        {
            ["dateCreation"] = x.DateCreation, ["dateModification"] = x.DateModification, ["idDossier"] = x.IdDossier,
            ["idDossierParent"] = x.IdDossierParent, ["idRCE"] = d.Recruteur.IdRce, ["idRecruteur"] = d.Recruteur.IdRecruteur,
            ["libelle"] = x.Libelle, ["nbElement"] = d.ElementsDossier.Count(e => e.IdDossier == x.IdDossier), ["typeDossier"] = x.TypeDossier,
        };

        static JsonObject ElementDossierJson(SeedData d, ElementDossier e)
        {
            var profil = d.Profil(e.IdRci);
            bool contacte = d.Suivis.Any(s => s.IdRci == e.IdRci && s.IdProposition != 0);
            return new JsonObject
            {
                ["type"] = "PROFIL", ["typeElementRecrutement"] = "PROFIL",
                ["idElementRecrutement"] = e.IdElement, ["idDossier"] = e.IdDossier, ["idDossierRecrutement"] = e.IdDossier,
                ["idRCI"] = e.IdRci, ["idCarteDeVisite"] = e.IdCarte.ToString(), ["dateAjoutAuDossierRecrutement"] = e.DateAjout,
                ["etatElementRecrutement"] = contacte ? "DEJA_CONTACTE" : "A_CONTACTER",
                ["libelleEtatElementRecrutement"] = contacte ? "Déjà contacté" : "À contacter",
                ["nomCandidat"] = profil?.Anonyme == false ? profil.Nom : null, ["prenomCandidat"] = profil?.Anonyme == false ? profil.Prenom : null,
                ["listeDossierContenantLeProfil"] = Array(d.ElementsDossier.Where(x => x.IdRci == e.IdRci)
                    .Select(x => d.Dossiers.First(f => f.IdDossier == x.IdDossier))
                    .Select(f => (JsonNode)new JsonObject { ["idDossier"] = f.IdDossier, ["nomDossier"] = f.Libelle, ["idDossierParent"] = f.IdDossierParent ?? 0 })),
            };
        }

        static JsonObject SuiviJson(SeedData d, Suivi s)
        {
            var p = d.Propositions.FirstOrDefault(x => x.Id == s.IdProposition);
            var offre = d.Offres.FirstOrDefault(o => o.Id == s.IdOffre);
            var profil = d.Profil(s.IdRci);
            bool candidature = s.IdCandidature != 0;
            var libelle = LibellesSuivi[s.Etat];
            return new JsonObject
            {
                ["type"] = candidature ? "CANDIDATURE" : "PROPOSITION", ["typeElementRecrutement"] = candidature ? "CANDIDATURE" : "PROPOSITION",
                ["idElementRecrutement"] = s.IdElement, ["idProposition"] = s.IdProposition,
                ["statutAmiProposition"] = s.Etat, ["libelleStatutAmiProposition"] = libelle,
                ["titreProposition"] = p?.Titre, ["messageAccompagnementProposition"] = p?.Message,
                ["dateCreationProposition"] = p?.DateCreation ?? s.Date,
                ["idRCI"] = s.IdRci, ["idCarteDeVisite"] = s.IdCarte.ToString(),
                ["etatElementRecrutement"] = s.Etat, ["libelleEtatElementRecrutement"] = libelle,
                ["idOffre"] = s.IdOffre, ["libelleOffre"] = offre?.Intitule,
                ["nomCandidat"] = profil?.Anonyme == false ? profil.Nom : null, ["prenomCandidat"] = profil?.Anonyme == false ? profil.Prenom : null,
                ["idCandidature"] = s.IdCandidature, ["origineCandidature"] = s.OrigineCandidature,
                ["libelleStatutCandidature"] = s.Etat switch
                {
                    "A_TRAITEE" => "À traiter", "INTERESSE" => "Intéressé", "RETENU" => "Retenue",
                    "REFUSE" => s.IdOffre == null ? Motif(d.Referentiels, s.Motif, "listeMotifsRefusCandidatureSansOffre")
                        : Motif(d.Referentiels, s.Motif, "listeMotifsRefusCandidature"),
                    _ => null,
                },
                ["dateCreationCandidature"] = s.Date, ["idAmi"] = s.IdAmi,
            };
        }

        static JsonObject Contenu(IEnumerable<JsonObject> elements)
        {
            var list = elements.ToList();
            return new JsonObject { ["compteurGlobal"] = list.Count, ["compteurs"] = new JsonArray(), ["elementsRecrutement"] = Array(list) };
        }

        static void MapEX006(RouteGroupBuilder user, Store store)
        {
            const string sel = "dossier-recrutement/v1/profils-selectionnes/";
            Dossier Favori(SeedData d) => d.Dossiers.First(x => x.IdDossierParent == null);

            user.MapGet(sel + "dossiers", () => Json(Array(store.Data.Dossiers.Select(x => (JsonNode)DossierJson(store.Data, x)))));
            user.MapPost(sel + "dossiers", ([FromBody] JsonNode body) =>
            {
                var d = store.Data;
                var nom = S(body?["nom"])?.Trim();
                if (string.IsNullOrEmpty(nom)) return Results.BadRequest(new { message = "nom obligatoire" });
                if (d.Dossiers.Any(x => string.Equals(x.Libelle, nom, StringComparison.OrdinalIgnoreCase))) return Results.Conflict(new { message = "dossier existant" });
                var dossier = new Dossier
                {
                    IdDossier = (int)store.NextId(), IdDossierParent = Favori(d).IdDossier, Libelle = nom, TypeDossier = "SOUS_DOSSIER",
                    DateCreation = DateTime.Now, DateModification = DateTime.Now,
                };
                d.Dossiers.Add(dossier);
                return Json(DossierJson(d, dossier));
            });
            user.MapDelete(sel + "dossiers", (int id) =>
            {
                var d = store.Data;
                var dossier = d.Dossiers.FirstOrDefault(x => x.IdDossier == id);
                if (dossier == null) return Results.NotFound();
                if (dossier.IdDossierParent == null) return Results.BadRequest(new { message = "le dossier des favoris ne se supprime pas" });
                d.ElementsDossier.RemoveAll(e => e.IdDossier == id);
                d.Dossiers.Remove(dossier);
                return Results.Ok();
            });
            user.MapPut(sel + "dossiers/{id:int}/nom/{nom}", (int id, string nom) =>
            {
                var dossier = store.Data.Dossiers.FirstOrDefault(x => x.IdDossier == id);
                if (dossier == null) return Results.NotFound();
                if (dossier.IdDossierParent == null || string.IsNullOrWhiteSpace(nom)) return Results.BadRequest();
                dossier.Libelle = nom.Trim();
                dossier.DateModification = DateTime.Now;
                return Results.Ok();
            });
            user.MapGet(sel + "elements", () => Json(Array(store.Data.ElementsDossier.Select(e => (JsonNode)ElementDossierJson(store.Data, e)))));
            user.MapGet(sel + "dossiers/{id:int}/elements", (int id) =>
            {
                var d = store.Data;
                if (d.Dossiers.All(x => x.IdDossier != id)) return Results.NotFound();
                return Json(Contenu(d.ElementsDossier.Where(e => e.IdDossier == id).OrderByDescending(e => e.DateAjout).Select(e => ElementDossierJson(d, e))));
            });
            user.MapPost(sel + "dossiers/{id:int}/copier/elements", (int id, [FromBody] JsonNode body) =>
            {
                var d = store.Data;
                if (d.Dossiers.All(x => x.IdDossier != id)) return Results.NotFound();
                var cartes = body?["cartesDeVisite"] is JsonArray a ? a.ToList() : new List<JsonNode> { body?["cartesDeVisite"] };
                var result = new JsonArray();
                foreach (var carte in cartes)
                {
                    long idRci = L(carte?["idRCI"]), idCarte = L(carte?["idCarteDeVisite"]);
                    if (d.Profil(idRci) == null) return Results.NotFound(new { message = "profil inconnu" });
                    var element = d.ElementsDossier.FirstOrDefault(e => e.IdDossier == id && e.IdRci == idRci);
                    if (element == null)
                        d.ElementsDossier.Add(element = new ElementDossier { IdElement = store.NextId(), IdDossier = id, IdRci = idRci, IdCarte = idCarte, DateAjout = DateTime.Now });
                    result.Add(new JsonObject { ["idElementRecrutement"] = element.IdElement, ["idRCI"] = element.IdRci, ["idCarteDeVisite"] = element.IdCarte.ToString() });
                }
                return Json(result);
            });
            user.MapPut(sel + "dossiers/{id:int}/supprimer/elements", (int id, [FromBody] JsonNode body) =>
            {
                var ids = body?["listeIdTec"] is JsonArray a ? a.Select(L).ToList() : new List<long> { L(body?["listeIdTec"]) };
                int removed = store.Data.ElementsDossier.RemoveAll(e => e.IdDossier == id && (ids.Contains(e.IdElement) || ids.Contains(e.IdRci)));
                return removed > 0 ? Results.Ok(true) : Results.NotFound();
            });

            user.MapGet("dossier-recrutement/v3/propositions-contact-emploi/elements", () =>
                Json(Contenu(store.Data.Suivis.Where(s => s.IdOffre == null).OrderByDescending(s => s.Date).Select(s => SuiviJson(store.Data, s)))));
            user.MapGet("dossier-recrutement/v3/projets-recrutement/{idOffre}/elements", (string idOffre) =>
            {
                var d = store.Data;
                if (d.Offres.All(o => o.Id != idOffre)) return Results.NotFound();
                return Json(Contenu(d.Suivis.Where(s => s.IdOffre == idOffre).OrderByDescending(s => s.Date).Select(s => SuiviJson(d, s))));
            });
            user.MapGet("dossier-recrutement/v1/projets-recrutement", () =>
                Json(Array(store.Data.Offres.OrderByDescending(o => o.DateCreation).Select(o => (JsonNode)new JsonObject
                {
                    ["cleOffre"] = o.Id, ["libelleOffre"] = o.Intitule, ["etatOffre"] = o.Etat, ["dateCreation"] = o.DateCreation,
                    ["dateFinPublication"] = o.DateFinPublication, ["offreProlongeable"] = Actions(o.Etat).Prolongeable,
                }))));
            user.MapGet("dossier-recrutement/v3/promotions-profil/elements", () =>
            {
                var d = store.Data;
                return Json(Contenu(d.Promotions.OrderByDescending(p => p.Date).Select(p =>
                {
                    var profil = d.Profil(p.IdRci);
                    return new JsonObject
                    {
                        ["type"] = "PROMOTION", ["typeElementRecrutement"] = "PROMOTION_PROFIL",
                        ["idElementRecrutement"] = p.IdPromotion, ["idPromotionProfil"] = p.IdPromotion,
                        ["idRCI"] = p.IdRci, ["idCarteDeVisite"] = p.IdCarte.ToString(),
                        ["etatElementRecrutement"] = p.Etat, ["libelleEtatElementRecrutement"] = LibellesPromotion[p.Etat],
                        ["dateCreationPdp"] = p.Date,
                        ["nomCandidat"] = profil?.Anonyme == false ? profil.Nom : null, ["prenomCandidat"] = profil?.Anonyme == false ? profil.Prenom : null,
                    };
                })));
            });
        }

        // ---------- EX007 : recruteur ; EX008 : offres ----------

        static JsonObject DetailOffre(SeedData d, Offre o)
        {
            var r = d.Referentiels;
            var lieu = r.Lieu(o.Commune, "COMMUNE");
            var metier = r.Metiers.FirstOrDefault(m => m.Code == o.Metier);
            var contrat = (r.Nomenclatures["listeTypesContrat"] as JsonArray)?.FirstOrDefault(c => S(c?["codeHugo"]) == o.Contrat);
            var actions = Actions(o.Etat);
            var etab = d.Recruteur.Etablissement;
            var motifCode = o.Etat == "SU" ? o.MotifSuspension : o.MotifAnnulation;
            var motif = o.Etat == "SU" ? Motif(r, o.MotifSuspension, "listeMotifsSuspensionOffre")
                : o.MotifAnnulation == null ? null : Motif(r, o.MotifAnnulation, "listeMotifsAnnulationOffrePostePourvu", "listeMotifsAnnulationOffrePosteNonPourvu", "listeMotifsAnnulationOffre");
            return new JsonObject
            {
                ["type"] = "OFFRE", ["id"] = o.Id, ["intitule"] = o.Intitule, ["descriptif"] = o.Descriptif,
                ["entreprise"] = new JsonObject(),
                ["etablissement"] = new JsonObject
                {
                    ["idRce"] = d.Recruteur.IdRce, ["enseigne"] = S(etab["libEnseigne"]),
                    ["codeTrancheEffectif"] = "03", ["libelleTrancheEffectif"] = "6 à 9 salariés",
                    ["codeSecteurActivite"] = S(etab["codeAPE"]), ["libelleSecteurActivite"] = "Programmation informatique",
                    ["adresse"] = new JsonObject
                    {
                        ["codeCommune"] = S(etab["adresse"]?["codeCommune"]), ["nomCommune"] = S(etab["adresse"]?["libelleCommune"]),
                        ["codepostal"] = S(etab["adresse"]?["codePostal"]), ["numeroVoie"] = S(etab["adresse"]?["numeroRue"]),
                        ["nomVoie"] = S(etab["adresse"]?["avenueRue"]),
                    },
                },
                ["correspondant"] = new JsonObject
                {
                    ["id"] = d.Recruteur.IdRecruteur, ["civilite"] = "MME", ["nom"] = d.Recruteur.Nom, ["prenom"] = d.Recruteur.Prenom,
                    ["telephone"] = d.Recruteur.Telephone, ["adresseMail"] = d.Recruteur.Email,
                },
                ["profilDuPoste"] = new JsonObject
                {
                    ["disponibiliteImmediate"] = false,
                    ["experience"] = new JsonObject { ["code"] = o.Experience, ["libelle"] = r.Libelle("listeDureeExperience", o.Experience) },
                    ["formations"] = new JsonArray(),
                    ["permis"] = Array(o.Permis.Select(p => (JsonNode)new JsonObject { ["code"] = p, ["libelle"] = r.Libelle("listePermis", p), ["exige"] = true })),
                    ["langues"] = Array(o.Langues.Select(l => (JsonNode)new JsonObject
                    {
                        ["code"] = l.Key, ["libelle"] = r.Libelle("listeLangues", l.Key), ["langueExigee"] = false,
                        ["codeNiveau"] = l.Value, ["libelleNiveau"] = r.Libelle("listeNiveauxLangue", l.Value),
                    })),
                    ["codeRome"] = metier?.Rome, ["libelleEmploi"] = metier?.Libelle, ["appelationEmploi"] = metier?.Libelle,
                    ["competencesSavoirs"] = new JsonArray(),
                    ["competencesSavoirsFaire"] = Array(o.Competences.Select((c, i) => (JsonNode)new JsonObject
                    {
                        ["codeCompetence"] = c, ["competenceCle"] = i == 0, ["exigee"] = i == 0,
                        ["libelleCompetence"] = r.Metiers.FirstOrDefault(m => m.Code == c)?.Libelle ?? c, ["typeCompetence"] = "SAVOIR_FAIRE",
                    })),
                },
                ["lieuTravail"] = new JsonObject { ["codePostal"] = lieu?.CodePostal, ["type"] = lieu?.TypeLieu, ["code"] = lieu?.Code, ["libelle"] = lieu?.Libelle },
                ["contrat"] = new JsonObject
                {
                    ["codeTypeHugo"] = o.Contrat, ["libelleType"] = S(contrat?["libelleLong"]) ?? o.Contrat,
                    ["codeNature"] = "E1", ["libelleNature"] = "Contrat de travail", ["dateDebut"] = o.DateDebut, ["nombreHeures"] = o.Heures,
                    ["salaire"] = new JsonObject
                    {
                        ["minimum"] = o.SalaireMin, ["maximum"] = o.SalaireMax, ["codePeriode"] = "M", ["libellePeriode"] = "Mensuel",
                        ["codeType"] = "B", ["libelleType"] = "Brut",
                    },
                },
                ["etat"] = new JsonObject
                {
                    ["typeOffre"] = "E", ["origineOffre"] = "ENTREPRISE", ["codeEtatOffreHugo"] = o.Etat, ["libelleEtatOffreHugo"] = LibellesOffre.GetValueOrDefault(o.Etat, o.Etat),
                    ["codeMotifDemandeAnnulationOffreBean"] = motifCode, ["libelleMotifDemandeAnnulationOffreBean"] = motif,
                    ["modeDiffusion"] = "STANDARD", ["nombrePostesAPourvoirContrat"] = 1,
                    ["nombrePostesAPourvoirContratRestantReellement"] = o.Etat == "AN" ? 0 : 1,
                    ["nbVisualisation"] = d.Suivis.Count(s => s.IdOffre == o.Id) * 7 + 3, ["dateProchainSuivi"] = o.DateFinPublication,
                    ["offreActuellementDiffuseeSurSeldeTo"] = o.Etat == "EC" ? "O" : "N", ["offreEnDiffusionPartenaire"] = "N",
                    ["consentementMultidiffusion"] = true,
                    ["prolongeable"] = actions.Prolongeable, ["suspendable"] = actions.Suspendable,
                    ["reactivable"] = actions.Reactivable, ["cloturable"] = actions.Cloturable,
                    ["modifiable"] = o.Etat is "EC" or "SU", ["duplicable"] = true,
                },
                ["cycleDeVie"] = new JsonObject { ["dateCreation"] = o.DateCreation, ["dateModification"] = o.DateCreation },
                ["modalitesDeContactAffichable"] = new JsonObject
                {
                    ["enseigne"] = new JsonObject { ["valeur"] = S(etab["libEnseigne"]), ["format"] = "TEXT", ["nonVisible"] = false },
                    ["coordonneesRecruteur"] = new JsonArray(), ["messageContact"] = new JsonArray(),
                    ["donneesContact"] = new JsonArray(
                        new JsonObject { ["valeur"] = d.Recruteur.Prenom + " " + d.Recruteur.Nom, ["format"] = "TEXT", ["nonVisible"] = false },
                        new JsonObject { ["valeur"] = d.Recruteur.Email, ["format"] = "MAIL", ["nonVisible"] = false },
                        new JsonObject { ["valeur"] = d.Recruteur.Telephone, ["format"] = "TEL", ["nonVisible"] = false }),
                },
                ["modeContactCandidat"] = new JsonObject { ["modeContact"] = "MAIL", ["typeAffichage"] = "COMPLET", ["modeSelectionCandidat"] = "RECRUTEUR" },
                ["modeContactConseiller"] = new JsonObject { ["typeServiceRecrutement"] = "SANS", ["topDemandeRappel"] = false },
            };
        }

        static void MapEX007EX008(RouteGroupBuilder user, RouteGroupBuilder application, Store store)
        {
            user.MapGet("recruteur/v1/informations-entreprise/etablissement", () => Json(store.Data.Recruteur.Etablissement.DeepClone()));
            application.MapGet("recruteur/v1/espaces-entreprise", () => Json(store.Data.Recruteur.EspacesEntreprise.DeepClone()));

            const string offres = "offre-gestion/v1/offres";
            user.MapGet(offres, (bool? lite) => lite == true
                ? Json(store.Data.Offres.Where(o => o.Etat == "EC").Select(o => new { id = o.Id, intitule = o.Intitule }).ToList())
                : Json(Array(store.Data.Offres.Select(o => (JsonNode)DetailOffre(store.Data, o)))));
            user.MapGet(offres + "/{id}", (string id) =>
                store.Data.Offres.FirstOrDefault(o => o.Id == id) is Offre o ? Json(DetailOffre(store.Data, o)) : Results.NotFound());
            user.MapPut(offres + "/{id}/suspension", (string id, [FromBody] JsonNode body) => Agir(store, id, o => Actions(o.Etat).Suspendable, o =>
            {
                var motif = S(body?["codeMotifSuspension"]);
                if (string.IsNullOrEmpty(motif)) return false;
                o.Etat = "SU"; o.MotifSuspension = motif;
                return true;
            }));
            user.MapPut(offres + "/{id}/reactivation", (string id) => Agir(store, id, o => Actions(o.Etat).Reactivable, o =>
            {
                o.Etat = "EC"; o.MotifSuspension = null;
                return true;
            }));
            user.MapPut(offres + "/{id}/prolongation", (string id, [FromBody] JsonNode body) => Agir(store, id, o => Actions(o.Etat).Prolongeable, o =>
            {
                var duree = (int)L(body?["duree"]);
                o.DateFinPublication = o.DateFinPublication.AddDays(duree > 0 ? duree : 7);
                return true;
            }));
            user.MapPut(offres + "/{id}/annulation", (string id, [FromBody] JsonNode body) => Agir(store, id, o => Actions(o.Etat).Cloturable, o =>
            {
                var motif = S(body?["codeMotifAnnulation"]);
                if (string.IsNullOrEmpty(motif)) return false;
                o.Etat = "AN"; o.MotifAnnulation = motif;
                return true;
            }));
        }

        static IResult Agir(Store store, string id, Func<Offre, bool> permis, Func<Offre, bool> action)
        {
            var offre = store.Data.Offres.FirstOrDefault(o => o.Id == id);
            if (offre == null) return Results.NotFound();
            if (!permis(offre)) return Results.Conflict(new { message = "action impossible dans l'état " + offre.Etat });
            return action(offre) ? Results.Ok() : Results.BadRequest(new { message = "motif obligatoire" });
        }

        // ---------- EX018 : nomenclatures ----------

        static JsonArray ParLibelle(JsonNode list, string libelle)
            => string.IsNullOrWhiteSpace(libelle) ? Clone(list)
               : Array(Clone(list).Where(x => Store.Matches(S(x?["libelle"]), libelle)).Select(x => x.DeepClone()));

        static void MapEX018(RouteGroupBuilder application, Store store)
        {
            const string n = "nomenclature/v1/";
            Referentiels R() => store.Data.Referentiels;
            string[] ordre = { "COMMUNE", "DEPARTEMENT", "REGION", "PAYS", "CONTINENT" };

            application.MapGet(n + "lieux/multilieux", (HttpContext ctx, string libelle) =>
            {
                int max = int.TryParse(ctx.Request.Headers["nbMaxResult"], out var m) && m > 0 ? m : 20;
                var q = Store.Norm(libelle?.Trim());
                if (q.Length == 0) return Json(new JsonArray());
                return Json(R().Lieux
                    .Where(l => Store.Matches(l.Libelle, q) || (l.CodePostal ?? "").StartsWith(q) || l.Code == q)
                    .OrderBy(l => System.Array.IndexOf(ordre, l.TypeLieu)).ThenBy(l => !Store.Norm(l.Libelle).StartsWith(q)).ThenBy(l => l.Libelle)
                    .Take(max)
                    .Select(l => new { typeLieu = l.TypeLieu, code = l.Code, libelle = l.Libelle, codePostal = l.CodePostal, codeDepartement = l.CodeDepartement })
                    .ToList());
            });
            application.MapGet(n + "nomenclatures", () => Json(R().Nomenclatures.DeepClone()));
            application.MapGet(n + "dictionnaires/recherche", (bool? metier, bool? competence, bool? permis, bool? langue, string libelle) =>
            {
                var q = Store.Norm(libelle?.Trim());
                if (q.Length == 0) return Json(new JsonArray());
                var types = new List<string>();
                if (metier == true) types.Add("METIER");
                if (competence == true) types.Add("COMPETENCE");
                var trouves = R().Metiers.Where(m => types.Contains(m.Type) && Store.Matches(m.Libelle, q))
                    .Select(m => new JsonObject { ["code"] = m.Code, ["libelle"] = m.Libelle, ["type"] = m.Type, ["codeNiveau"] = m.CodeNiveau }).ToList();
                if (permis == true) trouves.AddRange(ParLibelle(R().Nomenclatures["listePermis"], libelle).Select(x => new JsonObject { ["code"] = S(x["code"]), ["libelle"] = S(x["libelle"]), ["type"] = "PERMIS" }));
                if (langue == true) trouves.AddRange(ParLibelle(R().Nomenclatures["listeLangues"], libelle).Select(x => new JsonObject { ["code"] = S(x["code"]), ["libelle"] = S(x["libelle"]), ["type"] = "LANGUE" }));
                return Json(Array(trouves));
            });
            application.MapGet(n + "formations/domaines", (string libelle) => Json(ParLibelle(R().Nomenclatures["listeDomainesFormation"], libelle)));
            application.MapGet(n + "disponibilites", (string libelle) => Json(Array(ParLibelle(R().Disponibilites, libelle)
                .Select(x => (JsonNode)new JsonObject { ["code"] = S(x["code"]), ["libelle"] = S(x["libelle"]), ["type"] = S(x["type"]) }))));
            application.MapGet(n + "dureestravail", (string libelle) => Json(ParLibelle(R().DureesTravail, libelle)));
            application.MapGet(n + "contrats", (string libelle) => Json(ParLibelle(R().Nomenclatures["listeTypesContrat"], libelle)));
            application.MapGet(n + "langues", (string libelle) => Json(ParLibelle(R().Nomenclatures["listeLangues"], libelle)));
            application.MapGet(n + "langues/niveaux-v2", (string libelle) => Json(ParLibelle(R().NiveauxLangue, libelle)));
            application.MapGet(n + "permis", (string libelle) => Json(ParLibelle(R().Nomenclatures["listePermis"], libelle)));
        }

        // ---------- EX032 : profils, abonnements ----------

        static void MapEX032(RouteGroupBuilder user, RouteGroupBuilder application, Store store)
        {
            const string v1 = "restitutionpfcem/v1/";

            application.MapPost("restitutionpfcem/v3/profils/recherche", ([FromBody] JsonNode body) =>
                Json(Criteres.FromQuery(body, store.Data.Referentiels).Resultat(store.Data, body?["parametresTechniques"])));
            application.MapPost("restitutionpfcem/v3/profils", ([FromBody] JsonArray body) =>
            {
                var result = new JsonArray();
                foreach (var id in body ?? new JsonArray())
                {
                    var p = store.Data.Profil(L(id?["idRci"]));
                    if (p == null) continue;
                    var profil = p.Facade.DeepClone().AsObject();
                    var carte = S(id["idCarteVisite"]);
                    if (!string.IsNullOrEmpty(carte) && carte != p.IdCarte.ToString())
                    {
                        profil["isCarteVisiteIntrouvable"] = true;
                        profil["cartesVisite"] = null;
                    }
                    result.Add(profil);
                }
                return Json(result);
            });
            user.MapPost(v1 + "signalement", ([FromBody] JsonNode body) =>
            {
                var idRci = S(body?["idRci"]);
                if (store.Data.Profil(L(body?["idRci"])) == null) return Results.NotFound();
                if (string.IsNullOrWhiteSpace(S(body?["motif"]))) return Results.BadRequest(new { message = "motif obligatoire" });
                store.Data.Signalements.Add(new Signalement { IdRci = idRci, Motif = S(body["motif"]), Date = DateTime.Now });
                return Results.Ok(true);
            });
            user.MapPut(v1 + "profils/{idRci:long}/lire", (long idRci) =>
            {
                if (store.Data.Profil(idRci) == null) return Results.NotFound();
                store.Data.Lectures[idRci] = store.Data.Lectures.GetValueOrDefault(idRci) + 1;
                return Results.Ok(true);
            });

            JsonObject Abonnement(JsonObject abo)
            {
                var clone = abo.DeepClone().AsObject();
                var c = Criteres.FromAbonnement(abo["criteresRechercheAbo"], store.Data.Referentiels);
                var trouves = store.Data.Profils.Where(p => c.Accepte(p, store.Data.Referentiels)).ToList();
                clone["resultatAbonnement"] = new JsonObject
                {
                    ["nbEmbauche"] = 0, ["nbCVsLus"] = trouves.Count(p => store.Data.Lectures.ContainsKey(p.IdRci)),
                    ["nbCVsLusProp"] = 0, ["nbCVsNonLus"] = trouves.Count(p => !store.Data.Lectures.ContainsKey(p.IdRci)),
                    ["listeProfils"] = new JsonArray(),
                };
                return clone;
            }
            JsonObject Trouver(int id) => store.Data.Abonnements.FirstOrDefault(a => L(a["idAboProfil"]) == id);

            user.MapGet(v1 + "abonnements", () => Json(Array(store.Data.Abonnements.Select(a => (JsonNode)Abonnement(a)))));
            user.MapGet(v1 + "abonnements/{id:int}", (int id) => Trouver(id) is JsonObject a ? Json(Abonnement(a)) : Results.NotFound());
            user.MapPost(v1 + "abonnements", ([FromBody] JsonObject body) =>
            {
                if (body == null || string.IsNullOrWhiteSpace(S(body["nom"]))) return Results.BadRequest(new { message = "nom obligatoire" });
                var d = store.Data;
                var abo = body.DeepClone().AsObject();
                abo["idAboProfil"] = (int)store.NextId();
                abo["identiteAbonnement"] = new JsonObject { ["idEmpl"] = d.Recruteur.IdRecruteur, ["idRCE"] = d.Recruteur.IdRce };
                var now = DateTime.Now;
                abo["infosAbonnement"] = new JsonObject
                {
                    ["dateCreation"] = now, ["dateConsultation"] = now, ["dateDerniereRecherche"] = now, ["dateFin"] = now.AddMonths(6),
                    ["dateProrogation"] = now, ["flagProrogation"] = false, ["flagMailActif"] = true,
                    ["flagPushActif"] = abo["infosAbonnement"]?["flagPushActif"]?.GetValue<bool>() ?? false, ["etat"] = true,
                    ["dateDerniereDesactivation"] = now, ["dateModification"] = now, ["dateSuppression"] = now.AddMonths(6), ["flagMailAEnvoyer"] = false,
                };
                if (abo["criteresRechercheAbo"] is not JsonObject) abo["criteresRechercheAbo"] = new JsonObject();
                d.Abonnements.Add(abo);
                return Json(Abonnement(abo));
            });
            user.MapDelete(v1 + "abonnements/{id:int}", (int id) =>
                Trouver(id) is JsonObject a && store.Data.Abonnements.Remove(a) ? Results.Ok(true) : Results.NotFound());
            user.MapPut(v1 + "abonnements/{id:int}/notification", (int id, bool activer) =>
            {
                if (Trouver(id) is not JsonObject a) return Results.NotFound();
                a["infosAbonnement"]["flagPushActif"] = activer;
                return Results.Ok(true);
            });
            user.MapPost(v1 + "abonnements/{id:int}/profils", (int id, [FromBody] JsonNode body) =>
            {
                if (Trouver(id) is not JsonObject a) return Results.NotFound();
                a["infosAbonnement"]["dateDerniereRecherche"] = DateTime.Now;
                return Json(Criteres.FromAbonnement(a["criteresRechercheAbo"], store.Data.Referentiels).Resultat(store.Data, body?["parametresTechniques"]));
            });
            application.MapGet(v1 + "referencesdr", () => Json(store.Data.Referentiels.ReferencesSdr.DeepClone()));
            user.MapGet("restitutionpfcem/v2/profils/{idRci:long}/documents/{idGed}", (long idRci, string idGed) =>
            {
                var p = store.Data.Profil(idRci);
                var doc = p?.Documents.FirstOrDefault(x => x.IdGed == idGed && x.Format == "DOCUMENT");
                if (doc == null) return Results.NotFound();
                var metier = store.Data.Referentiels.Metiers.FirstOrDefault(m => m.Code == p.Metier)?.Libelle;
                var lignes = new[] { p.Prenom + " " + p.Nom, p.Titre, metier, p.Mail, p.Telephone1, "" }
                    .Concat(p.Experiences.Select(e => e.Debut.Year + " - " + (e.Fin?.Year.ToString() ?? "aujourd'hui") + " : " + e.Intitule + ", " + e.Lieu))
                    .Concat(p.Formations.Select(f => f.Debut.Year + " : " + f.Intitule + ", " + f.Lieu))
                    .Where(l => l != null);
                return Results.File(ProfilFacade.Pdf(doc.Titre, lignes), "application/pdf", idGed + ".pdf");
            });
            application.MapGet(v1 + "mobilite", (string code, string typeLieu) =>
            {
                var r = store.Data.Referentiels;
                var lieu = r.Lieu(code, string.IsNullOrEmpty(typeLieu) ? null : Referentiels.TypeLieu(typeLieu));
                if (lieu == null) return Results.NotFound();
                var dept = lieu.TypeLieu == "COMMUNE" ? r.Lieu(lieu.CodeDepartement, "DEPARTEMENT") : lieu.TypeLieu == "DEPARTEMENT" ? lieu : null;
                var region = lieu.TypeLieu == "REGION" ? lieu : dept == null ? null : r.Lieu(dept.CodeRegion, "REGION");
                return Json(new
                {
                    libelleCommune = lieu.TypeLieu == "COMMUNE" ? lieu.Libelle : null,
                    libelleDepartement = dept?.Libelle,
                    libelleRegion = region?.Libelle,
                });
            });
        }
    }
}
