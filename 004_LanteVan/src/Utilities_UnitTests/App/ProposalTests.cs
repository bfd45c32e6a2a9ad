/*
 * Signs in as the seeded certified recruiter, or stays signed out, and drives the App's contact
 * popup, the proposal and e-mail forms, the follow-ups in the Propositions tab, and the offer
 * management page. Helpers open the contact popup of a folder's first profile, go back to the home
 * page, open the Propositions tab, find the last exact numbered line, and answer an open alert
 * with its last button. Each test then checks the screen and the records in the local server's
 * store: proposals, follow-ups, and offer states and dates.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.Host;
using Xunit;
using static Utilities_UnitTests.App.Harness;

namespace Utilities_UnitTests.App
{
    /// <summary>
    /// Contacting candidates, sending proposals and e-mails, following the proposals and managing the offers,
    /// on the real App, on the host's phone against the local server, signed in as the seeded certified recruiter.
    /// </summary>
    public class ProposalTests
    {
        // The first profile of the folder "Développeurs Rennes" (a landline and an e-mail, no mobile), its contact popup open.
        static string ContactPopUp(Phone phone)
        {
            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "item"));
            // Number matches by prefix, so this taps the first numbered line that starts with
            // button, which opens the contact popup.
            phone.Do("tap " + Number(Wait(phone, "carousel 1/3"), "button"));
            return Wait(phone, "image button: cv_detail_contact_close");
        }

        static string Home(Phone phone)
        {
            // Goes back up to six times and stops as soon as the home page shows; Wait then fails
            // if it never shows.
            for (var i = 0; i < 6 && !phone.Screen().Contains("RECRUTEZ"); i++)
                phone.Do("back");
            return Wait(phone, "RECRUTEZ");
        }

        static string Propositions(Phone phone)
        {
            phone.Do("tap " + Before(Home(phone), "Propositions"));
            return Wait(phone, "Retrouvez ici le suivi de vos propositions.");
        }

        // The number of the line that is exactly "[N] text", the last one when several are.
        static string Line(string screen, string text) =>
            System.Text.RegularExpressions.Regex.Matches(screen, @"^\s*\[(\d+)\] " + System.Text.RegularExpressions.Regex.Escape(text) + "$",
                System.Text.RegularExpressions.RegexOptions.Multiline).Last().Groups[1].Value;

        // Answers the open alert, returns its text.
        static string Alert(Phone phone)
        {
            var screen = Wait(phone, "-- alert:");
            var alert = screen.Substring(screen.IndexOf("-- alert:", StringComparison.Ordinal));
            // The reply is the text in the last brackets from the alert onward. For a tail ending
            // in a line reading [OK], the cut gives OK] plus the newline, and the two trims leave
            // OK.
            phone.Do("answer " + alert.Substring(alert.LastIndexOf('[') + 1).TrimEnd().TrimEnd(']'));
            return alert;
        }

        [Fact]
        public async Task ProposalIsRefusedWithoutTitleThenSentAndListedUnderPropositions()
        {
            var server = await Start();
            using var phone = SignedIn();

            var screen = ContactPopUp(phone);
            Assert.Contains("Appeler le fixe", screen);
            // This profile has no mobile, so SMS is shown disabled next to the landline call.
            Assert.Contains("image: cv_detail_contact_details_sms_disabled", screen);
            // The action is the first numbered line after the label.
            phone.Do("tap " + After(screen, "Envoyer une proposition\n"));
            screen = Wait(phone, "entry: (Décrivez votre proposition)");
            phone.Do("tap " + Number(screen, "button: Envoyer la proposition"));
            // An empty title is refused with an alert, which Alert answers.
            Assert.Contains("Champ obligatoire", Alert(phone));

            phone.Do("type " + Number(phone.Screen(), "entry: (Décrivez votre proposition)") + " Poste de développeuse front");
            phone.Do("type " + Number(phone.Screen(), "editor: ()") + " Bonjour, votre profil nous intéresse.");
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer la proposition"));
            screen = Wait(phone, "Les candidats vont recevoir votre proposition.");
            var proposition = Assert.Single(server.Store.Data.Propositions, p => p.Titre == "Poste de développeuse front");
            // Sent without an offer, the proposal has no offer id but does carry the contact
            // details.
            Assert.Null(proposition.IdOffre);
            Assert.NotNull(proposition.Coordonnees);

            phone.Do("tap " + Number(screen, "button: Terminé"));
            Wait(phone, "carousel 1/3");
            Propositions(phone);
            // Tapping the numbered line just before the tab's header opens the list where the sent
            // message shows.
            phone.Do("tap " + Before(phone.Screen(), "Retrouvez ici le suivi de vos propositions."));
            Assert.Contains("Bonjour, votre profil nous intéresse.", Wait(phone, "Proposition envoyée"));
        }

        [Fact]
        public async Task ProposalWithAnOfferAlreadySentToTheCardIsReportedAndAnEmailIsSent()
        {
            var server = await Start();
            using var phone = SignedIn();

            // The same offer goes to the same profile twice. The first confirmation reports it
            // sent, and the second reports a failure.
            for (var fois = 0; fois < 2; fois++)
            {
                var screen = ContactPopUp(phone);
                phone.Do("tap " + After(screen, "Envoyer une proposition\n"));
                screen = Wait(phone, "Choisir une offre");
                // Choisir une offre appears more than once, so Line takes the last exact line.
                phone.Do("tap " + Line(screen, "Choisir une offre"));
                phone.Do("tap " + Before(Wait(phone, "Développeur / Développeuse web H/F"), "Développeur / Développeuse web H/F"));
                phone.Do("type " + Number(Wait(phone, "button: Envoyer l'offre"), "entry: (Décrivez votre proposition)") + " Offre développeur web");
                phone.Do("type " + Number(phone.Screen(), "editor: ()") + " Notre offre pourrait vous plaire.");
                phone.Do("tap " + Number(phone.Screen(), "button: Envoyer l'offre"));
                screen = Wait(phone, "Confirmation");
                Assert.Contains(fois == 0 ? "Proposition envoyée" : "Échec de l'envoi", screen);
                phone.Do("tap " + Number(screen, "button: Terminé"));
                Home(phone);
                phone.Do("tap " + Before(phone.Screen(), "Sélection"));
            }
            // The store holds two proposals with this offer and title, one for each send.
            Assert.Equal(2, server.Store.Data.Propositions.Count(p => p.IdOffre == "152KRBA" && p.Titre == "Offre développeur web"));

            var popup = ContactPopUp(phone);
            phone.Do("tap " + After(popup, "Envoyer un e-mail\n"));
            var mail = Wait(phone, "button: Envoyer l'e-mail");
            // The e-mail form has no title field.
            Assert.DoesNotContain("Décrivez votre proposition", mail);
            phone.Do("type " + Number(mail, "editor: ()") + " Pouvons-nous échanger ?");
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer l'e-mail"));
            Wait(phone, "Les candidats vont recevoir votre proposition.");
            // The e-mail is stored as a proposal on the MAIL channel, carrying the typed message.
            Assert.Single(server.Store.Data.Propositions, p => p.Canal == "MAIL" && p.Message == "Pouvons-nous échanger ?");
        }

        [Fact]
        public async Task FolderEmailIsOfferedOnlyWhenEverySelectedProfileHasAnAddress()
        {
            var server = await Start();
            using var phone = SignedIn();

            phone.Do("tap " + Before(Wait(phone, "Développeurs Rennes"), "Développeurs Rennes"));
            // Number takes the first unselected checkbox each time, so the first two profiles are
            // selected in turn, as the Contacter count shows.
            phone.Do("tap " + Number(Wait(phone, "3 profils"), "image button: dashboard_cv_selection_unselected"));
            phone.Do("tap " + Number(Wait(phone, "button: Contacter (1)"), "image button: dashboard_cv_selection_unselected"));
            phone.Do("tap " + Number(Wait(phone, "button: Contacter (2)"), "button: Contacter (2)"));
            // With both profiles selected, e-mail is disabled because one of them has no address.
            Assert.Contains("image: cv_detail_contact_details_mail_disabled", Wait(phone, "Envoyer une proposition"));
            phone.Do("tap " + Number(phone.Screen(), "image button: cv_detail_contact_close"));
            // Once the popup is gone, Line takes the last selected checkbox, the second profile,
            // which leaves only the first selected.
            phone.Do("tap " + Line(Wait(phone, "Envoyer une proposition", false), "image button: dashboard_cv_selection_selected"));
            phone.Do("tap " + Number(Wait(phone, "button: Contacter (1)"), "button: Contacter (1)"));
            // The mail icon without the disabled suffix sits just before the label, so e-mail is
            // offered again.
            phone.Do("tap " + After(Wait(phone, "details_mail\nEnvoyer un e-mail"), "Envoyer un e-mail\n"));
            phone.Do("type " + Number(Wait(phone, "button: Envoyer l'e-mail"), "editor: ()") + " Votre profil nous intéresse.");
            phone.Do("tap " + Number(phone.Screen(), "button: Envoyer l'e-mail"));
            Wait(phone, "Les candidats vont recevoir votre proposition.");
            var mail = Assert.Single(server.Store.Data.Propositions, p => p.Canal == "MAIL");
            var suivi = Assert.Single(server.Store.Data.Suivis, s => s.IdProposition == mail.Id);
            // One follow-up links the mail to a single profile, the folder's first, Développeuse
            // web.
            Assert.Equal("Développeuse web", server.Store.Data.Profil(suivi.IdRci).Titre);
        }

        [Fact]
        public async Task SignedOutContactPopUpSignsInAndReopensWithTheChannels()
        {
            await Start();
            using var phone = Phone();

            phone.Do("tap " + Number(SearchTests.Form(phone, "Comptable", null, null), "button: Rechercher"));
            phone.Do("tap " + Before(Wait(phone, "Comptable générale"), "Comptable générale"));
            phone.Do("tap " + Number(Wait(phone, "carousel 1/1"), "button"));
            // Signing in from the popup reopens it on the same profile, now with its channels.
            var screen = phone.Do("tap " + Number(Wait(phone, "Connectez-vous pour contacter ce candidat."), "button: Se connecter"));
            Assert.Contains("Comptable générale", screen);
            Assert.Contains("Appeler le fixe", screen);
            Assert.Contains("Envoyer un e-mail", screen);
            Assert.Contains("Envoyer une proposition", screen);
        }

        [Fact]
        public async Task UncertifiedRecruiterSeesTheInformationBoxInsteadOfTheChannels()
        {
            var server = await Start();
            // The recruiter's establishment is marked uncertified before the App starts, so
            // signing in brings up the Compte non certifié alert.
            server.Store.Data.Recruteur.Etablissement["codeCertificationSiret"] = "N";
            using var phone = Phone();
            var screen = phone.Screen();
            phone.Do("tap " + Before(screen, "Sélection"));
            phone.Do("tap " + Number(Wait(phone, "button: Se connecter"), "button: Se connecter"));
            Wait(phone, "-- alert: Compte non certifié");
            Alert(phone);

            screen = ContactPopUp(phone);
            Assert.Contains("Compte non certifié", screen);
            Assert.DoesNotContain("Appeler le fixe", screen);
            // The popup shows the information box and no call channel, but the proposal action
            // stays.
            Assert.Contains("Envoyer une proposition", screen);
        }

        [Fact]
        public async Task OfferIsSuspendedReactivatedProlongedAndClosedWithItsReasons()
        {
            var server = await Start();
            using var phone = SignedIn();
            var offre = server.Store.Data.Offres.Single(o => o.Id == "152KRBA");
            // The end date is kept to check the extension. The asserts below read this same store
            // entry after each action.
            var fin = offre.DateFinPublication;

            Propositions(phone);
            phone.Do("tap " + Before(phone.Screen(), "N°152KRBA"));
            var screen = Wait(phone, "Gérer l'offre");
            Assert.Contains("button: Réactiver (disabled)", screen);
            // The trailing newline tells the enabled button apart from its disabled form, which
            // carries a suffix.
            Assert.DoesNotContain("button: Réactiver\n", screen);

            phone.Do("tap " + Number(screen, "button: Suspendre"));
            screen = Wait(phone, "Pourquoi suspendez-vous l'offre ?");
            phone.Do("tap " + Number(screen, "button: Confirmer"));
            // Confirming without a reason is refused with an alert.
            Assert.Contains("Choisissez un motif de suspension.", Alert(phone));
            // The reason picker is the numbered line after the question.
            phone.Do("tap " + After(phone.Screen(), "Pourquoi suspendez-vous l'offre ?"));
            phone.Do("tap " + Before(Wait(phone, "Recrutement en pause"), "Recrutement en pause"));
            phone.Do("tap " + Number(phone.Screen(), "button: Confirmer"));
            screen = Wait(phone, "Suspendue");
            // Suspending shows Suspendue, stores SU and disables Prolonger.
            Assert.Equal("SU", offre.Etat);
            Assert.Contains("button: Prolonger (disabled)", screen);

            // Waits for the enabled Réactiver and taps its last exact line.
            phone.Do("tap " + Line(Wait(phone, "] button: Réactiver\n"), "button: Réactiver"));
            phone.Do("tap " + Number(Wait(phone, "Réactiver l'offre"), "button: Confirmer"));
            screen = Wait(phone, "] button: Suspendre");
            // Reactivating stores EC and brings back Suspendre.
            Assert.Equal("EC", offre.Etat);

            phone.Do("tap " + Number(screen, "button: Prolonger"));
            phone.Do("tap " + Number(Wait(phone, "Prolonger l'offre"), "button: Confirmer"));
            // Prolonging moves the end date seven days later; the page shows it as day/month/year
            // and the store keeps the same date.
            Wait(phone, "Expire le " + fin.AddDays(7).ToString("dd/MM/yyyy"));
            Assert.Equal(fin.AddDays(7), offre.DateFinPublication);

            phone.Do("tap " + Number(phone.Screen(), "button: Clôturer"));
            screen = Wait(phone, "Pourquoi clôturez-vous l'offre ?");
            phone.Do("tap " + Number(screen, "button: Confirmer"));
            Assert.Contains("Choisissez un motif de clôture.", Alert(phone));
            phone.Do("tap " + After(phone.Screen(), "Pourquoi clôturez-vous l'offre ?"));
            phone.Do("tap " + Before(Wait(phone, "Poste pourvu"), "Poste pourvu"));
            // Poste pourvu brings up a second picker, Précisez, which is taken by its last exact
            // line.
            phone.Do("tap " + Line(Wait(phone, "] Précisez"), "Précisez"));
            phone.Do("tap " + Before(Wait(phone, "Pourvu par un autre moyen"), "Pourvu par un autre moyen"));
            phone.Do("tap " + Number(phone.Screen(), "button: Confirmer"));
            screen = Wait(phone, "Annulée");
            // Closing stores AN, shows Annulée and disables Clôturer.
            Assert.Equal("AN", offre.Etat);
            Assert.Contains("button: Clôturer (disabled)", screen);

            phone.Do("tap " + After(screen, "Voir l'offre"));
            screen = Wait(phone, "Détail de l'offre");
            // The offer detail is checked once its contact address has loaded.
            Assert.Contains("Programmer en JavaScript", Wait(phone, "claire.dubreuil@kerbrat-numerique.example"));
        }

        [Fact]
        public async Task OfferStateDecidesItsStatusTextAndTheActionsOffered()
        {
            await Start();
            using var phone = SignedIn();

            Propositions(phone);
            var screen = Wait(phone, "Annulée");
            // The offer number's line must be followed directly by another numbered line.
            Assert.Contains("N°152KRBD\n[", screen);
            phone.Do("tap " + Before(screen, "N°152KRBD"));
            screen = Wait(phone, "En attente de validation");
            Assert.Contains("button: Clôturer\n", screen);
            // A pending offer offers only Clôturer. An enabled Prolonger or Réactiver, any
            // Suspendre, and a disabled Clôturer must all be absent.
            foreach (var action in new[] { "button: Prolonger\n", "button: Réactiver\n", "button: Suspendre", "button: Clôturer (disabled)" })
                Assert.DoesNotContain(action, screen);
        }

        [Fact]
        public async Task ProposalsWithoutOfferAreAcceptedWithADateAndRejectedWithAReason()
        {
            var server = await Start();
            using var phone = SignedIn();

            Propositions(phone);
            // As in the first test, the numbered line just before the tab's header opens the list
            // of candidates.
            phone.Do("tap " + Before(phone.Screen(), "Retrouvez ici le suivi de vos propositions."));
            phone.Do("tap " + Before(Wait(phone, "Sarah Benali"), "Sarah Benali"));
            phone.Do("tap " + Number(Wait(phone, "button: Retenir"), "button: Retenir"));
            var screen = Wait(phone, "Indiquez la date de début du contrat");
            phone.Do("type " + Number(screen, "date:") + " 15/01/2027");
            // Line takes the last Retenir button, the one in the dialog rather than the one on the
            // page.
            phone.Do("tap " + Line(phone.Screen(), "button: Retenir"));
            screen = Wait(phone, "Candidature retenue");
            // Once retained, the candidate can no longer be refused.
            Assert.DoesNotContain("button: Refuser", screen);
            var suivi = server.Store.Data.Suivis.Single(s => s.IdAmi == 8003);
            Assert.Equal("RETENU", suivi.Etat);
            // The stored contract start matches the typed date, compared by date only.
            Assert.Equal(new DateTime(2027, 1, 15), suivi.DateDebutContrat?.Date);

            phone.Do("back");
            phone.Do("tap " + Before(Wait(phone, "Serveuse"), "Serveuse"));
            phone.Do("tap " + Number(Wait(phone, "button: Refuser"), "button: Refuser"));
            screen = Wait(phone, "Indiquez le motif du refus");
            phone.Do("tap " + Number(screen, "Choisir un motif de refus"));
            phone.Do("tap " + Before(Wait(phone, "Besoin pourvu"), "Besoin pourvu"));
            // The dialog's Refuser is again the last exact line.
            phone.Do("tap " + Line(phone.Screen(), "button: Refuser"));
            Wait(phone, "Candidature non retenue");
            Assert.Equal("REFUSE", server.Store.Data.Suivis.Single(s => s.IdAmi == 8006).Etat);
        }
    }
}
