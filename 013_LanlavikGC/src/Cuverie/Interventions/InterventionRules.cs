using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Static business rules for cellar interventions. An intervention carries at most one
    /// movement, selected by TypeMvtId, plus operations before and after it; an empty TypeMvtId
    /// means the intervention holds operations only.
    /// </summary>
    public static class InterventionRules
    {
		#region Controler

		/// <summary>
        /// Controler une intervention
        /// </summary>
        /// <param name="interventionAControler">intervention concernée</param>
        /// <returns>résultat du contrôle</returns>
        public static BusinessResult Controler(Intervention interventionAControler)
        {
            // An empty result means the intervention passed every check; a null intervention
            // therefore passes.
            BusinessResult br = new BusinessResult();

            if (interventionAControler == null)
            {
                return br;
            }

            // Contrôle de la date
            if (interventionAControler.Dt == DateTime.MinValue)
            {
                br.AddError(() => interventionAControler.Dt,
                                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                                    BusinessErrorResCuverie.ErreursCommunesCV.DateObligatoire);
            }

            // Contrôle que l'intervention a des contenus
            if (StringHelper.IsNullOrEmpty(interventionAControler.TypeMvtId)
                    && interventionAControler.Ecart == null
                    && interventionAControler.OperationsAvantMouvement.Count == 0)
            {
                br.AddError(BusinessErrorKindsCuverie.Interventions.InterventionIncomplete, BusinessErrorResCuverie.Interventions.InterventionIncomplete);
            }

            // These two counters are only filled for Apport and Remplissage; for every other type
            // they stay at 0 and the parcel/vessel checks below are skipped.
            int nbLotsVendanges = 0;
            int nbDestinationsRemplissageApport = 0;
            IEnumerable<Operation> listeOperations;
            string typeMvtId = interventionAControler.TypeMvtId;
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                // Apport requires interventionAControler.Apport to be set; a null Apport with this
                // type fails on the next line. Union also drops an operation that appears in both
                // lists, so it is checked only once.
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
                nbLotsVendanges = interventionAControler.Apport.LotsVendanges.Count;
                nbDestinationsRemplissageApport = interventionAControler.Apport.Destinations.Count;
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                // A starting inventory only has operations after the movement, since nothing
                // exists before it.
                listeOperations = interventionAControler.OperationsApresMouvement;
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                // A loss has no destination, so only the operations before the movement are
                // checked.
                listeOperations = interventionAControler.OperationsAvantMouvement;
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
                // Like Apport, this requires the Remplissage entity to be set when the type is
                // Remplissage.
                nbLotsVendanges = interventionAControler.Remplissage.LotsVendanges.Count;
                nbDestinationsRemplissageApport = interventionAControler.Remplissage.Destinations.Count;
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                // An outgoing movement has no destination, so only the operations before the
                // movement are checked.
                listeOperations = interventionAControler.OperationsAvantMouvement;
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                listeOperations = interventionAControler.OperationsAvantMouvement.Union(interventionAControler.OperationsApresMouvement);
            }
            else
            {
                // Opération seule
                listeOperations = interventionAControler.OperationsAvantMouvement;
            }

            foreach (Operation ope in listeOperations)
            {
                // The second argument tells OperationRules whether the operations stand alone,
                // without a movement.
                OperationRules.Controler(ope, StringHelper.IsNullOrEmpty(interventionAControler.TypeMvtId), br);
            }

            // D30524-017156 un mvt Apport ou Remplissage avec des opérations doit posséder au minimum 1 parcelle et 1 cuve (#25978)
            if (CuverieCst.TypeMvt.Apport.Equals(interventionAControler.TypeMvtId, StringComparison.OrdinalIgnoreCase)
                    || CuverieCst.TypeMvt.Remplissage.Equals(interventionAControler.TypeMvtId, StringComparison.OrdinalIgnoreCase))
            {
                // Operations before an intake or filling act on the harvest, so at least one
                // harvest lot (parcel) must be present.
                if (nbLotsVendanges == 0 && interventionAControler.OperationsAvantMouvement.Count > 0)
                {
                    br.AddError(BusinessErrorKindsCuverie.Interventions.OperationSansParcelle, BusinessErrorResCuverie.Interventions.OperationSansParcelle);
                }

                // Operations after the movement act on the filled vessels, so at least one
                // destination must be present.
                if (nbDestinationsRemplissageApport == 0 && interventionAControler.OperationsApresMouvement.Count > 0)
                {
                    br.AddError(BusinessErrorKindsCuverie.Interventions.OperationSansCuve, BusinessErrorResCuverie.Interventions.OperationSansCuve);
                }
            }

            return br;
        }

        #endregion

        #region Initialiser

        /// <summary>
        /// Initialiser une entité intervention
        /// </summary>
        /// <param name="interventionAInitialiser">intervention à initialiser</param>
        /// <param name="typeMouvement">type de mouvement</param>
        public static void Initialiser(Intervention interventionAInitialiser, string typeMouvement)
        {
            if (interventionAInitialiser == null)
            {
                return;
            }

            // Each call gives a new identity, so re-initialising an existing intervention detaches
            // it from its previous Id.
            interventionAInitialiser.Id = Guid.NewGuid();
            // DateTime.Today carries no time of day; the time is held separately in Heure.
            interventionAInitialiser.Dt = DateTime.Today;

            if (!StringHelper.IsNullOrEmpty(typeMouvement))
            {
                interventionAInitialiser.TypeMvtId = typeMouvement;
                // Only runs for a non-empty type; otherwise the intervention stays as operations
                // only.
                InitialiserMouvement(interventionAInitialiser, typeMouvement);
            }
        }

        /// <summary>
        /// Initialiser le mouvement composant une intervention
        /// </summary>
        /// <param name="interventionAInitialiser">intervention à initialiser</param>
        /// <param name="typeMvtId">identifiant du type de mouvement</param>
        public static void InitialiserMouvement(Intervention interventionAInitialiser, string typeMvtId)
        {
            if (interventionAInitialiser == null)
            {
                return;
            }

            // Creates a fresh movement entity for the type and replaces any existing one.
            // Assemblage, EntreeStock and unknown types create nothing here.
            if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Apport = new Apport();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Chaptalisation = new Chaptalisation();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Degorgement = new Degorgement();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.FonteSucre = new FonteSucre();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.InventaireDepart = new InventaireDepart();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.MiseBt = new MiseBt();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Perte = new Perte();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Remplissage = new Remplissage();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Sortie = new Sortie();
            }
            else if (string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                interventionAInitialiser.Transfert = new Transfert();
            }
        }

        #endregion

        #region Dupliquer entité intervention

        /// <summary>
        /// Dupliquer une intervention
        /// </summary>
        /// <param name="interventionADupliquer">inteventionA dupliquer</param>
        /// <returns>copie de l'intervention</returns>
        public static Intervention DupliquerEntiteIntervention(Intervention interventionADupliquer)
        {
            Intervention interventionDupliquee = new Intervention();
            // The whole graph is deep-copied, so the copy keeps the same Id values as the source.
            CloneableManager.DeepCopy(interventionADupliquer, interventionDupliquee);
            return interventionDupliquee;
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// Donner la description des contenus à l'origine à partir d'une entité intervention
        /// </summary>
        /// <param name="intervention">intervention source</param>
        /// <param name="interventionsRulesDataProvider">accés aux données conainte dans une intervention par opposition aux interventions en base</param>
	    /// <param name="cultureInfo">culture info à appliquer (puisque les données sont inscrites en base avec des culture info cultures info différents</param>
        /// <param name="br">résultat du contrôle</param>
        /// <returns>description à l'origine</returns>
        public static string DonnerDescriptionOrigines(Intervention intervention, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            // br is always assigned, even on the early exits, because it is an out parameter.
            if (intervention == null)
            {
                br = new BusinessResult();
                return string.Empty;
            }

            // A variance takes precedence over the movement type: the same variance description is
            // returned as both origin and destination.
            if (intervention.Ecart != null)
            {
                return EcartRules.DonnerDescription(intervention.Ecart, interventionsRulesDataProvider, cultureInfo, out br);
            }

            // With no movement type, the origin is described by the operations before the
            // movement.
            if (StringHelper.IsNullOrEmpty(intervention.TypeMvtId)
                    && !EnumerableHelper.IsNullOrEmpty(intervention.OperationsAvantMouvement))
            {
                return OperationRules.DonnerDescription(intervention.OperationsAvantMouvement, interventionsRulesDataProvider, out br);
            }

            string typeMouvement = intervention.TypeMvtId;
            // Apport, Remplissage and InventaireDeDepart have no origin branch and fall into the
            // empty description below.
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                return AssemblageRules.DonnerDescriptionOrigines(intervention.Assemblage, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                return ChaptalisationRules.DonnerDescriptionOrigines(intervention.Chaptalisation, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return DegorgementRules.DonnerDescriptionOrigines(intervention.Degorgement, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                return FonteSucreRules.DonnerDescriptionOrigines(intervention.FonteSucre, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase))
            {
                return PerteRules.DonnerDescriptionOrigines(intervention.Perte, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase))
            {
                return SortieRules.DonnerDescriptionOrigines(intervention.Sortie, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                return TransfertRules.DonnerDescriptionOrigines(intervention.Transfert, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else
            {
                // Unhandled types yield an empty description and an error-free result.
                br = new BusinessResult();
                return "";
            }
        }

        /// <summary>
        /// Donner la description des contenus à destination à partir d'une entité intervention
        /// </summary>
        /// <param name="intervention">intervention source</param>
        /// <param name="interventionsRulesDataProvider">accés aux données conainte dans une intervention par opposition aux interventions en base</param>
	    /// <param name="cultureInfo">culture info à appliquer (puisque les données sont inscrites en base avec des culture info cultures info différents</param>
        /// <param name="br">résultat du contrôle</param>
        /// <returns>description à destination</returns>
        public static string DonnerDescriptionDestinations(Intervention intervention, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            if (intervention == null)
            {
                br = new BusinessResult();
                return string.Empty;
            }

            if (intervention.Ecart != null)
            {
                return EcartRules.DonnerDescription(intervention.Ecart, interventionsRulesDataProvider, cultureInfo, out br);
            }

            string typeMouvement = intervention.TypeMvtId;
            // Perte and Sortie have no destination branch and fall into the empty description
            // below.
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase))
            {
                return ApportRules.DonnerDescriptionDestinations(intervention.Apport, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                return ChaptalisationRules.DonnerDescriptionDestinations(intervention.Chaptalisation, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                return DegorgementRules.DonnerDescriptionDestinations(intervention.Degorgement, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                return FonteSucreRules.DonnerDescriptionDestinations(intervention.FonteSucre, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
            {
                return AssemblageRules.DonnerDescriptionDestinations(intervention.Assemblage, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase))
            {
                return InventaireDepartRules.DonnerDescriptionDestinations(intervention.InventaireDepart, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                return RemplissageRules.DonnerDescriptionDestinations(intervention.Remplissage, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase))
            {
                return TransfertRules.DonnerDescriptionDestinations(intervention.Transfert, interventionsRulesDataProvider, cultureInfo, out br);
            }
            else
            {
                br = new BusinessResult();
                return "";
            }
        }

        #endregion

        #region Donner détails

        /// <summary>
        /// Donner l'identifiant du mouvement
        /// </summary>
        /// <param name="intervention">intervention concernée</param>
        /// <returns>identifiant du mouvement</returns>
        public static Guid DonnerMouvementId(Intervention intervention)
        {
            // Guid.Empty is returned when the type is unknown or its movement entity is not set.
            Guid res = Guid.Empty;
            if (intervention == null)
            {
                return res;
            }

            string typeMouvement = intervention.TypeMvtId;
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase) && intervention.Apport != null)
            {
                res = intervention.Apport.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase) && intervention.Assemblage != null)
            {
                res = intervention.Assemblage.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase) && intervention.Chaptalisation != null)
            {
                res = intervention.Chaptalisation.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase) && intervention.Degorgement != null)
            {
                res = intervention.Degorgement.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase) && intervention.EntreeStock != null)
            {
                res = intervention.EntreeStock.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase) && intervention.FonteSucre != null)
            {
                res = intervention.FonteSucre.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase) && intervention.InventaireDepart != null)
            {
                res = intervention.InventaireDepart.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase) && intervention.Perte != null)
            {
                res = intervention.Perte.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase) && intervention.Remplissage != null)
            {
                res = intervention.Remplissage.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase) && intervention.Sortie != null)
            {
                res = intervention.Sortie.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase) && intervention.Transfert != null)
            {
                res = intervention.Transfert.Id;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase) && intervention.MiseBt != null)
            {
                res = intervention.MiseBt.Id;
            }

            return res;
        }

        /// <summary>
        /// Donner les contenus à l'origine
        /// </summary>
        /// <param name="intervention">intervention concernée</param>
        /// <returns>liste des contenus à l'origine</returns>
        public static List<MvtDetail> DonnerMvtsDetailsEnOrigine(Intervention intervention)
        {
            // Where a movement owns an origin list, that list instance itself is returned, not a
            // copy, so adding to the result changes the movement.
            List<MvtDetail> res = new List<MvtDetail>();
            if (intervention == null)
            {
                return res;
            }

            string typeMouvement = intervention.TypeMvtId;

            // Apport, Remplissage and InventaireDeDepart bring content into the cellar and have no
            // origin, so they return an empty list.
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase) && intervention.Assemblage != null)
            {
                res = intervention.Assemblage.Origines;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                // Unlike the list-based branches, Chaptalisation, Degorgement and FonteSucre
                // expect their entity to be set. The list holds the fixed parts of the movement in
                // order: base wine first, then the liqueur.
                res.Add(intervention.Chaptalisation.VinBase);
                res.Add(intervention.Chaptalisation.Liqueur);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                res.Add(intervention.Degorgement.LotOrigine);
                res.Add(intervention.Degorgement.Liqueur);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase))
            {
                // Pas de contenu à l'origine dans ce mouvement (res reste vide)
                return res;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                res.Add(intervention.FonteSucre.VinBase);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase) && intervention.Perte != null)
            {
                res = intervention.Perte.Origines;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase) && intervention.Sortie != null)
            {
                res = intervention.Sortie.Origines;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase) && intervention.Transfert != null)
            {
                res = intervention.Transfert.Origines;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase) && intervention.MiseBt != null)
            {
                res = intervention.MiseBt.Origines;
            }
            return res;
        }

        /// <summary>
        /// Donner les ids des contenus autres que ceux du movement (autres origines) liées à l'intervention 
        /// </summary>
        /// <param name="intervention"> intervention specifique </param>
        /// <returns>ids contenus liés à l'intervention</returns>
        public static IEnumerable<Guid> DonnerListeContenuIdAutresEnOrigine(Intervention intervention)
        {
            // Extra-product lots (LotPdtAdditionnel) are origins held outside the MvtDetail list.
            // Only chaptalisation, disgorging and sugar dissolving carry them.
            IEnumerable<Guid> res = new List<Guid>();
            if (intervention != null)
            {
                string typeMouvement = intervention.TypeMvtId;

                List<LotPdtAdditionnel> lotsPdtAdditionnel = null;

                if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
                {
                    lotsPdtAdditionnel = intervention.Chaptalisation.LotsPdtAdditionnel;
                }
                else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
                {
                    lotsPdtAdditionnel = intervention.Degorgement.LotsPdtAdditionnel;
                }
                else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
                {
                    lotsPdtAdditionnel = intervention.FonteSucre.LotsPdtAdditionnel;
                }

                if (EnumerableHelper.IsNotNullOrEmpty(lotsPdtAdditionnel))
                {
                    // The projection is lazy, so it reflects the lot list as it stands when the
                    // result is enumerated.
                    res = lotsPdtAdditionnel.Select(lotPdtAdditionnel => lotPdtAdditionnel.ContenuId);
                }
            }

            return res;
        }


        /// <summary>
        /// Donner les contenus à destination
        /// </summary>
        /// <param name="intervention">intervention concernée</param>
        /// <returns>liste des contenus à destination</returns>
        public static List<MvtDetail> DonnerMvtsDetailsEnDestination(Intervention intervention)
        {
            // Where a movement owns a destination list, the list instance itself is returned. For
            // Perte and Sortie nothing leaves into a vessel, so the result is empty.
            List<MvtDetail> res = new List<MvtDetail>();
            if (intervention == null)
            {
                return res;
            }

            string typeMouvement = intervention.TypeMvtId;
            if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase) && intervention.Apport != null)
            {
                res = intervention.Apport.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase) && intervention.Assemblage != null)
            {
                res = intervention.Assemblage.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                res.Add(intervention.Chaptalisation.VinObtenu);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                // Disgorging has three fixed destinations: the lot obtained, the return from the
                // doser and the BVD.
                res.Add(intervention.Degorgement.LotObtenu);
                res.Add(intervention.Degorgement.RetourDoseuse);
                res.Add(intervention.Degorgement.BVD);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                res.Add(intervention.FonteSucre.Liqueur);
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.EntreeStock, StringComparison.OrdinalIgnoreCase) && intervention.EntreeStock != null)
            {
                res = intervention.EntreeStock.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.InventaireDeDepart, StringComparison.OrdinalIgnoreCase) && intervention.InventaireDepart != null)
            {
                res = intervention.InventaireDepart.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase) && intervention.Remplissage != null)
            {
                res = intervention.Remplissage.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase) && intervention.Transfert != null)
            {
                res = intervention.Transfert.Destinations;
            }
            else if (string.Equals(typeMouvement, CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase) && intervention.MiseBt != null)
            {
                res = intervention.MiseBt.Destinations;
            }
            return res;
        }


        /// <summary>
        /// Donne la liste des lots produits additionnels dans le mouvement divers
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>Liste des lots produits additionnels</returns>
        public static List<LotPdtAdditionnel> DonnerLotsPdtAdditionnelPourMouvementDivers(Intervention intervention)
        {

            List<LotPdtAdditionnel> res = new List<LotPdtAdditionnel>();

            // The null check is needed because the comparisons below call Equals on TypeMvtId
            // itself.
            if (intervention == null || intervention.TypeMvtId == null)
            {
                return res;
            }

            // The checks are independent ifs, not else-ifs; one type can match at most one of
            // them. Every other type returns the empty list.
            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase))
            {
                res = intervention.Chaptalisation.LotsPdtAdditionnel;
            }
            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.Degorgement, StringComparison.OrdinalIgnoreCase))
            {
                res = intervention.Degorgement.LotsPdtAdditionnel;
            }
            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.FonteSucre, StringComparison.OrdinalIgnoreCase))
            {
                res = intervention.FonteSucre.LotsPdtAdditionnel;
            }
            if (intervention.TypeMvtId.Equals(CuverieCst.TypeMvt.MiseBt, StringComparison.OrdinalIgnoreCase))
            {
                res = intervention.MiseBt.LotsPdtAdditionnel;
            }

            return res;
        }

        /// <summary>
        /// Donner les identifiants des contenus avant mouvement
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>liste des contenus avant mouvement</returns>
        public static IEnumerable<Guid> DonnerContenusAvantMvtIds(Intervention intervention)
        {
            // Union removes a detail that appears both as origin and destination, and the final
            // Union removes repeated content ids.
            IEnumerable<MvtDetail> liste = (DonnerMvtsDetailsEnOrigine(intervention)).Union(DonnerMvtsDetailsEnDestination(intervention));
            // A detail on a vessel group contributes the ids of every content in the group; a
            // single-vessel detail contributes its own ContenuAvantMvtId when set. For example, a
            // single vessel with content id C1 plus a two-vessel group with C2 and C3 gives C1,
            // C2, C3.
            return ((liste.Where(mvtDetail => !mvtDetail.GroupeContenantsId.HasValue && mvtDetail.ContenuAvantMvtId.HasValue))
                    .Select(mvtDetail => mvtDetail.ContenuAvantMvtId.Value))
                .Union(
                    (liste.SelectMany(mvtDetail => mvtDetail.ContenusDuGroupeAvantMvt,  (mvtDetail, contenuDuGroupe) => new { mvtDetail, contenuDuGroupe })
                    .Where(a => a.mvtDetail.GroupeContenantsId.HasValue)
                    .Select(a => a.contenuDuGroupe)));
        }

        /// <summary>
        /// Donner les identifiants des contenus après mouvement
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>liste des contenus après mouvement</returns>
        public static IEnumerable<Guid> DonnerContenusApresMvtIds(Intervention intervention)
        {
            IEnumerable<MvtDetail> liste = (DonnerMvtsDetailsEnOrigine(intervention)).Union(DonnerMvtsDetailsEnDestination(intervention));
            // Same rule as for the before-movement ids, but uses the contents that exist after the
            // movement.
            return ((liste.Where(mvtDetail => !mvtDetail.GroupeContenantsId.HasValue && mvtDetail.ContenuApresMvtId.HasValue))
                    .Select(mvtDetail => mvtDetail.ContenuApresMvtId.Value))
                .Union(
                    (liste.SelectMany(mvtDetail => mvtDetail.ContenusDuGroupeApresMvt, (mvtDetail, contenuDuGroupe) => new { mvtDetail, contenuDuGroupe })
                    .Where(a => a.mvtDetail.GroupeContenantsId.HasValue)
                    .Select(a => a.contenuDuGroupe)
                ));
        }

        #endregion

        #region Modification et suppression d'une intervention stockée en base

        /// <summary>
        /// Autorise la modification et la suppression s'il n'y a pas d'incohérence avec le mouvement relié
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>resultat du contrôle</returns>
        public static BusinessResult PeutModifierOuSupprimerIntervention(Intervention intervention)
        {
            BusinessResult br = new BusinessResult();
            if (intervention == null)
            {
                return br;
            }

            // This is a plain == comparison, so unlike the other type checks it is case-sensitive.
            if (intervention.TypeMvtId == CuverieCst.TypeMvt.Perte)
            {
                // On ne peut modifier et supprimer une perte liée à une mise en bouteille
                if (intervention.Perte != null && !GuidHelper.IsNullOrEmpty(intervention.Perte.MiseBtId))
                {
                    br.AddError(BusinessErrorKindsCuverie.Interventions.PerteNonModifiableEtSupprimable, BusinessErrorResCuverie.Interventions.PerteNonModifiableEtSupprimable);
                }
                // On ne peut modifier et supprimer une perte issue d'un dégorgement
                else if (intervention.Perte != null && !GuidHelper.IsNullOrEmpty(intervention.Perte.DegorgementId))
                {
                    br.AddError(BusinessErrorKindsCuverie.Interventions.PerteIssueDegorgementNonModifiableEtSupprimable, BusinessErrorResCuverie.Interventions.PerteIssueDegorgementNonModifiableEtSupprimable);
                }
            }

            return br;
        }

        /// <summary>
        /// Incrementer une chaine de caracteres partieVariable à une position donnée de cette chaine
        /// Chaque caractère boucle dans sa plage : 0 ... 9, A ... Z, a ... z
        /// - Quand le caractère est un "9" il devient un "0" et on incrémente le caractère qui le precède
        /// - Quand le caractère est un "Z" il devient un "A" et on incrémente le caractère qui le precède
        /// - Quand le caractère est un "z" il devient un "a" et on incrémente le caractère qui le precède
        /// </summary>
        /// <param name="partieVariable">Chaîne de caracteres</param>
        /// <param name="index">Position du caractere a incrementer</param>
        /// <returns>chaine de caracteres incrementees</returns>
        public static string IncrementePartieVariable(string partieVariable, int index)
        {
            // index must be a valid position in partieVariable, since partieVariable[index] is
            // read without a range check.
            if (partieVariable == null)
            {
                return string.Empty;
            }
            // Substring(index + 1) keeps everything right of the character; at the last position
            // it yields "".
            string nouvelleChaine = index < partieVariable.Length ? partieVariable.Substring(index + 1) : "";
            char caractereIncremente = IncrementeCaractere(partieVariable[index]);
            nouvelleChaine = partieVariable.Substring(0, index) + caractereIncremente + nouvelleChaine;
            if (caractereIncremente == '0')
            {
                // A carry out of the leftmost digit adds a new leading "1", so "9" becomes "10".
                if (index == 0)
                {
                    return "1" + nouvelleChaine;
                }
                // A carry moves one position left; the rest of the string is already updated in
                // nouvelleChaine.
                return IncrementePartieVariable(nouvelleChaine, index - 1);
            }
            if (caractereIncremente == 'A' || caractereIncremente == 'a')
            {
                // A carry out of the leftmost letter repeats the wrapped letter in front: "Z"
                // becomes "AA" and "z" becomes "aa".
                if (index == 0)
                {
                    return caractereIncremente + nouvelleChaine;
                }
                return IncrementePartieVariable(nouvelleChaine, index - 1);
            }
            return nouvelleChaine;
        }

        /// <summary>
        /// Incrementer un caractere de la chaîne de caracteres
        /// </summary>
        /// <param name="c">Caractère</param>
        /// <returns>caractère incrementé</returns>
        private static char IncrementeCaractere(char c)
        {
            switch (c)
            {
                case '9':
                    return '0';
                case 'Z':
                    return 'A';
                case 'z':
                    return 'a';
                default:
                    // Any character other than '9', 'Z' or 'z' moves to the next code point, e.g.
                    // '3' to '4' or 'B' to 'C'. No carry happens because the result is never '0',
                    // 'A' or 'a' for those ranges.
                    return (char)(c + 1);
            }
        }

        #region Nomenclature de consommation de traitements

        /// <summary>
        /// Initialise un nouveau <see cref="NomencConso"/>.
        /// </summary>
        /// <param name="societeId">Identifiant de la société.</param>
        /// <param name="depotId">Identifiant du dépôt.</param>
        /// <returns>Le <see cref="NomencConso"/>.</returns>
        public static NomencConso InitialiserEntiteConsommation(Guid societeId, Guid depotId)
        {
            var consommation = new NomencConso();
            // A consumption entry for the cellar (CHAI) with no multi-nomenclature change; the
            // four false flags are passed as they stand.
            NomencConsoRules.InitialiserEntite(NomencConsoEnum.SaisieMetier.CHAI, societeId, depotId, NomencConsoEnum.TypeChgtMultiNomenclatures.PasDeChargement, false, false, false, false, consommation);
            return consommation;
        }

        /// <summary>
        /// Initialise une nouvelle <see cref="NomencConsoLigne"/> avec l'identifiant de l'intervention.
        /// </summary>
        /// <param name="interventionId">Identifiant de l'<see cref="Intervention"/>.</param>
        /// <returns>La <see cref="NomencConsoLigne"/> initialisée.</returns>
        public static NomencConsoLigne InitialiserNomencConsoLigne(Guid interventionId)
        {
            // The line reuses the intervention's identifier as its own Id, which ties the line to
            // the intervention.
            return new NomencConsoLigne
                       {
                           Id = interventionId
                       };
        }

        #endregion

        #region Mouvement de stock

        /// <summary>
        /// Donner le libellé du contenant avec quantité
        /// format : quantité/capacité libelleUniteContenu produit
        /// </summary>
        /// <param name="paramUniteContenu">paramUniteContenu cuverie</param>
        /// <param name="contenuListe">contenuListe à désigner</param>
        /// <param name="produitLibelle">libellé du produit à désigner</param>
        /// <param name="quantiteCourante">quantité dont le poids est à convertir suivant la conversion de celle du contenant, si non fournie;la quantité est alors d'un contenu</param>
        /// <returns>le libellé du contenant avec le produit et la quantité (quantité/capacité libelleUniteContenu produit)</returns>
        public static string DonnerLibelleContenantAvecVolumeEtProduit(ParamUniteContenu paramUniteContenu, ContenuListe contenuListe, string produitLibelle, decimal? quantiteCourante)
        {
            StringBuilder sbContenantAvecProduitEtQuantite = new StringBuilder();
            if (contenuListe != null)
            {
                // "{0:0}" rounds to a whole number in the invariant culture. For example, a
                // converted quantity of 1234.6 and a capacity of 5000 give "1235 / 5000 ". Without
                // quantiteCourante, the content's initial quantity is shown.
                string quantiteContenu = string.Format(CultureInfo.InvariantCulture, "{0:0}", quantiteCourante.HasValue ? ConversionQuantiteUnite.ConvertirQuantite(quantiteCourante.Value, paramUniteContenu)
                                            : ConversionQuantiteUnite.ConvertirQuantite(contenuListe.QuantiteInitiale, paramUniteContenu));
                string contenanceContenu = string.Format(CultureInfo.InvariantCulture, "{0:0}", ConversionQuantiteUnite.ConvertirQuantite(contenuListe.ContenantListe.Capacite, paramUniteContenu));

                sbContenantAvecProduitEtQuantite.Append(quantiteContenu);
                sbContenantAvecProduitEtQuantite.Append(" / ");
                sbContenantAvecProduitEtQuantite.Append(contenanceContenu);
                sbContenantAvecProduitEtQuantite.Append(' ');
            }

            // The unit label and the product are each appended only when available, so missing
            // parts leave no gap except the trailing space.
            if (paramUniteContenu != null)
            {
                sbContenantAvecProduitEtQuantite.Append(paramUniteContenu.LibelleUniteContenu);
                sbContenantAvecProduitEtQuantite.Append(' ');
            }

            if (!string.IsNullOrWhiteSpace(produitLibelle))
            {
                sbContenantAvecProduitEtQuantite.Append(produitLibelle);
            }

            return sbContenantAvecProduitEtQuantite.ToString();
        }

        /// <summary>
        /// Retourner vrai si le produit est mouvante pour l'un des types de movements suivants : Remplissage, Apport, Sortie, Perte, Transfert, Assemblage.
        /// </summary>
        /// <param name="typeProduit">Type du produit.</param>
        /// <param name="typeMvtId">Identifiant du type de mvt <see cref="Intervention"/>.</param>
        /// <returns>Vrai si le produit donnée en parametre est mouvante dans le movement donnée en parametre fatux sinon</returns>
        public static bool EstProduitMouvementeRegistre(string typeProduit, string typeMvtId)
        {
            // Both conditions must hold. The movement type is compared ignoring case, but the
            // product type must match exactly.
            return (string.Equals(typeMvtId, CuverieCst.TypeMvt.Remplissage, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(typeMvtId, CuverieCst.TypeMvt.Apport, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(typeMvtId, CuverieCst.TypeMvt.Sortie, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(typeMvtId, CuverieCst.TypeMvt.Perte, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(typeMvtId, CuverieCst.TypeMvt.Transfert, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(typeMvtId, CuverieCst.TypeMvt.Assemblage, StringComparison.OrdinalIgnoreCase))
                    && (CuverieCst.TypeProduit.MOUT.Equals(typeProduit)
                        || CuverieCst.TypeProduit.RAIS.Equals(typeProduit)
                        || CuverieCst.TypeProduit.VIN.Equals(typeProduit)
                        || CuverieCst.TypeProduit.LIES.Equals(typeProduit));
        }

        /// <summary>
        /// Donner le type de mouvement du registre loisir associé à un produit dans un Apport
        /// </summary>
        /// <param name="typeProduit">type du produit concerné</param>
        /// <returns>type de mouvement du registre loisir associé à un produit dans un Apport</returns>
        public static DeclarationCst.TypeMvtRegistreEnum DonnerTypeMvtRegistreESApport(string typeProduit)
        {
            // Product types other than must and grapes produce no register movement for an intake.
            if (CuverieCst.TypeProduit.MOUT.Equals(typeProduit))
            {
                return DeclarationCst.TypeMvtRegistreEnum.EntreeMout;
            }
            else if (CuverieCst.TypeProduit.RAIS.Equals(typeProduit))
            {
                // D. 30749-017081 Le raisin peut être à l'origine d'un apport - web#25664
                return DeclarationCst.TypeMvtRegistreEnum.EntreeRaisin;
            }
            else
            {
                return DeclarationCst.TypeMvtRegistreEnum.Aucun_mouvement_sur_produit_ES;
            }
        }

        /// <summary>
        /// Donner le type de mouvement du registre loisir associé à un produit dans une Sortie
        /// </summary>
        /// <param name="typeProduit">type du produit concerné</param>
        /// <returns>type de mouvement du registre loisir associé à un produit dans une Sortie</returns>
        public static DeclarationCst.TypeMvtRegistreEnum DonnerTypeMvtRegistreESSortie(string typeProduit)
        {
            // D. 30749-017081 BVD - web#25758
            if (CuverieCst.TypeProduit.LIES.Equals(typeProduit))
            {
                // Lees leave under their own register type; every other product leaves as an
                // outgoing wine.
                return DeclarationCst.TypeMvtRegistreEnum.BonneVinification_en_debourbage;
            }

            return DeclarationCst.TypeMvtRegistreEnum.Sortie_de_vin;
        }

        #endregion

        #endregion

        #region Contenus

        /// <summary>
        /// Donner les identifiants des contenus avant mouvement hors ecart
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>liste des contenus avant mouvement hors ecart</returns>
        public static IEnumerable<Guid> DonnerContenusOriginesAvantMvtIds(Intervention intervention)
        {
            // Unlike DonnerContenusAvantMvtIds, this covers origins only, and adds the content ids
            // of the extra-product lots.
            IEnumerable<MvtDetail> liste = DonnerMvtsDetailsEnOrigine(intervention);
            return ((liste.Where(mvtDetail => !mvtDetail.GroupeContenantsId.HasValue && mvtDetail.ContenuAvantMvtId.HasValue))
                    .Select(mvtDetail => mvtDetail.ContenuAvantMvtId.Value))
                .Union(
                    (liste.SelectMany(mvtDetail => mvtDetail.ContenusDuGroupeAvantMvt, (mvtDetail, contenuDuGroupe) =>  new { mvtDetail, contenuDuGroupe })
                    .Where(a => a.mvtDetail.GroupeContenantsId.HasValue)
                    .Select(a => a.contenuDuGroupe))
                )
                .Union(DonnerListeContenuIdAutresEnOrigine(intervention));
        }

        /// <summary>
        /// Donner les identifiants des contenus avant mouvement pour les opérations sur lot ou groupe contenant
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>liste des contenus avant mouvement pour les opérations sur lot ou groupe contenant</returns>
        public static IEnumerable<Guid> DonnerContenusAvantMvtOperationsSeulesIds(Intervention intervention)
        {
            List<OpeDetail> liste = new List<OpeDetail>();
            
            // Only interventions with no movement type contribute. Any other intervention yields
            // an empty sequence.
            if (intervention != null && StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                foreach (Operation operation in intervention.OperationsAvantMouvement)
                {
                    liste.AddRange(operation.Details);
                }
            }

            // Same rule as for movement details: a group contributes each of its contents, a
            // single vessel its own ContenuId.
            return ((liste.Where(opeDetail => !opeDetail.GroupeContenantsId.HasValue && opeDetail.ContenuId.HasValue))
                    .Select(opeDetail => opeDetail.ContenuId.Value))
                .Union(
                    (liste.SelectMany(opeDetail => opeDetail.ContenusDuGroupe, (opeDetail, contenuDuGroupe) => new { opeDetail, contenuDuGroupe })
                    .Where(a => a.opeDetail.GroupeContenantsId.HasValue)
                    .Select(a => a.contenuDuGroupe))
                );
        }

        /// <summary>
        /// Dis si le mouvement est effectué sur des groupes contenants
        /// </summary>
        /// <param name="intervention">intervention specifique</param>
        /// <returns>vrai si le mouvement est effectué sur des groupes contenants</returns>
        public static bool EstMouvementSurGroupesContenants(Intervention intervention)
        {
            // True as soon as one origin or destination detail targets a vessel group.
            return DonnerMvtsDetailsEnOrigine(intervention).Union(DonnerMvtsDetailsEnDestination(intervention)).Any(m => m.GroupeContenantsId.HasValue);
        }

        /// <summary>
        /// Dis si le mouvement de type operation est effectué sur des groupes contenants
        /// </summary>
        /// <param name="intervention">intervention specifique</param>
        /// <returns>vrai si le mouvement de type opération est effectué sur des groupes contenants</returns>
        public static bool EstOperationSeuleSurGroupesContenants(Intervention intervention)
        {
            bool res = false;
            // Only operations-only interventions are inspected; the loop stops at the first
            // operation that has a group detail.
            if (intervention != null && StringHelper.IsNullOrEmpty(intervention.TypeMvtId) && StringHelper.IsNullOrEmpty(intervention.TypeMvtId))
            {
                foreach (Operation operation in intervention.OperationsAvantMouvement)
                {

                    res = operation.Details.Any(opd => opd.GroupeContenantsId.HasValue);

                    if (res)
                    {
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Donner les identifiants des contenus destination apres mouvement
        /// </summary>
        /// <param name="intervention">intervention</param>
        /// <returns>liste des contenus apres mouvement</returns>
        public static IEnumerable<Guid> DonnerContenusDestinationApresMvtIds(Intervention intervention)
        {
            IEnumerable<MvtDetail> destinations = DonnerMvtsDetailsEnDestination(intervention);
            // Only destinations, after the movement; used to find the contents the movement
            // creates or updates.
            return (destinations.Where(mvtDetail => !mvtDetail.GroupeContenantsId.HasValue && mvtDetail.ContenuApresMvtId.HasValue)
                    .Select(mvtDetail => mvtDetail.ContenuApresMvtId.Value))
                .Union(
                    (destinations.SelectMany(mvtDetail => mvtDetail.ContenusDuGroupeApresMvt, (mvtDetail, contenuDuGroupe) => new {mvtDetail, contenuDuGroupe})
                    .Where(a => a.mvtDetail.GroupeContenantsId.HasValue)
                    .Select(a => a.contenuDuGroupe))
                );
        }

        #endregion

        #region Controles

        /// <summary>
        /// Retourner le controle que l'intervention doit posséder une date-heure ulterieure aux date-heures de tous les contenu utilisés dans cette intervention
        /// </summary>
        /// <param name="intervention">Intervention.</param>
        /// <param name="listeContenuListe">Liste des contenus.</param>
        /// <returns>Le résultat du contrôle.</returns>
        public static BusinessResult ControlerDateHeureInterventionPourListeContenuListe(Intervention intervention, IEnumerable<ContenuListe> listeContenuListe)
        {
            BusinessResult br = new BusinessResult();
            // With no contents to compare against, the check passes.
            if (intervention != null && !EnumerableHelper.IsNullOrEmpty(listeContenuListe))
            {
                DateTime DtHeureMax = DonnerDtHeureMaxPourListeContenuListe(listeContenuListe);
                // The intervention's date and time must not be earlier than the latest content
                // creation. An equal date and time passes.
                if (DateTime.Compare(DateTimeHelper.DonnerDateHeure(intervention.Dt, intervention.Heure), DtHeureMax) < 0)
                {
                    // The latest creation date is passed with the error so the message can show
                    // it.
                    br.AddError(BusinessErrorKindsCuverie.Interventions.AssociationDateHeureAnterieureDtCreationContenu, BusinessErrorResCuverie.Interventions.AssociationDateHeureAnterieureDtCreationContenu, DtHeureMax);
                }
            }

            return br;
        }

        /// <summary>
        /// Donner la date heure max parmi les contenulistes passées en paramètres
        /// Ne pas envoyer de liste Nulle ou vide.
        /// </summary>
        /// <param name="listeContenuListe">Liste des contenus.</param>
        /// <returns>La date time max.</returns>
        private static DateTime DonnerDtHeureMaxPourListeContenuListe(IEnumerable<ContenuListe> listeContenuListe)
        {
            // Starts at MinValue so that any real creation date replaces it. A null or empty list
            // would return MinValue.
            DateTime DtHeureMax = DateTime.MinValue;
            DateTime DtHeureTest;

            foreach (ContenuListe contenu in listeContenuListe)
            {
                DtHeureTest = DateTimeHelper.DonnerDateHeure(contenu.DtCreation, contenu.HeureCreation);
                if (DateTime.Compare(DtHeureMax, DtHeureTest) < 0)
                {
                    DtHeureMax = DtHeureTest;
                }
            }

            return DtHeureMax;
        }

        #endregion

        /// <summary>
        /// Donne la description d'un contenant d'un mouvement
        /// </summary>
        /// <param name="code">code du contenant</param>
        /// <param name="quantiteLitre">quantité en litre</param>
        /// <param name="param">paramétrage cuverie</param>
        /// <param name="currentCulture">culture info a utiliser (puisque les données viennent de la base et que toutes les bases n'utilisent pas les mêmes culture info</param>
        /// <returns>la description d'un contenant</returns>
        public static string DonnerDescriptionContenantMouvement(string code, decimal quantiteLitre, ParamUniteContenu param, IFormatProvider currentCulture)
        {
            // param is mandatory because both the conversion and the formatting depend on it.
            Requires.NotNull(param, "param");
            decimal quantite = ConversionQuantiteUnite.ConvertirQuantite(quantiteLitre, param);
            // The quantity follows the configured format and the supplied culture. The unit label
            // is glued to the number without a space, e.g. a code, then the quantity and unit in
            // parentheses.
            return code + " (" + quantite.ToString(param.FormatQuantiteContenu, currentCulture) + param.LibelleUniteContenu + ")";
        }
        #region Méthodes divers
        /// <summary>
        /// retourne vrai si on doit créer un mouvement de comptabilité matière pour le mouvement du type passé en parametre
        /// </summary>
        /// <param name="typeMvtID">le type du mouvement</param>
        /// <param name="estCuveAutonome">Booléen indiquant si la cuve est autonome</param>
        /// <returns>Vrai si on doit créer un mouvement de CM pour ce mouvement dans une Societe Integree</returns>
        public static bool EstMvtComptaMatACreer(string typeMvtID, bool estCuveAutonome)
        {
            // Only a chaptalisation on a vessel that is not autonomous produces a
            // material-accounting movement; every other type, or an autonomous vessel, produces
            // none.
            return !estCuveAutonome && string.Equals(typeMvtID, CuverieCst.TypeMvt.Chaptalisation, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
