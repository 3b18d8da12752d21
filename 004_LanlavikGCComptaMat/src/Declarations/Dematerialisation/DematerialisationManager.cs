using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Cette classe gère la génération d'un fichier de dématérialisation des DRM à partir :
    /// 1. Des lignes issues des pages BALAN d'une liasse DRM.
    /// 2. Des lignes issues des pages CAPSU d'une liasse DRM.
    /// 3. Des lignes issues des pages NAPUR d'une liasse DRM.
    /// 4. Des lignes issues des pages TITREMVT d'une liasse DRM.
    /// </summary>
    public abstract class DematerialisationManager : IDematerialisationManager
    {
        #region Méthodes publiques

        /// <summary>
        ///Traite le fichier de dématérialisation de la DRM.
        /// A noter que cette méthode est appelable depuis l'extérieur, car il est possible de générer un fichier de dématérialisation :
        /// - depuis l'écran de gestion des fichiers de dématérialisation (liste des messages téléchargés depuis le service de dématérialisation de la DRM),
        /// - depuis l'écran des entrepôts fiscaux.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>        
        /// <param name="entrFiscId">L'identifiant métier de l'entrepôt fiscal.</param>
        /// <param name="dtFinDeclaration">Date de fin de de la déclaration.</param>
        /// <param name="iterationsBALAN">Les lignes correspondant au quantité à saisir depuis les BALAN.</param>
        /// <param name="iterationsCAPSUDemat">Les lignes des CAPSU dématérialisées.</param>
        /// <param name="iterationsNAPUR">Les lignes des NAPUR dématérialisées.</param>
        /// <param name="iterationsTITREMVT">Les lignes des TITREMVT dématérialisées.</param>
        /// <param name="iterationCONTRAT">Les lignes des CONTRAT dématérialisées.</param>
        /// <param name="rapportErreur">Les éventuelles erreurs rencontrées lors du traitement.</param>
        /// <param name="doitGenererFichier">Vrai si le fichier doit être généré.</param>
        /// <param name="estControleParametres">Vrai si le contrôle des entités est activé.</param>
        /// <returns>Résultat d'exécution.</returns>		
        public abstract BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId,
                                                                            DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN,
                                                                            List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR,
                                                                            List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
                                                                            RapportErreurDematerialisation rapportErreur, bool doitGenererFichier, bool estControleParametres);

        #endregion

        #region Propriétés computées


        /// <summary>
        /// Nombre de décimales des volumes affichées.
        /// </summary>
        internal abstract int NbDecimalesVolumes { get; }

        /// <summary>
        ///Nombre de décimales des titres alcoolémiques affichées.
        /// </summary>
        internal abstract int NbDecimalesTav { get; }

        /// <summary>
        /// Si vrai alors on traitera les unités de volumes en litre ou hectolitre.
        /// </summary>
        public abstract bool EstVolumeEnLitre { get; }

        /// <summary>
        /// Si true, alors on va gérer le code INAO
        /// </summary>
        public abstract bool EstGestionCodeINAO { get; }

        /// <summary>
        /// Si true, alors on va gérer le code Interpro
        /// </summary>
        public abstract bool EstGestionCodeInterpro { get; }


        #endregion

        #region Constructeur

        /// <summary>
        /// Protected so that only a portal-specific subclass can be created. That subclass supplies
        /// the volume and alcohol strength precision, the unit choice and the tag rules. The base
        /// class holds no state except the label dictionary, so this constructor has nothing to set
        /// up.
        /// </summary>
        protected DematerialisationManager() { }

        #endregion

        #region Methodes

        /// <summary>
        /// Renvoi la liste des balises à tourner suivant le type.
        /// </summary>
        /// <param name="acquittes">indique s'il faut renvoyer la balise des acquittés.</param>
        /// <param name="suspendus">indique s'il faut renvoyer la balise des suspensions.</param>
        /// <param name="entree">indique s'il faut renvoyer la balise des entrées.</param>
        /// <param name="sortie">indique s'il faut renvoyer la balise des sorties.</param>
        /// <returns>retourne la liste des balises à locker.</returns>
        public abstract List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie);

        /// <summary>
        /// Retourne le code en fonction de la balise.
        /// </summary>
        /// <param name="listeATrier">la liste a trier.</param>
        /// <returns>retourne le code en fonction de la balise.</returns>
        public abstract List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier);

        /// <summary>
        /// Contrôle si le vinAlc spécifié peut être associés à un statut d'entrepôt fiscal compatible avec les spécificités de chacuns des portails.
        /// </summary>
        /// <param name="vinAlc">Le produit dont on veut contrôler le statut d'entrepôt fiscal.</param>
        /// <returns>Le résultat du controle du statut d'entrepôt fiscal du produit.</returns>
        public abstract BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc);

        /// <summary>
        /// Contrôle que si la liste des produits spécifiés peuvent être associés à des statuts d'entrepôt fiscal compatibles avec les spécificités de chacuns des portails.
        /// </summary>
        /// <param name="listeVinAlc">La liste de produits dont on veut contrôler le statut d'entrepôt fiscal.</param>
        /// <returns>Le résultat du controle du statut d'entrepôt fiscal du produit contenant la liste des produits ne détenant pas un statut compatible si elle existe.</returns>
        public virtual BusinessResult<HashSet<Guid>> ControlerListeVinAlcPourSpecificitePortail(IEnumerable<VinAlc> listeVinAlc)
        {
            // Default for portals with no per-product rule: success carrying an empty set, meaning
            // no product was rejected. Callers read the set as the products whose status is
            // incompatible, so an empty input and an all-compliant input both give an empty set
            // rather than null. An override that does reject products must still return a non-null
            // set, because the empty-set convention is what this default establishes.
            return new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };
        }

        /// <summary>
        /// Contrôle le statut de l'entrepôt fiscal.
        /// </summary>
        /// <param name="entrFisc">L'entrepôt fiscal contenu dans la liasse.</param>
        /// <returns>Un BusinessResult des erreurs détectées s'il y a lieu.</returns>
        public virtual BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
        {
            // Default for portals with no warehouse status rule: an empty BusinessResult, so the
            // check always passes. Overrides add their errors to the result they return instead of
            // throwing, which keeps the errors together with the rest of the processing report.
            return new BusinessResult();
        }
        #endregion

        #region Methodes / Variables SIC Démat 2016

        /// <summary>
        /// Dictionnaire des libellés de compta matière par mvtComptaDetailId. 
        /// </summary>
        public Dictionary<Guid, string> DictionnaireLibelleCielParMvtComptaDetailId = new Dictionary<Guid, string>();

        /// <summary>
        /// Si vrai, alors on gère le libelle qui permet de gérer les balises filles COMPTA du fichier DRM démat.
        /// </summary>
        /// <returns>Vrai si le libellé est géré. Faux sinon.</returns>
        public abstract bool EstGereLibelleCiel();

        /// <summary>
        /// On vient renseigner: "LibelleCiel" à partir de "DictionnaireLibelleCielParMvtComptaDetailId" afin de pouvoir éditer les balises COMPTA Démat dans le fichier d'échange.
        /// </summary>
        /// <param name="iterationCONTRAT">la liste des iteration de CONTRAT.</param>        
        public abstract void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT);

        #endregion
    }
}
