using System;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Linq.Expressions;
using Lanlavik.Windows.ServiceProxy;
using Lanlavik.ServiceModel;
using Lanlavik.DataAccess;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.CFGIP.General.Common;
using Lanlavik.CFGIP.General.Rules.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Rules;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Rules.Tiers;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    using EntrepriseRules = Lanlavik.GC.Common.Tiers.EntrepriseRules;
    /// <summary>
    /// Classe des règles UI de la gestion des fichiers Chorus Pro.
    /// </summary>
    public static class ChorusProUIRules
    {
        /// <summary>
        /// Permet de contrôler la validité du siret.
        /// </summary>
        /// <param name="envoiChorusPro">envoiChorusPro pour avoir les chemins d'accès aux propriétés.</param>
        /// <param name="valeurSiret">La nouvelle valeur du siret.</param>
        /// <returns>Lanlavik.Data.BusinessResult. Erreurs : SiretObligatoire | SiretA14Caracteres | SiretNonValide</returns>
        public static BusinessResult EstSiretValide(EnvoiChorusProUI envoiChorusPro, string valeurSiret)
        {
            //Initialisation du résultat métier à succès
            BusinessResult result = new BusinessResult();

            //Si le siret n'est pas renseigné
            if (string.IsNullOrEmpty(valeurSiret))
            {
                // An empty or null SIRET stops here, so the length and checksum tests below never
                // see a null string.
                result.AddError(() => envoiChorusPro.Siret,
                    BusinessErrorKindsGestionCom.ChorusPro.SiretObligatoire,
                    BusinessErrorResGestionCom.ChorusPro.SiretObligatoire);
            }
            //Si le siret n'est pas de la bonne taille => Erreur 
            else if (valeurSiret.Length != CommonCst.TailleDonnees.SIRET_TAILLE)
            {
                // Length is checked before the checksum so a wrong-sized value gets its own error
                // instead of failing the validity rule.
                result.AddError(() => envoiChorusPro.Siret,
                    BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretA14Caracteres,
                    BusinessErrorResGestionCom.ClientFournisseur.SiretA14Caracteres);
            }
            //Si le siret n'est pas valide => Erreur
            else if (!EntrepriseRules.EstSiretValide(valeurSiret))
            {
                // Only reached with a non-empty value of exactly SIRET_TAILLE characters.
                result.AddError(() => envoiChorusPro.Siret,
                    BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretNonValide,
                    BusinessErrorResGestionCom.ClientFournisseur.SiretNonValide);
            }

            // At most one error is ever added, since the three checks are exclusive.
            return result;
        }

        /// <summary>
        /// Permet d'initialiser de l'envoi des factures Chorus Pro
        /// </summary>
        public static BusinessResult<EnvoiChorusProUI> InitialiserSaisieEnvoiChorusProUI(EnvoiChorusProParam parametres, IDocumentFacturXDataProvider documentFacturXDataProvider)
        {
            Requires.NotNull(parametres, "parametres");
            Requires.NotNull(documentFacturXDataProvider, "documentFacturXDataProvider");

            BusinessResult<EnvoiChorusProUI> result = new BusinessResult<EnvoiChorusProUI>();

            EnvoiChorusProUI envoiChorusPro = new EnvoiChorusProUI();

            envoiChorusPro.EstDocumentDefinitif = parametres.DocumentEstDefinitif;
            envoiChorusPro.TypeDocument = parametres.TypeDocument;
            envoiChorusPro.NumeroDocument = parametres.NumeroDocument;
            envoiChorusPro.TiersId = parametres.TiersId;
            envoiChorusPro.CodeEntrepriseFacturante = parametres.CodeEntrepriseFacturante;

            // The client is loaded from the TiersId just copied from the parameters, so that copy
            // must happen first.
            BusinessResult<ClientSaisie> clientBr = (new ChorusProRules(documentFacturXDataProvider)).DonnerClientSaisieParClientId(envoiChorusPro.TiersId);

            // Errors from loading the client are carried into the result even when no value is
            // returned.
            result.Merge(clientBr);

            ClientSaisie client = clientBr.Value;

            // Result.Value stays unset when the load fails or returns no client; callers must test
            // success before reading it.
            if (clientBr.IsSuccess && client != null)
            {
                envoiChorusPro.CodeClient = client.Code;

                // SIRET and buyer reference are only prefilled for a document that is not final.
                if (envoiChorusPro.EstDocumentDefinitif != true)
                {
                    if (client.Entreprise != null && client.Etablissement != null)
                    {
                        // Spaces are stripped so the value can pass the exact-length SIRET check
                        // later. Client.Etablissement is tested for null above.
                        envoiChorusPro.Siret = EntrepriseRules.DonnerSiret(client.Entreprise.Siren, client.Etablissement.Nic).Replace(" ", string.Empty);
                    }

                    if (client.ClientChorusPro != null)
                    {
                        envoiChorusPro.ReferenceAcheteur = client.ClientChorusPro.ReferenceAcheteur;
                    }
                }

                result.Value = envoiChorusPro;
            }

            return result;
        }

        /// <summary>
        /// Permet de contrôler les entités avant l'envoi Chorus Pro.
        /// </summary>
        /// <param name="envoiChorusProUI">Entité pour le controle.</param>
        public static BusinessResult ControlerEntiteEnvoiChorusPro(EnvoiChorusProUI envoiChorusProUI)
        {
            Requires.NotNull(envoiChorusProUI, "envoiChorusProUI");

            // The only control before sending is the SIRET check on the value currently entered.
            return EstSiretValide(envoiChorusProUI, envoiChorusProUI.Siret);
        }
    }
}
