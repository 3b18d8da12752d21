/*
 * Holds the state of the capsule type change as view properties: origin type, destination type and
 * selected capsule ids. It also carries out the change. OnInitialized resets that state and opens
 * an edit. LancerMiseAJour loads the origin capsules and tax entries and validates the requested
 * change, letting the user override one kind of failure. It then updates the parameter service and
 * the interop side in that order, stopping at the first failed update. Every step's BusinessResult
 * is merged into one result, which is checked and returned as a boolean.
 */
#region using

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using System.Windows;
using IServiceProvider = Lanlavik.ServiceModel.IServiceProvider;

#endregion

namespace Lanlavik.GC.GestionCom.Assistance
{
    public class SaisieMiseAJourTypeCapsuleModule : UICustomModule<MiseAJourTypeCapsuleUI>
    {
        #region Champs statiques

        #region TypeCapsuleOrigineProperty

        /// <summary>
        ///   Identifies the <see cref="TypeCapsuleOrigine"/> property.
        /// </summary>
        /// <seealso cref="TypeCapsuleOrigine"/>
        public static readonly ViewValueProperty<SaisieMiseAJourTypeCapsuleModule, CapsuleListeCst.TypeCapsuleListeEnum> TypeCapsuleOrigineProperty = new ViewValueProperty<SaisieMiseAJourTypeCapsuleModule, CapsuleListeCst.TypeCapsuleListeEnum>("TypeCapsuleOrigine", CapsuleListeCst.TypeCapsuleListeEnum.Stock);

        #endregion TypeCapsuleOrigineProperty

        #region TypeCapsuleDestinationProperty

        /// <summary>
        ///   Identifies the <see cref="TypeCapsuleDestination"/> property.
        /// </summary>
        /// <seealso cref="TypeCapsuleDestination"/>
        public static readonly ViewValueProperty<SaisieMiseAJourTypeCapsuleModule, CapsuleListeCst.TypeCapsuleListeEnum> TypeCapsuleDestinationProperty = new ViewValueProperty<SaisieMiseAJourTypeCapsuleModule, CapsuleListeCst.TypeCapsuleListeEnum>("TypeCapsuleDestination", CapsuleListeCst.TypeCapsuleListeEnum.Stock);
        #endregion TypeCapsuleDestinationProperty

        #region CapsulesProperty

        /// <summary>
        ///   Identifies the <see cref="Capsules"/> property.
        /// </summary>
        /// <seealso cref="Capsules"/>
        public static readonly EntityListPrimitiveProperty<SaisieMiseAJourTypeCapsuleModule, Guid> CapsulesProperty = new EntityListPrimitiveProperty<SaisieMiseAJourTypeCapsuleModule, Guid>("Capsules");

        #endregion CapsulesProperty

        #endregion Static fields

        #region Properties
        /// <summary>
        /// Donne ou défini le type des capsules d'origine.
        /// </summary>
        public CapsuleListeCst.TypeCapsuleListeEnum TypeCapsuleOrigine
        {
            get { return this.GetValue(TypeCapsuleOrigineProperty); }
            set { this.SetValue(TypeCapsuleOrigineProperty, value); }
        }
        /// <summary>
        /// Donne ou défini le type des capsules destination.
        /// </summary>
        public CapsuleListeCst.TypeCapsuleListeEnum TypeCapsuleDestination
        {
            get { return this.GetValue(TypeCapsuleDestinationProperty); }
            set { this.SetValue(TypeCapsuleDestinationProperty, value); }
        }
        /// <summary>
        /// Donnes ou défini les capsules sélectionné
        /// </summary>
        public IList<Guid> Capsules
        {
            get { return this.GetValue(CapsulesProperty); }
            set { this.SetValue(CapsulesProperty, value); }
        }
        #endregion Properties

        #region Methodes
        /// <inheritdoc/>
        public override void OnInitialized()
        {
            // Both types start at Stock, the same default the property registrations use, so a
            // fresh dialog has equal origin and destination until the user changes one.
            TypeCapsuleOrigine = CapsuleListeCst.TypeCapsuleListeEnum.Stock;
            TypeCapsuleDestination = CapsuleListeCst.TypeCapsuleListeEnum.Stock;
            // Empties the existing selection list in place rather than assigning a new one.
            Capsules.Clear();
            this.BeginEdit();
        }

        public bool LancerMiseAJour()
        {
            BusinessResult result = new BusinessResult();
            Wait wait = new Wait();
            BusinessResult listeCapsuleResult;
            // Loads capsules of the origin type, used below to turn the selected ids into codes. A
            // load failure is merged into result, but the update itself is gated only on
            // typeIdentiqueCaps.
            List<Capsule> listeCapsule = this.InstanceFor<CapsuleUIService>().DonnerListeParType(TypeCapsuleOrigine, out listeCapsuleResult);
            result.Merge(listeCapsuleResult);

            BusinessResult listeEntrFiscResult;
            // Materialized with ToList so the entry count can be tested and the list passed to the
            // change check.
            List<EntrFisc> listeEntrFisc = this.InstanceFor<EntrFiscUIService>().DonnerListe(out listeEntrFiscResult).ToList();
            result.Merge(listeEntrFiscResult);

            // Converts the list enum into the parameter enum that the rules and both update
            // services take.
            ParametreCst.TypeCapsuleEnum typeCapsuleOrigine = CapsuleRules.ConvertirEnTypeCapsule(this.TypeCapsuleOrigine);
            ParametreCst.TypeCapsuleEnum typeCapsuleDestination = CapsuleRules.ConvertirEnTypeCapsule(this.TypeCapsuleDestination);

            // Only the selected ids are mapped, each looked up among the origin-type capsules; the
            // update services receive codes, not ids.
            List<string> capsulesSelectionnees = CapsuleRules.DonnerCodesCapsules(this.Capsules.ToList(), listeCapsule);

            // First gate: the origin and destination types must pass this difference check before
            // the per-entry check runs at all.
            BusinessResult typeIdentiqueCaps = CapsuleRules.ControlerSourceDestinationDifferent(typeCapsuleOrigine, typeCapsuleDestination);
            result.Merge(typeIdentiqueCaps);

            if (typeIdentiqueCaps.IsSuccess == true)
            {
                // Merged into the same result object, so typeIdentiqueCaps fails if either check
                // failed.
                typeIdentiqueCaps.Merge(CapsuleRules.ControlerChangementTypeCapsulePossible(listeEntrFisc, typeCapsuleOrigine, typeCapsuleDestination));
                // The short-circuit shows the Yes/No prompt only with more than one tax entry and
                // a failed check. Example: three entries, the check fails, the user answers Yes,
                // and the failing result is replaced by a new BusinessResult. With No, or with a
                // single entry, the failure stays and is merged below.
                if (listeEntrFisc.Count > 1
                    && typeIdentiqueCaps.IsSuccess == false
                    && DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Assistance.SaisieMiseAJourCapsuleForm.ModePaiementDifferent"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    typeIdentiqueCaps = new BusinessResult();
                }
                // Merged after the prompt, so a failure the user overrode never reaches result.
                result.Merge(typeIdentiqueCaps);
            }

            if (typeIdentiqueCaps.IsSuccess == true)
            {
                // The countdown wait covers only the service calls and is stopped in finally even
                // if one of them throws.
                wait.Start(WaitDialogMode.Countdown);
                try
                {
                    // The parameter-side change runs first; the interop update runs only if it
                    // succeeded.
                    BusinessResult miseAJourCapsules = ServiceProviderHelper<IComptaMatParamFixeService>.Instance.ChangerTypeCapsule(typeCapsuleOrigine, capsulesSelectionnees, typeCapsuleDestination);
                    result.Merge(miseAJourCapsules);
                    if (miseAJourCapsules.IsSuccess == true)
                    {
                        BusinessResult miseAJourGless = UtilitaireInteropServiceProxy.Instance.MettreAJourTypesCapsules(typeCapsuleOrigine, capsulesSelectionnees, typeCapsuleDestination);
                        result.Merge(miseAJourGless);
                        if (miseAJourGless.IsSuccess == true)
                        {
                            // Reached only when both updates succeeded; the capsule UI service's
                            // list is invalidated after the types change.
                            this.InstanceFor<CapsuleUIService>().InvaliderListe();
                        }
                    }
                }
                finally
                {
                    wait.Stop();
                }
            }

            // Checks every merged outcome, including list loading and validation, before the
            // boolean is returned to the form.
            this.CheckBusinessResult(result);

            return result.IsSuccess;
        }
        #endregion Methodes
    }
}
