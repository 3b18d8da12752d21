using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Config;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe outil technique propres à l'ensemble du module de Registre de Cave
    /// </summary>
    public static class RegistreCaveRules
    {
        // ------------------------------------------------------------------------
        // Champs
        // ------------------------------------------------------------------------
        #region Champs

        private static List<string> _listeCodesFonctionnalitesMasquables;

        #endregion

        /// <summary>
        /// Regles de validation trouvant les doublons de code correspondant en base de données 
        /// </summary>
        /// <param name="listeAControler">liste Echantillon maj ou ajouté</param>
        /// <param name="entiteAControler">Echantillon en cours</param>
        /// <param name="valeurAControler">CodeGc en cours</param>
        /// <param name="propriete">"CodeGCGuid"</param>
        /// <param name="businessResult">Résultat de la business Rule</param>
        public static void ControlerCorresDoublon(List<CodeCorresp> listeAControler, CodeCorresp entiteAControler, Guid valeurAControler,
                                                    string propriete, BusinessResult businessResult)
        {
            // An entry only counts as a duplicate when it carries the searched code and the
            // current entity's own code differs from it, so an entity keeping its own code is
            // never flagged. The list must not be null.
            CodeCorresp correspXEntite = listeAControler.Find(l => l.CodeGCGuid == valeurAControler && l.CodeGCGuid != entiteAControler.CodeGCGuid);

            if (correspXEntite != null)
            {
                // The violation is attached to the given property of the current entity, so the
                // screen highlights that field rather than showing a global error.
                businessResult.EntitiesRef[entiteAControler].PropertiesRef[propriete].Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.CodeGCExisteDeja, BusinessViolationLevel.Error, BusinessErrorResGestionCom.RegistreCave.CodeGCExisteDeja);
            }
        }

        /// <summary>
        /// Regles de validation trouvant les doublons de code correspondant en base de données 
        /// </summary>
        /// <param name="listeAControler">liste Echantillon maj ou ajouté</param>
        /// <param name="entiteAControler">Echantillon en cours</param>
        /// <param name="valeurAControler">CodeGc en cours</param>
        /// <param name="propriete">"CodeGCNum"</param>
        /// <param name="businessResult">Résultat de la business Rule</param>
        public static void ControlerCorresNumDoublon(List<CodeCorresp> listeAControler, CodeCorresp entiteAControler, decimal? valeurAControler,
                                                    string propriete, BusinessResult businessResult)
        {
            // Same rule as the Guid check, on the nullable numeric code: two null codes compare
            // equal, and a null searched value matches entries whose code is also null.
            CodeCorresp correspXEntite = listeAControler.Find(l => l.CodeGCNum == valeurAControler && l.CodeGCNum != entiteAControler.CodeGCNum);

            if (correspXEntite != null)
            {
                businessResult.EntitiesRef[entiteAControler].PropertiesRef[propriete].Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.CodeGCExisteDeja, BusinessViolationLevel.Error, BusinessErrorResGestionCom.RegistreCave.CodeGCExisteDeja);
            }
        }

        #region DonnerDebutAbriviationFichierREGCAV

        /// <summary>
        /// Donne le nom du fichier pour la requete
        /// </summary>
        /// <param name="codeSociete">Code Societe</param>
        /// <param name="dateExport">date d'export</param>
        /// <param name="cultureInfo">format datetime</param> 
        /// <returns>le nom du fichier</returns>
        public static string NomFichier(string codeSociete, DateTime dateExport, IFormatProvider cultureInfo)
        {
            // No separator between the company code and the timestamp: for example code "ABC"
            // exported at 14:05:09 on 3 March 2024 gives "ABC20240303140509". The timestamp is
            // second-precision, so two exports within the same second get the same name.
            return codeSociete + dateExport.ToString("yyyyMMddHHmmss", cultureInfo);
        }

        #endregion

        #region EstContexteRegistreDeCave

        /// <summary>
        /// Permet de savoir si on est dans le contexte du registre de cave
        /// </summary>
        /// <param name="possedeModuleRegistreDeCaveActif">indique si le module registre de cave est actif</param>
        /// <param name="possedeModuleRegistreDeCaveAutonomeActif">indique si le module registre de cave autonome est actif</param>
        /// <returns>Boolean Indiquant si vrai/faux on est dans le contexte du registre de cave</returns>
        public static bool EstContexteRegistreDeCave(Boolean possedeModuleRegistreDeCaveActif, Boolean possedeModuleRegistreDeCaveAutonomeActif)
        {
            // Either module alone is enough to be in the cellar register context.
            return possedeModuleRegistreDeCaveActif || possedeModuleRegistreDeCaveAutonomeActif;
        }

        #endregion

        #region EstSaisieVisible

        /// <summary>
        /// Indique si un mouvement est autorisé en saisie
        /// </summary>
        /// <param name="paramMenuStock">Paramètrage de stock</param>
        /// <param name="dicoFonctionnaliteParamStockVisibilite">Dictionnaire avec la fonctionnalité de paramétrage stock en clé
        /// et la visibilité en valeur</param>
        /// <param name="codeFonctionnalite">Fonctionnalité dont on veut récupérer la visibilité</param>
        public static bool EstSaisieVisible(ParamMenuStock paramMenuStock,
                                            Dictionary<string, Boolean> dicoFonctionnaliteParamStockVisibilite,
                                            string codeFonctionnalite)
        {

            Requires.NotNull(paramMenuStock, "paramMenuStock");
            Requires.NotNull(dicoFonctionnaliteParamStockVisibilite, "dicoFonctionnaliteParamStockVisibilite");

            // Entries that are not in the hideable list are always shown, whatever the dictionary
            // holds, so the dictionary only has to carry the hideable codes.
            if (!EstSaisieMasquable(codeFonctionnalite))
            {
                return true;
            }

            // A hideable code that is missing from the dictionary throws KeyNotFoundException
            // rather than defaulting to visible.
            return dicoFonctionnaliteParamStockVisibilite[codeFonctionnalite];
        }

        #endregion

        #region EstSaisieMasquable

        /// <summary>
        /// Détermine si la saisie est masquable ou non
        /// </summary>
        /// <param name="codeFonctionnalite">La fonctionnalité</param>
        /// <returns>Si on peut masquer les paramétrages correspondant à cette saisie</returns>
        public static Boolean EstSaisieMasquable(String codeFonctionnalite)
        {
            // A null code is not in the list, so it is treated as not hideable.
            return ListeCodesFonctionnalitesMasquables.Contains(codeFonctionnalite);
        }

        /// <summary>
        /// Liste des codes fonctionnalités masquables
        /// </summary>
        internal static List<String> ListeCodesFonctionnalitesMasquables
        {
            // Lazy initialisation with no lock: concurrent first calls may each build a list, and
            // the last assignment wins. The contents are identical either way.
            get
            {
                // Initialisation par code
                if (_listeCodesFonctionnalitesMasquables == null)
                {
                    // Adding a movement code here makes its entry screen subject to the visibility
                    // dictionary passed to EstSaisieVisible.
                    _listeCodesFonctionnalitesMasquables = new List<String>()
                    {
                        IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteille,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDeconditionnement,
                        IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnement,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDegorgement  ,
                        IdentifiantsFonctionnalites.Stocks.MvtStockReceptionCapsule,
                        IdentifiantsFonctionnalites.Stocks.MvtStockHabillage,
                        IdentifiantsFonctionnalites.Stocks.MvtStockAchatFourniture,
                        IdentifiantsFonctionnalites.Stocks.MvtStockRecoltes,
                        IdentifiantsFonctionnalites.Stocks.MvtStockAchatCinqPourcent,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDegustation,
                        IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucre,
                        IdentifiantsFonctionnalites.Stocks.MvtStockChaptalisation,
                        IdentifiantsFonctionnalites.Stocks.MvtStockFonteSucre,
                        IdentifiantsFonctionnalites.Stocks.MvtStockCoupage,
                        IdentifiantsFonctionnalites.Stocks.MvtStockMutage,
                        IdentifiantsFonctionnalites.Stocks.MvtStockPertes,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDistiPD,
                        IdentifiantsFonctionnalites.Stocks.MvtStockTravailAFacon,
                        IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCooperative,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDelclassement,
                        IdentifiantsFonctionnalites.Stocks.MvtStockVinBloques,
                        IdentifiantsFonctionnalites.Stocks.MvtStockDestructionCapsule,
                        IdentifiantsFonctionnalites.Stocks.MvtStockReintegration,
                        IdentifiantsFonctionnalites.Stocks.MvtStockUtilisationProduitOeno,
                        IdentifiantsFonctionnalites.Stocks.MvtStockMouvementDivers,
                    };

                }

                return _listeCodesFonctionnalitesMasquables;
            }
        }

        #endregion

        #region DonnerCodeRegieLiaisonRegistreChampenois

        /// <summary>
        /// Donner le code Regie correspondant aux movements de Registre de Cave Champenois pour l'extraction CSV.
        /// </summary>
        /// <param name="etatFiscalLogeId">etatFiscalId</param>
        /// <param name="typeTitreMvtId">id du type de mouvement</param>
        /// <returns>Code Régie du mouvement</returns>
        public static string DonnerCodeRegieLiaisonRegistreChampenois(String etatFiscalLogeId, String typeTitreMvtId)
        {
            // The tax status is checked first, so a product under capsule gets "4" whatever its
            // movement type.
            if ((String.Equals(ParametreCst.EtatFiscalLogeCode.SousCRD, etatFiscalLogeId, StringComparison.OrdinalIgnoreCase)))
            {
                return "4";
            }

            // The comparisons ignore case. Any movement that is not a duty-paid exit or an
            // affixing exit falls through to "1".
            if (String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.SortieAcquitte), typeTitreMvtId, StringComparison.OrdinalIgnoreCase))
            {
                return "2";
            }

            if (String.Equals(EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.SortieApposition), typeTitreMvtId, StringComparison.OrdinalIgnoreCase))
            {
                return "3";
            }

            return "1";
        }

        #endregion
    }
}
