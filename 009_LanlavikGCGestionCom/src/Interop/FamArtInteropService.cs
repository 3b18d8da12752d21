using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Client-side interop service that relays family (FamArt) operations to the native
    /// TFamArtInteropManager class as SOAP-serialized strings, keeps the server-side records, bulk
    /// articles and derived VCI families in step, and answers the native module's callbacks in
    /// CallFromNativeWorld.
    /// </summary>
    public class FamArtInteropService : InteropServiceBase, IFamArtInteropService
    {
        /// <summary>
		/// Nom de la class interop gérant les opérations.
		/// </summary>
		private const string ClassNameInterop = "TFamArtInteropManager";

        /// <summary>
		/// Nom de la commande interop permettant de supprimer une FamArt par son code.
		/// </summary>
		private const string CommandSupprimerFamArtParCode = "SupprimerFamArtParCode";

        /// <summary>
        /// Nom de la commande interop permettant de récupérer une FamArt par son code.
        /// </summary>
        private const string CommandChargerFamArtParCode = "ChargerFamArtParCode";

        /// <summary>
		/// Nom de la commande interop permettant de charger la liste des familles trié par code.
		/// </summary>
		private const string CommandChargerListeFamArtTrieCode = "ChargerListeFamArtTrieCode";

        /// <summary>
        /// Nom de la commande interop permettant de sauver un FamArt.
        /// </summary>
        private const string CommandSauverFamArt = "SauverFamArt";

        /// <summary>
        /// Nom de la commande interop permettant de controler un FamArt avant enregistrement.
        /// </summary>
        private const string CommandControlerFamArtAvantEnregistrer = "ControlerFamArtAvantEnregistrer";

        /// <summary>
        /// Nom de la commande interop permettant de controler un FamArt avant supprimer.
        /// </summary>
        private const string CommandControlerFamArtAvantSupprimer = "ControlerFamArtAvantSupprimer";

        /// <summary>
        /// Nom de la commande interop permettant de controler un FamArt avant ajout.
        /// </summary>
        private const string CommandControlerFamArtAvantAjout = "ControlerFamArtAvantAjout";

        /// <summary>
        /// Nom de la commande interop permettant d'ajouter un article vrac.
        /// </summary>
        private const string CommandAjouterArticleVrac = "AjouterArticleVrac";

        /// <summary>
        /// Nom de la commande interop permettant de modifier un article vrac.
        /// </summary>
        private const string CommandModifierArticleVrac = "ModifierArticleVrac";

        /// <summary>
        /// Command taking a SOAP-serialized GuidContainer rather than a raw string, unlike the
        /// code-based load command.
        /// </summary>
        private const string CommandChargerFamArtParGuid = "ChargerFamArtParGuid";

        /// <summary>
        /// Nom de la commande interop permettant de determine si la famille est concernée par la gestion AlcFort
        /// </summary>
        private const string CommandRenvoyerGestionAlcFort = "CommandRenvoyerGestionAlcFort";

        /// <summary>
        /// Nom de la commande interop permettant de determine si la famille est concernée par la gestion du millésime
        /// </summary>
        private const string CommandRenvoyerGestionMillesime = "CommandRenvoyerGestionMillesime";

        /// <summary>
        /// Nom de la commande interop permettant de charger le code de la famille divers
        /// </summary>
        private const string CommandRenvoyerCodeFamArtDivers = "CommandRenvoyerCodeFamArtDivers";

        /// <summary>
        /// Nom de la commande interop permettant de determine liste FamArt
        /// </summary>
        private const string CommandChargerFamArtListe = "ChargerFamArtListe";

        /// <summary>
        /// Nom de la commande interop permettant de determine liste FamArt VinAlc
        /// </summary>
        private const string CommandChargerFamVinAlcListe = "ChargerFamVinAlcListe";

        /// <summary>
        /// Callback command handled in CallFromNativeWorld; it is only answered when the native
        /// side passes a non-empty argument.
        /// </summary>
        private const string CommandeEstVinAlcConcerneParDelaiCommercialisation = "EstVinAlcConcerneParDelaiCommercialisation";

        /// <summary>
        /// Charge la famille specifie par le code famille pass en parametre
        /// </summary>
        /// <param name="codeFamille">code de la famille charger</param>
        /// <returns>Renvoi la famille si un code existe sinon renvoi null (si code null renvoi null)</returns>
        public FamArt ChargeFamArtParCode(string codeFamille, out BusinessResult businessResult)
        {
            // The result is always empty here; a missing family is reported by a null return, not
            // by a violation.
            businessResult = new BusinessResult();
            return InternalChargerFamArtParCode(codeFamille);
        }

        private FamArt InternalChargerFamArtParCode(string codeFamille)
        {
            FamArt result;
            string serializedObjet = ExecuteToNativeWorld(CommandChargerFamArtParCode, codeFamille);
            // The native reply is a SOAP string, so it is re-encoded as UTF-8 bytes for the
            // formatter.
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(serializedObjet)))
            {
                SoapFormater.Deserialize(stream, out result);
            }

            // The native side can answer with an object whose Id is empty when no family matches;
            // that case is turned into null so callers only have to test for null.
            if (result != null && !result.Id.IsNullOrEmpty())
            {
                return result;
            }

            return null;
        }

        public FamArt ChargerFamArtParId(Guid famArtId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return InternalChargerFamArtParId(famArtId);
        }


        private FamArt InternalChargerFamArtParId(Guid famArtId)
        {
            FamArt result;
            var container = new GuidContainer();
            container.GuidId = famArtId;
            // The Guid is wrapped in a GuidContainer and serialized, because the native command
            // expects a SOAP object, not a plain Guid string.
            string serializedObjet = ExecuteToNativeWorld(CommandChargerFamArtParGuid, SerializerObjet(container));
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(serializedObjet)))
            {
                SoapFormater.Deserialize(stream, out result);
            }

            // Same rule as the code-based load: an object with an empty Id means "not found" and
            // yields null.
            if (result != null && !result.Id.IsNullOrEmpty())
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Charge la famille specifie par le code backoffice pass en parametre
        /// </summary>
        /// <param name="codeFamille">code de la famille charger</param>
        /// <returns>Renvoi la famille si un code existe sinon renvoi null (si code null renvoi null)</returns>
        public FamArt ChargerFamVinAlcParCode(string codeFamille, out BusinessResult businessResult)
        {
            FamArt result = null;
            businessResult = new BusinessResult();
            result = InternalChargerFamArtParCode(codeFamille);

            if (result != null)
            {
                // The native load fills VinAlcId only; the full VinAlc with its complement is
                // fetched from the server service, and its business result replaces the one
                // created above.
                if (!result.VinAlcId.IsNullOrEmpty())
                {
                    result.VinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerEtenduVinAlcParId(result.VinAlcId, VinAlcChargementEnum.VinAlcPlusComplement, out businessResult);
                }
                else
                {
                    // With no linked VinAlc an empty VinAlc is attached, so callers can read
                    // famille.VinAlc without a null check.
                    businessResult = new BusinessResult();
                    if (result.VinAlc == null)
                    {
                        result.VinAlc = new VinAlc();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des codes familles de tous les produits de type ArtArt ou VinAlc
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<string> ChargeListeToutesFamilleParCode()
        {
            // An empty type string asks the native command for the codes of every family type at
            // once.
            return InternalChargerListeCodeFamilleSuivantType(string.Empty);
        }

        private System.Collections.Generic.List<string> InternalChargerListeCodeFamilleSuivantType(string typeFamille)
        {
            StringCollectionContainer result;
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            string serializedObjet = ExecuteToNativeWorld(CommandChargerListeFamArtTrieCode, typeFamille);
            using (var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(serializedObjet)))
            {
                SoapFormater.Deserialize(stream, out result);
            }

            if (result != null)
            {
                // A null container yields an empty list, never null.
                list.AddRange(result.Items);
            }

            return list;
        }

        /// <summary>
        /// Modifie un article famille  divers ou un VCI
        /// </summary>
        /// <param name="famille">famille a modifier</param>
        /// <param name="businessResult">retourne les erreurs metiers</param>
        /// <returns></returns>
        public bool ModifierFamArt(FamArt famille, out BusinessResult businessResult)
        {
            Requires.NotNull(famille, "famille");
            Guid faVracId;
            businessResult = new BusinessResult();
            // VinAlc is cleared before serialization so the native check and save only receive the
            // family itself.
            famille.VinAlc = null;
            if (this.ControlerAvantEnregistrement(famille, businessResult))
            {

                // An empty unit code is normalised to null before the server save.
                if (string.IsNullOrEmpty(famille.UniteStockId))
                {
                    famille.UniteStockId = null;
                }

                BusinessResult b;

                ServiceProviderHelper<IFamArtService>.Instance.Sauver(famille, out faVracId, out b);
                businessResult.Merge(b);
                // The native save only runs when the server save raised no error, so a server
                // rejection never reaches the native store.
                if (!businessResult.HasViolations(BusinessViolationLevel.Error))
                {
                    if (EnregistrerFamArt(famille, businessResult))
                    {
                        // The duplicate-label check only adds a warning, so the method still
                        // returns true.
                        ControlterLibelleExistant(famille, businessResult);
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }


        /// <summary>
        /// Modifier une famille Vin Alcool
        /// </summary>
        /// <param name="famille">FamArt de type Vin Alcool </param>
        /// <param name="businessResult">Résultats d'enregistrement</param>
        /// <param name="autreVinAlcExiste">Vrai si un autre type de vin alcool possède le même code de vin alcool sinon<code>faux</code></param>
        /// <param name="autreVinAlcLibelleExiste">Vrai si un autre type de vin alcool possède le même libéllé de vin alcool sinon<code>faux</code></param>
        /// <param name="codeVCIAvantModif">code VCI avant la modif, à vide si le VCI n'existe pas avant la modif</param>
        /// <returns></returns>
        public bool ModifierFamVinAlc(FamArt famille, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste, string codeVCIAvantModif)
        {
            Requires.NotNull(famille, "famille");
            businessResult = new BusinessResult();
            Article produit;
            bool resultatFinal = false;
            autreVinAlcExiste = false;
            autreVinAlcLibelleExiste = false;
            bool ok = true;

            // A wine/spirit family takes its code, label and volume stock unit from its VinAlc;
            // the incoming values are overwritten.
            famille.Code = famille.VinAlc.Code;
            famille.Libelle = famille.VinAlc.Libelle;
            famille.UniteStockId = Lanlavik.GC.GestionCom.Stock.StockCst.UniteStockCode.Volume;

            Guid faVracId;
            Guid produitVracId;
            Guid vinAlcId;
            // The VCI family is derived from the main family before VinAlc is detached; a null
            // result means there is no VCI to keep.
            FamArt vci = Lanlavik.GC.GestionCom.Produits.FamArtRules.CreerVCIDepuisFamillePrincpale(famille);
            VinAlc vinAlcDuFA = famille.VinAlc;
            // VinAlc is detached only for the native check and put back just after, because the
            // server call below needs it.
            famille.VinAlc = null;
            if (this.ControlerAvantEnregistrement(famille, businessResult))
            {
                if (string.IsNullOrEmpty(famille.UniteStockId))
                {
                    famille.UniteStockId = null;
                }

                famille.VinAlc = vinAlcDuFA;
                // The VCI is only checked as a new family when it did not exist before the change
                // (empty codeVCIAvantModif); an existing VCI is not checked again.
                if (vci != null && Common.StringHelperGc.IsNullOrEmptyWithTrim(codeVCIAvantModif))
                {
                    VinAlc vin = vci.VinAlc;
                    // The VCI's VinAlc is also detached during its check and restored right after.
                    vci.VinAlc = null;
                    ok = ControlerAvantAjout(vci, businessResult);
                    vci.VinAlc = vin;
                }

                if (ok)
                {
                    BusinessResult b;
                    ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);
                    // One server call updates the family and its VCI and returns the ids used
                    // later for the native bulk article and the VCI.
                    ServiceProviderHelper<Lanlavik.GC.GestionCom.Produits.ISaisieFamArtService>.Instance.ModifierFamVinAlc(famille, vci, out b, out autreVinAlcExiste, out autreVinAlcLibelleExiste, out faVracId, out vinAlcId, out produitVracId, contexteJournal);
                    businessResult.Merge(b);
                    resultatFinal = businessResult.IsSuccess;

                    if (businessResult.IsSuccess)
                    {
                        famille.VinAlc = null;
                        // The native save result is tested first; the bulk article update and the
                        // VCI step only run when it succeeded.
                        resultatFinal = this.EnregistrerFamArt(famille, businessResult);

                        produit = FamArtRules.CreerProduitVracAssocieFamArt(famille);

                        if (resultatFinal)
                        {
                            // false selects the modify command for an existing bulk article.
                            resultatFinal = EnregistrerArticleVrac(produit, false);
                        }

                        if (resultatFinal)
                        {
                            BusinessResult<bool> resultatVCI = this.ModifierFamVinAlcVCI(vci, faVracId, vinAlcId, produitVracId, codeVCIAvantModif);
                            businessResult.Merge(resultatVCI);
                            resultatFinal = resultatVCI.Value;
                        }
                    }
                }
            }

            // #22100, on remet à l'état initial la donnée,
            // sinon l'utilisation dans des environnements différents électronique ou non peut plus fonctionner (le parapheur électronique est à usages multiples)
            famille.VinAlc = vinAlcDuFA;

            return resultatFinal;
        }

        /// <summary>
        /// Brings the native VCI in line with the new state: adds it when it is new, updates it
        /// when it existed, deletes it by its old code when it is gone. With no VCI before or
        /// after, it returns true and does nothing.
        /// </summary>
        public BusinessResult<bool> ModifierFamVinAlcVCI(FamArt familleVCI, Guid idFamille, Guid idVinAlc, Guid idProduitVrac, string codeVCIAvantModif)
        {
            BusinessResult<bool> resultatFinal = new BusinessResult<bool>();
            resultatFinal.Value = true;

            if (!Common.StringHelperGc.IsNullOrEmptyWithTrim(codeVCIAvantModif) || familleVCI != null)
            {
                if (familleVCI != null)
                {
                    if (Common.StringHelperGc.IsNullOrEmptyWithTrim(codeVCIAvantModif))
                    {
                        resultatFinal = AjouterFamVinAlcVCI(familleVCI, idFamille, idVinAlc, idProduitVrac);
                    }
                    else
                    {
                        // For an existing VCI, the family id and VinAlc id from the server update
                        // are applied, then the family and, once its native save succeeded, its
                        // bulk article are saved in modify mode.
                        familleVCI.VinAlc = null;
                        familleVCI.Id = idFamille;
                        familleVCI.VinAlcId = idVinAlc;
                        resultatFinal.Value = this.EnregistrerFamArt(familleVCI, resultatFinal);

                        Article produit = FamArtRules.CreerProduitVracAssocieFamArt(familleVCI);

                        if (resultatFinal.Value)
                        {
                            resultatFinal.Value = this.EnregistrerArticleVrac(produit, false);
                        }
                    }
                }
                else
                {
                    // The VCI no longer exists after the change, so it is deleted on the native
                    // side by its former code; the reply is ignored.
                    this.ExecuteToNativeWorld(CommandSupprimerFamArtParCode, codeVCIAvantModif);
                    resultatFinal.Value = true;
                }
            }

            return resultatFinal;
        }

        /// <summary>
        /// Appel un contrôleur serveur pour controler un objet FamArt avant sauvegarde
        /// </summary>
        /// <param name="famille">la famille à controler</param>
        /// <param name="businessResult">résultat du contrôle avec le code d'erreur ou vide.</param>
        private bool ControlerAvantEnregistrement(FamArt famille, BusinessResult businessResult)
        {
            // Any non-empty reply from the native check is reported as "code already exists",
            // whatever its text.
            if (!string.IsNullOrEmpty(ExecuteToNativeWorld(CommandControlerFamArtAvantEnregistrer, SerializerObjet(famille))))
            {
                businessResult.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "GestionCom.Produits.SaisieFamArt.CodeExisteDeja", new string[] { famille.Code });
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appel un contrôleur serveur pour controler la fam art pour enregistrement
        /// </summary>
        /// <param name="famille">fam art CO à controler</param>
        /// <param name="businessResult">résultat du contrôle avec le code d'erreur ou vide.</param>
        /// <returns></returns>
        private bool ControlerAvantAjout(FamArt famille, BusinessResult businessResult)
        {
            var resultat = ExecuteToNativeWorld(CommandControlerFamArtAvantAjout, SerializerObjet(famille));

            // The reply is trimmed only for the emptiness test; the comparison and the message
            // below use the raw text.
            if (!string.IsNullOrEmpty(resultat.Trim()))
            {
                // The DoublonFamille marker becomes the localised duplicate-code error; any other
                // text is passed on as the error message.
                if (string.Equals(resultat, "DoublonFamille", StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "GestionCom.Produits.SaisieFamArt.CodeExisteDeja", new string[] { famille.Code });
                }
                else
                {
                    businessResult.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, resultat);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Enregistre l'entité FamArt
        /// </summary>
        /// <param name="famille"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public bool EnregistrerFamArt(FamArt famille, BusinessResult businessResult)
        {
            string serializedObjet = SerializerObjet(famille);
            string result = ExecuteToNativeWorld(CommandSauverFamArt, serializedObjet);

            // The native side answers "Erreur" on failure; any other reply, even empty, counts as
            // success. A null family always gives false.
            if (famille != null && !string.Equals(result, "Erreur", StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    // A non-empty reply is the family's native Id; it must be a valid Guid string,
                    // or the Guid constructor throws.
                    famille.Id = new Guid(result);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Serializer un objet en resultat string soap et return de la chaine
        /// </summary>
        /// <param name="obj">objet a serializer</param>
        /// <returns></returns>
        private static string SerializerObjet(object obj)
        {
            string result;
            using (var stream = new System.IO.MemoryStream())
            {
                SoapFormater.Serialize(obj, stream);
                // The stream is rewound after writing, otherwise the reader would start at the end
                // and return an empty string.
                stream.Position = 0;
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }
            }

            return result;
        }

        private void InternalSupprimeFamArt(FamArt famille, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Native deletion goes by code, not by Id; its reply is ignored.
            this.ExecuteToNativeWorld(CommandSupprimerFamArtParCode, famille.Code);
        }

        /// <summary>
        /// Enregistre un nouvel article Famille Cepage
        /// </summary>
        /// <param name="famille">fam art a ajouter</param>
        /// <param name="businessResult">résultat general de l'enregistrement</param>
        public bool AjouterFamArt(FamArt famille, out Guid idFamille, out BusinessResult businessResult)
        {
            Requires.NotNull(famille, "famille");
            // This path always stores an ordinary article family, whatever type the caller set.
            famille.TypeFamArt = ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE;
            businessResult = new BusinessResult();
            idFamille = Guid.Empty;
            famille.VinAlc = null;
            if (this.ControlerAvantAjout(famille, businessResult))
            {
                if (string.IsNullOrEmpty(famille.UniteStockId))
                {
                    famille.UniteStockId = null;
                }

                BusinessResult b;
                ServiceProviderHelper<IFamArtService>.Instance.Sauver(famille, out idFamille, out b);
                businessResult.Merge(b);
                if (!businessResult.HasViolations(BusinessViolationLevel.Error))
                {
                    // When the server returns no id, a new Guid is generated so the native record
                    // still gets a non-empty Id.
                    if (GuidHelper.IsNullOrEmpty(idFamille))
                    {
                        famille.Id = Guid.NewGuid();
                    }
                    else
                    {
                        famille.Id = idFamille;
                    }

                    if (EnregistrerFamArt(famille, businessResult))
                    {
                        ControlterLibelleExistant(famille, businessResult);
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Ajouter une famille Vin Alcool
        /// </summary>
        /// <param name="famille">FamArt de type Vin Alcool </param>
        /// <param name="businessResult">Résultats d'enregistrement</param>
        /// <param name="autreVinAlcExiste">Vrai si un autre type de vin alcool possède le même code de vin alcool sinon<code>faux</code></param>
        /// <param name="autreVinAlcLibelleExiste">Vrai si un autre type de vin alcool possède le même libéllé de vin alcool sinon<code>faux</code></param>
        /// <returns></returns>
        public bool AjouterFamilleVinAlc(FamArt famille, out BusinessResult businessResult, out bool autreVinAlcExiste, out bool autreVinAlcLibelleExiste)
        {
            Requires.NotNull(famille, "famille");
            Guid famVacId;
            Guid produitVracId;
            Guid famVinAlcId;
            Guid vinAlcId;
            Guid vinAlcProduitVracId;
            Guid produitId;
            Article produit;
            bool resultatFinal = false;
            autreVinAlcExiste = false;
            autreVinAlcLibelleExiste = false;

            // As in the modify path, code, label and stock unit come from VinAlc.
            famille.Code = famille.VinAlc.Code;
            famille.Libelle = famille.VinAlc.Libelle;
            famille.UniteStockId = Lanlavik.GC.GestionCom.Stock.StockCst.UniteStockCode.Volume;

            businessResult = new BusinessResult();
            FamArt vci = Lanlavik.GC.GestionCom.Produits.FamArtRules.CreerVCIDepuisFamillePrincpale(famille);

            bool ok = true;
            VinAlc vinAlcDuFA = famille.VinAlc;
            famille.VinAlc = null;
            if (this.ControlerAvantAjout(famille, businessResult))
            {
                famille.VinAlc = vinAlcDuFA;
                if (vci != null)
                {
                    VinAlc vin = vci.VinAlc;
                    vci.VinAlc = null;
                    ok = this.ControlerAvantAjout(vci, businessResult);
                    vci.VinAlc = vin;
                }

                if (ok)
                {
                    BusinessResult b;
                    ServiceProviderHelper<ISaisieFamArtService>.Instance.AjouterFamilleVinAlc(famille, vci, out famVacId, out famVinAlcId, out produitVracId, out vinAlcProduitVracId, out vinAlcId, out produitId, out b, out autreVinAlcExiste, out autreVinAlcLibelleExiste);
                    // The family takes the server's id right away, so the rollback below can
                    // target it.
                    famille.Id = famVacId;
                    businessResult.Merge(b);
                    if (!businessResult.HasViolations())
                    {
                        produit = FamArtRules.CreerProduitVracAssocieFamArt(famille);
                        // The bulk article needs the product id returned by the server before it
                        // is sent to the native side.
                        produit.ProduitId = produitVracId;

                        famille.VinAlcId = famVinAlcId;
                        // Both the foreign key and the VinAlc's own Id are set, because VinAlc is
                        // restored on the family at the end.
                        famille.VinAlc.Id = famVinAlcId;
                        famille.TypeFamArt = Lanlavik.GC.GestionCom.Produits.ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
                        famille.VinAlc = null;
                        resultatFinal = this.EnregistrerFamArt(famille, businessResult);

                        if (resultatFinal)
                        {
                            // true selects the add command for a new bulk article.
                            resultatFinal = EnregistrerArticleVrac(produit, true);
                        }

                        if (resultatFinal && vci != null)
                        {
                            // The VCI takes the second set of ids returned by the server (its own
                            // family, VinAlc and product).
                            BusinessResult<bool> resultatVCI = AjouterFamVinAlcVCI(vci, vinAlcProduitVracId, vinAlcId, produitId);
                            businessResult.Merge(resultatVCI);
                            resultatFinal = resultatVCI.Value;
                        }

                        // If any native step fails, the server-side family is deleted again; the
                        // outcome of that deletion is not merged.
                        if (!resultatFinal)
                        {
                            // on rollback
                            ServiceProviderHelper<ISaisieFamArtService>.Instance.SupprimerFamilleVinAlc(famille, out b);
                        }
                    }
                }
            }

            // VinAlc is restored on every path, success or not.
            famille.VinAlc = vinAlcDuFA;
            return resultatFinal;
        }

        /// <summary>
        /// Saves a new VCI family and its bulk article in the native store, with ids already
        /// created by the server. The bulk article is built before VinAlcId and the type are set,
        /// so it only uses the values set before it.
        /// </summary>
        private BusinessResult<bool> AjouterFamVinAlcVCI(FamArt familleVCI, Guid familleId, Guid vinAlcId, Guid produitId)
        {
            BusinessResult<bool> resultatFinal = new BusinessResult<bool>();

            // on lui donne le bon id pour l'inserrer
            familleVCI.Id = familleId;

            Article produit;
            bool resultatVCI = false;

            produit = FamArtRules.CreerProduitVracAssocieFamArt(familleVCI);
            produit.ProduitId = produitId;

            familleVCI.VinAlcId = vinAlcId;
            familleVCI.VinAlc.Id = vinAlcId;
            familleVCI.TypeFamArt = Lanlavik.GC.GestionCom.Produits.ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL;
            VinAlc vinAlc = familleVCI.VinAlc;
            // VinAlc is detached for the native save and put back afterwards, so the caller still
            // sees it.
            familleVCI.VinAlc = null;
            resultatVCI = this.EnregistrerFamArt(familleVCI, resultatFinal);
            familleVCI.VinAlc = vinAlc;

            if (resultatVCI)
            {
                resultatVCI = this.EnregistrerArticleVrac(produit, true);
            }

            resultatFinal.Value = resultatVCI;

            return resultatFinal;
        }

        private bool EnregistrerArticleVrac(Article articleVrac, bool enAjout)
        {
            string serializedObjet = SerializerObjet(articleVrac);
            string result = string.Empty;

            if (enAjout)
            {
                result = this.ExecuteToNativeWorld(CommandAjouterArticleVrac, serializedObjet);
            }
            else
            {
                result = this.ExecuteToNativeWorld(CommandModifierArticleVrac, serializedObjet);
            }

            // Only the "Erreur" marker, compared without case, means failure; an empty reply is a
            // success.
            if (!string.Equals(result, "Erreur", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Supprimer un FamArt
        /// </summary>
        /// <param name="famille">Fam art à supprimer</param>
        /// <param name="businessResult">résultats</param>
        public void SupprimerFamArt(FamArt famille, out BusinessResult businessResult)
        {
            Requires.NotNull(famille, "famille");
            famille.VinAlc = null;
            businessResult = new BusinessResult();
            this.ControleAvantSuppression(famille, businessResult);
            if (!businessResult.HasViolations(BusinessViolationLevel.Error))
            {
                BusinessResult b;
                ServiceProviderHelper<IFamArtService>.Instance.Supprimer(famille.Id, out b);

                businessResult.Merge(b);
                if (!businessResult.HasViolations(BusinessViolationLevel.Error))
                {
                    // The native deletion replaces businessResult with a new empty result, so
                    // violations collected earlier are not returned.
                    this.InternalSupprimeFamArt(famille, out businessResult);
                }
            }
        }

        /// <summary>
        /// Suppression d'une famille Vin Alcool
        /// </summary>
        /// <param name="famArt">famille a supprimer</param>
        /// <param name="businessResult">retourne les erreurs metiers</param>
        public void SupprimerFamilleVinAlc(FamArt famArt, out BusinessResult businessResult)
        {
            Requires.NotNull(famArt, "famArt");
            businessResult = new BusinessResult();
            BusinessResult currentResult;
            // The VCI code is read before VinAlc is cleared, because it is only reachable through
            // VinAlc.
            string codeVci = famArt.VinAlc.CodeVCI;
            famArt.VinAlc = null;
            this.ControleAvantSuppression(famArt, businessResult);
            if (!businessResult.HasViolations())
            {
                ServiceProviderHelper<Lanlavik.GC.GestionCom.Produits.ISaisieFamArtService>.Instance.SupprimerFamilleVinAlc(famArt, out currentResult);
                businessResult.Merge(currentResult);
                if (!businessResult.HasViolations())
                {
                    this.InternalSupprimeFamArt(famArt, out currentResult);

                    // on supprime aussi dans COGC le VCI de la famille si il existe
                    if (!StringHelperGc.IsNullOrEmptyWithTrim(codeVci))
                    {
                        // The VCI is deleted by its code on the native side, after the main
                        // family, and the reply is ignored.
                        this.ExecuteToNativeWorld(CommandSupprimerFamArtParCode, codeVci);
                    }

                    businessResult.Merge(currentResult);
                }
            }
        }

        /// <summary>
        /// Appeler pour controler avant suppression si la famille est reliee a un contrat fournisseur
        /// </summary>
        /// <param name="famArt">Famille articles a supprimer</param>
        /// <param name="gestionErreurs">ref du gestionnaire d'erreurs pour gérer les violations</param>
        private void ControleAvantSuppression(FamArt famArt, BusinessResult gestionErreurs)
        {
            string serializedObjet = SerializerObjet(famArt);
            string resultat = ExecuteToNativeWorld(CommandControlerFamArtAvantSupprimer, serializedObjet);
            // Any non-empty native reply is an error message and blocks the deletion.
            if (!string.IsNullOrEmpty(resultat))
            {
                gestionErreurs.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, resultat);
            }
        }

        /// <summary>
        /// Answers questions sent by the native module. Replies are CODE_OUI or CODE_NON, or the
        /// first violation message when the server load fails. An unknown command leaves e.Result
        /// unchanged.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            BusinessResult businessResult;

            if (e.Command.Equals(CommandRenvoyerGestionAlcFort, StringComparison.OrdinalIgnoreCase))
            {
                // The argument must be a Guid string; anything else makes the Guid constructor
                // throw.
                VinAlc vinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerParId(new Guid(e.Arguments), out businessResult);
                if (businessResult.HasViolations())
                {
                    e.Result = businessResult.Violations[0].Message;
                    return;
                }

                if (vinAlc != null)
                {
                    // A VinAlc with no type is answered as not concerned, the same as when none is
                    // found.
                    if (vinAlc.TypeVinAlcId.HasValue)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                        {
                            e.Result = CommonCst.CODE_OUI;
                        }
                        else
                        {
                            e.Result = CommonCst.CODE_NON;
                        }

                        return;
                    }
                }

                e.Result = CommonCst.CODE_NON;
                return;
            }

            if (e.Command.Equals(CommandRenvoyerGestionMillesime, StringComparison.OrdinalIgnoreCase))
            {
                VinAlc vinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerParId(new Guid(e.Arguments), out businessResult);
                if (businessResult.HasViolations())
                {
                    e.Result = businessResult.Violations[0].Message;
                    return;
                }

                if (vinAlc != null && vinAlc.Millesime)
                {
                    e.Result = CommonCst.CODE_OUI;
                }
                else
                {
                    e.Result = CommonCst.CODE_NON;
                }

                return;
            }

            if (e.Command.Equals(CommandRenvoyerCodeFamArtDivers, StringComparison.OrdinalIgnoreCase))
            {
                // The code of the miscellaneous family comes from the application resources, not
                // from data.
                e.Result = ApplicationResources.Instance.GetString("GestionCom.Divers.MoulinetteV11.CodeFamArtDivers");
                return;
            }

            if (e.Command.Equals(CommandeEstVinAlcConcerneParDelaiCommercialisation, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(e.Arguments))
            {
                bool estConcerne;
                Guid vinAlcId = new Guid(e.Arguments);
                BusinessResult<bool> res = this.InstanceFor<VinAlcUIService>(UIAncServiceCacheBase<VinAlcUIService, Guid, VinAlc>.DefaultDescription).EstVinAlcContexteChampagneRCA(vinAlcId);
                estConcerne = res.Value;
                if (estConcerne)
                {
                    e.Result = CommonCst.CODE_OUI;
                }
                else
                {
                    e.Result = CommonCst.CODE_NON;
                }

                // The business result is passed back with the answer, so the native side also gets
                // any violations from the check.
                e.BusinessResult = res;
            }
        }

        public System.Collections.Generic.List<string> ChargeListeFamilleArticleParCode()
        {
            return InternalChargerListeCodeFamilleSuivantType(ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE);
        }

        public System.Collections.Generic.List<string> ChargeListeFamilleVinAlcParCode()
        {
            return InternalChargerListeCodeFamilleSuivantType(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL);
        }

        public List<FamArtListe> ChargerListeVinAlcListe(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            FamArtListeCollectionContainer result;
            String serializedObjet = ExecuteToNativeWorld(CommandChargerFamVinAlcListe, string.Empty);
            // The container is not tested for null; an unreadable reply makes the Items access
            // throw.
            InteropHelper.DeserialiseString(serializedObjet, out result);
            return result.Items.ToList();
        }

        public List<FamArtListe> ChargerListeFamArtAutreListe(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            FamArtListeCollectionContainer result;
            String serializedObjet = ExecuteToNativeWorld(CommandChargerFamArtListe, string.Empty);
            InteropHelper.DeserialiseString(serializedObjet, out result);
            return result.Items.ToList();
        }

        /// <summary>
        /// Signale un avertissement si une autre famille porte déjà le même libellé
        /// </summary>
        /// <param name="famille">famille enregistrée</param>
        /// <param name="businessResult">résultat auquel ajouter l'avertissement</param>
        private void ControlterLibelleExistant(FamArt famille, BusinessResult businessResult)
        {
            BusinessResult resultatListe;
            List<FamArtListe> familles = ChargerListeFamArtAutreListe(out resultatListe);
            // Only families in the "other" (non wine/spirit) list are compared; a match on label
            // (case-insensitive) with another Id adds a warning, not an error.
            if (resultatListe.IsSuccess && familles != null && familles.Count > 0
                && familles.Any(item => string.Equals(item.Libelle, famille.Libelle, StringComparison.OrdinalIgnoreCase) && !GuidHelper.IsEqual(famille.Id, item.Id)))
            {
                businessResult.EntitiesRef[famille].PropertiesRef["Libelle"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.FamPdt.LibelleDejaPresent);
            }
        }
    }
}
