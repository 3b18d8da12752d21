/*
 * Edits a MillesimeCarac together with its referenced Millesime, and keeps the characteristic code
 * in step with the trailing characters of the Millesime code. At initialization the millesime
 * length is read from the code composition element, or falls back to 4, and stored in
 * NbCaracDansCompoCode, which also caps CodeCaracteristique. The Changing handler on the Millesime
 * code saves the old suffix. The Changed handler then copies the new suffix into
 * CodeCaracteristique, but only while adding and only if the characteristic is null or still
 * equals that old suffix. NePasMontrerDansLesListes mirrors Millesime.Visibilite inverted, and
 * validation is handed to MillesimeCaracRules.Controler.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.Rights;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.RulesGestionCom.Produits;
using Lanlavik.GC.GestionCom.RulesGestionCom;

namespace Lanlavik.GC.GestionCom.Parametre.SaisieMillesime
{
    public class MillesimeCaracView : EntityViewBase<MillesimeCarac>
    {

        /// <summary>
        /// View-level flag holding the inverse of Millesime.Visibilite; it is read at
        /// initialization and written back to the Millesime when it changes.
        /// </summary>
        public static readonly ViewValueProperty<MillesimeCarac, MillesimeCaracView, bool> NePasMontrerDansLesListesProperty = new ViewValueProperty<MillesimeCarac, MillesimeCaracView, bool>("NePasMontrerDansLesListes");


        /// <summary>
        /// Fallback suffix length when no composition element is found; it is also the maximum
        /// length of the Millesime code.
        /// </summary>
        private const int NB_CAR_PAR_DEFAUT_MILLESIME = 4;

        /// <summary>
        /// Variable pour conserver le code de la caractéristique associée avant la modif
        /// (la modif, c'est que le codage du code a été modifié)
        /// </summary>
		/// <remarks>Permet, si le code initial suit le codage du code et si la caractéristique = le code initial
		/// de mettre à jour la caractéristique en fonction du nouveau codage du code</remarks>
        private string _codeCaractAssocieAuCodeMillesimeAvantModif;

        /// <summary>
        /// Number of trailing characters of the Millesime code that make up the characteristic
        /// code.
        /// </summary>
        private int _nbCaracDansCompoCode;

        public int NbCaracDansCompoCode
        {
            get { return _nbCaracDansCompoCode; }
            set
            {
                _nbCaracDansCompoCode = value;
                // MaxLength lives on the static descriptor, so setting it here changes the limit
                // for every MillesimeCaracView.
                CodeCaracteristiqueProperty.MaxLength = value;
            }
        }

        public MillesimeCaracView()
        {
            // Handlers are attached to static descriptors, so each constructed view adds its own
            // subscriptions.
            MillesimeCaracViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<MillesimeCarac, MillesimeCaracView>>(MillesimeViewInstance_Initialized);
            MillesimeCaracViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MillesimeCarac, MillesimeCaracView>>(MillesimeCaracViewInstance_SetDefaultValues);
            MillesimeCaracViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<MillesimeCarac, MillesimeCaracView>>(MillesimeCaracViewInstance_Validating);

            NePasMontrerDansLesListesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MillesimeCarac, MillesimeCaracView, bool>>(NePasMontrerDansLesListesProperty_Changed);

            // Changed and Changing work as a pair: Changing saves the old suffix before the value
            // moves, and Changed compares the characteristic against it.
            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string>>(CodeProperty_Changed);
            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string>>(CodeProperty_Changing);

            // The Millesime code is limited to 4 characters and filtered to
            // CommonCst.CARACTERES_CHIFFRE, set on the shared MillesimeView descriptor.
            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.MaxLength = NB_CAR_PAR_DEFAUT_MILLESIME;
            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.FilterChar = CommonCst.CARACTERES_CHIFFRE;

            CodeCaracteristiqueProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MillesimeCarac, MillesimeCaracView, string>>(CodeCaracteristiqueProperty_Changed);
        }

        /// <summary>
        /// Raises a warning, not an error, when the characteristic length differs from the
        /// element's NbCar. For example, NbCar 4 with code "12" reports a warning carrying "12". A
        /// null code, a null element or a failed lookup gives no warning.
        /// </summary>
        private void CodeCaracteristiqueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MillesimeCarac, MillesimeCaracView, string> e)
        {
            BusinessResult br;

            CompoCodeElement compoCode = ((IObjectProvider)Module).InstanceFor<CompoCodeUIService>(CompoCodeUIService.DefaultDescription).DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion.Millesime, out br);

            if (CheckBusinessResult(br) && compoCode != null)
            {
                if (e.EntityView.CodeCaracteristique != null && e.EntityView.CodeCaracteristique.Length != compoCode.NbCar)
                {
                    br.AddWarning(BusinessErrorKindsGestionCom.MillesimeCarac.LongueurCodeMillesimeDifferenteCompoCode,
                                   BusinessErrorResGestionCom.MillesimeCarac.LongueurCodeMillesimeDifferenteCompoCodeFmt,
                                   new object[] { e.EntityView.CodeCaracteristique });
                    // Second check so the warning just added is reported.
                    CheckBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// Saves the last _nbCaracDansCompoCode characters of the code before it changes. For
        /// example, with length 2 and current code "2019", it saves "19". An empty or shorter code
        /// stores null, so no characteristic can match it later.
        /// </summary>
        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string> e)
        {
            if (!string.IsNullOrEmpty(e.CurrentValue) && e.CurrentValue.Length >= _nbCaracDansCompoCode)
            {
                _codeCaractAssocieAuCodeMillesimeAvantModif = e.CurrentValue.Substring(e.CurrentValue.Length - _nbCaracDansCompoCode, _nbCaracDansCompoCode);
            }
            else
            {
                _codeCaractAssocieAuCodeMillesimeAvantModif = null;
            }
        }

        private void CodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string> e)
        {
            // The characteristic is derived from the code only while the entity is in the IsAdding
            // or IsAdded state.
            if (IsAdding || IsAdded)
            {
                // Skipped when the new code equals CodeSansMillesime, ignoring case. Otherwise the
                // characteristic is overwritten only if it is null or still equals the saved old
                // suffix, ignoring case, so a value the user typed by hand is kept.
                if (
                   (string.Compare(e.CurrentValue, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase) != 0)
                && (CodeCaracteristique == null || (_codeCaractAssocieAuCodeMillesimeAvantModif != null && string.Equals(_codeCaractAssocieAuCodeMillesimeAvantModif, CodeCaracteristique, StringComparison.OrdinalIgnoreCase))))
                {
                    // Requires the code to be strictly longer than the suffix length. For example,
                    // length 2 and new code "2021" set the characteristic to "21"; a code of
                    // exactly 2 characters is not copied.
                    if (!string.IsNullOrEmpty(e.CurrentValue) && e.CurrentValue.Length > _nbCaracDansCompoCode)
                    {
                        CodeCaracteristique = e.CurrentValue.Substring(e.CurrentValue.Length - _nbCaracDansCompoCode, _nbCaracDansCompoCode);
                    }
                }
            }

            // The label is filled from the full code only while it is still null, in any edit
            // state.
            if (LibelleCaracteristique == null && !string.IsNullOrEmpty(e.CurrentValue))
            {
                LibelleCaracteristique = e.CurrentValue;
            }
        }

        private void MillesimeCaracViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MillesimeCarac, MillesimeCaracView> e)
        {
            // Rules check the UpdatingEntity, and their messages are collected in
            // e.BusinessResult.
            MillesimeCaracRules.Controler(e.EntityView.UpdatingEntity, e.BusinessResult);
        }

        private void MillesimeCaracViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MillesimeCarac, MillesimeCaracView> e)
        {
            // A new characteristic gets a new Millesime that is visible, so
            // NePasMontrerDansLesListes starts false at initialization.
            e.NewEntity.Millesime = new Millesime();
            e.NewEntity.Millesime.Visibilite = true;
        }

        private void NePasMontrerDansLesListesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MillesimeCarac, MillesimeCaracView, bool> e)
        {
            // BeginEdit is called on the referenced Millesime before writing, so the Visibilite
            // change is part of its edit; a true flag sets Visibilite to false.
            e.EntityView.Millesime.BeginEdit();
            e.EntityView.Millesime.Visibilite = (!e.CurrentValue);
        }

        private void MillesimeViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MillesimeCarac, MillesimeCaracView> e)
        {
            e.EntityView.NePasMontrerDansLesListes = (!e.EntityView.Millesime.Visibilite);
            if (e.EntityView.Module != null)
            {
                BusinessResult br;
                // This lookup goes through ProduitDataProvider, and a failing result is thrown
                // here instead of being reported.
                CompoCodeElement compoCode = ((IObjectProvider)e.EntityView.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CompoCodeUIService.DonnerElementSuivantNotion(ProduitCst.CompoCodeNotion.Millesime, out br);
                ThrowBusinessResult(br);

                if (compoCode != null)
                {
                    e.EntityView.NbCaracDansCompoCode = compoCode.NbCar;
                }
                else
                {
                    e.EntityView.NbCaracDansCompoCode = NB_CAR_PAR_DEFAUT_MILLESIME;
                }
            }
            else
            {
                // Without a module no lookup is possible, so the fallback length of 4 is used.
                e.EntityView.NbCaracDansCompoCode = NB_CAR_PAR_DEFAUT_MILLESIME;
            }
        }


        public bool NePasMontrerDansLesListes
        {
            get { return GetValue<bool>(NePasMontrerDansLesListesProperty); }
            set { SetValue<bool>(NePasMontrerDansLesListesProperty, value); }
        }

        /// <summary>
        /// DependOn ties this value to IsAdded and IsAdding. The code allows Modification only in
        /// those states, and Consultation otherwise.
        /// </summary>
        [DependOn("IsAdded")]
        [DependOn("IsAdding")]
        public RightType CodeCaracteristiqueRightType
        {
            get
            {
                if (IsAdded || IsAdding)
                {
                    return RightType.Modification;
                }
                else
                {
                    return RightType.Consultation;
                }
            }
        }

        public static readonly EntityInstanceProperty<MillesimeCarac, MillesimeCaracView> MillesimeCaracViewInstance = new EntityInstanceProperty<MillesimeCarac, MillesimeCaracView>();
        public static readonly EntityValueProperty<MillesimeCarac, MillesimeCaracView, string> CodeCaracteristiqueProperty = new EntityValueProperty<MillesimeCarac, MillesimeCaracView, string>("CodeCaracteristique");
        /// <summary>
        /// Reference to the Millesime; its property below has only a getter, and the instance comes
        /// from SetDefaultValues.
        /// </summary>
        public static readonly EntityReferenceProperty<MillesimeCarac, MillesimeCaracView, Lanlavik.GC.ComptaMat.Parametre.Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView> MillesimeProperty = new EntityReferenceProperty<MillesimeCarac, MillesimeCaracView, Lanlavik.GC.ComptaMat.Parametre.Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView>("Millesime");
        public static readonly EntityValueProperty<MillesimeCarac, MillesimeCaracView, string> LibelleCaracteristiqueProperty = new EntityValueProperty<MillesimeCarac, MillesimeCaracView, string>("LibelleCaracteristique");

        public string CodeCaracteristique
        {
            get { return GetValue<string>(CodeCaracteristiqueProperty); }
            set { SetValue<string>(CodeCaracteristiqueProperty, value); }
        }

        public Lanlavik.GC.ComptaMat.Parametre.MillesimeView Millesime
        {
            get { return GetValue<Lanlavik.GC.ComptaMat.Parametre.MillesimeView>(MillesimeProperty); }
        }

        public string LibelleCaracteristique
        {
            get { return GetValue<string>(LibelleCaracteristiqueProperty); }
            set { SetValue<string>(LibelleCaracteristiqueProperty, value); }
        }


    }
}
