using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using CompilerServices = System.Runtime.CompilerServices;
 
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers {
    public class BanquesUIView : EntityViewBase<BanquesUI> {
        #region Constructor

        /// <summary>
        /// Default internal constructor.
        /// </summary>
        public BanquesUIView() : base() {
            BanquesUIViewInstance.Validating += this.BanquesUIViewInstance_Validating;

            CompteBancaireUIView.DefautProperty.Changed += DefautProperty_Changed;
        }
        #endregion

        private void DefautProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaireUI, CompteBancaireUIView, bool?> e)
        {
            // Seuls les comptes de cette vue sont concernés
            if (e.EntityView.ParentView != this)
                return;
            // Mise à jour des autres comptes
            if(e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value)
                {
                    foreach (CompteBancaireUIView compte in this.ListeComptesBancairesUI)
                    {
                        // Le compte courant a déjà été mis à jour par son propre DefautProperty_Changed
                        if (!Equals(e.EntityView.Id, compte.Id))
                        {
                            // Si le compte est en cours d'édition, on modifie directement la valeur de la propriété
                            if (compte.IsEditing)
                            {
                                compte.Defaut = false;
                            }
                            // Sinon, il ne faut pas passer l'édition de l'objet pour mettre sa propriété à jour
                            else
                            {
                                compte.SetValueWithoutEdit(CompteBancaireUIView.DefautProperty, false);
                            }
                        }
                    }
                }
            }
        }

        private void BanquesUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BanquesUI, BanquesUIView> e)
        {
          BusinessResult BusinessResult = new BusinessResult();
            
          // Si au moins un compte se trouve dans la liste
          if (e.EntityView.ListeComptesBancairesUI.Any())
          {
              // Vérification qu'un compte est bien indiqué par défaut
              if (!e.EntityView.ListeComptesBancairesUI.Any(cpt => cpt.Defaut.HasValue && cpt.Defaut.Value))
              {
                  BusinessResult.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteParDefautObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteParDefautObligatoire);
              }
          }

          // Contrôle métier
          e.EntityView.CheckBusinessResult(BusinessResult);
			              
        }
        #region public properties

        /// <summary>
        /// Indique s'il faut voir les comptes clôturés
        /// </summary>
        public bool VoirCompteClotures{
            [CompilerServices.MethodImpl(CompilerServices.MethodImplOptions.AggressiveInlining)]
            get
            {
                return this.GetValue<bool>(BanquesUIView.VoirCompteCloturesProperty);
            }
            [CompilerServices.MethodImpl(CompilerServices.MethodImplOptions.AggressiveInlining)]
            set
            {
                this.SetValue(BanquesUIView.VoirCompteCloturesProperty, value);
            }
        }
        /// <summary>
        /// Identifiant du compte bancaire active
        /// </summary>
        public Guid CompteBancaireId{
            [CompilerServices.MethodImpl(CompilerServices.MethodImplOptions.AggressiveInlining)]
            get
            {
                return this.GetValue<Guid>(BanquesUIView.CompteBancaireIdProperty);
            }
            [CompilerServices.MethodImpl(CompilerServices.MethodImplOptions.AggressiveInlining)]
            set
            {
                this.SetValue(BanquesUIView.CompteBancaireIdProperty, value);
            }
        }

        #region Properties on entity

        


        /// <summary>
        /// Internal property to access to ListeComptesBancairesUI
        /// </summary>
        [GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
        public ListView<CompteBancaireUIView> ListeComptesBancairesUI {
            [CompilerServices.MethodImpl( CompilerServices.MethodImplOptions.AggressiveInlining )]
            get {
                return this.GetValue(BanquesUIView.ListeComptesBancairesUIProperty);
            }
        }
        /// <summary>
        /// Internal property to access to IdFictifOutils
        /// </summary>
        [GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
        public Guid IdFictifOutils {
            [CompilerServices.MethodImpl( CompilerServices.MethodImplOptions.AggressiveInlining )]
            get {
                return this.GetValue(BanquesUIView.IdFictifOutilsProperty);
            }
            [CompilerServices.MethodImpl( CompilerServices.MethodImplOptions.AggressiveInlining )]
            set {
                this.SetValue(BanquesUIView.IdFictifOutilsProperty, value);
            }
        }
        #endregion

        #endregion
        #region property static
        /// <summary>
        /// Property static VoirCompteClotures.
        /// </summary>
        public static readonly ViewBase<BanquesUI>.ViewValueProperty<BanquesUIView , bool > VoirCompteCloturesProperty = new ViewBase<BanquesUI>.ViewValueProperty<BanquesUIView , bool >("VoirCompteClotures");
        /// <summary>
        /// ObjectProperty staticProperty allowing to declare one time the watched element on BanquesUIView EntityProperty.
        /// </summary>
        /// <remarks>It allows to catch event and valid the property.</remarks>
        [GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
        public static readonly EntityInstanceProperty<BanquesUI, BanquesUIView> BanquesUIViewInstance = new EntityInstanceProperty<BanquesUI, BanquesUIView>();
        /// <summary>
        /// Property static CompteBancaireId.
        /// </summary>
        public static readonly ViewBase<BanquesUI>.ViewValueProperty<BanquesUIView , Guid > CompteBancaireIdProperty = new ViewBase<BanquesUI>.ViewValueProperty<BanquesUIView , Guid >("CompteBancaireId");
        /// <summary>
        /// EntityListProperty staticProperty allowing to declare one time the watched element on BanquesUIView EntityProperty.
        /// </summary>
        /// <remarks>It allows to catch event and valid the property.</remarks>
        [GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
        public static readonly EntityListProperty<BanquesUI, BanquesUIView , CompteBancaireUI, CompteBancaireUIView> ListeComptesBancairesUIProperty = new EntityListProperty<BanquesUI, BanquesUIView , CompteBancaireUI, CompteBancaireUIView>("ListeComptesBancairesUI");
        /// <summary>
        /// EntityValueProperty staticProperty allowing to declare one time the watched element on BanquesUIView EntityProperty.
        /// </summary>
        /// <remarks>It allows to catch event and valid the property.</remarks>
        [GeneratedCodeAttribute( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" )]
        public static readonly EntityValueProperty<BanquesUI, BanquesUIView , Guid > IdFictifOutilsProperty = new EntityValueProperty<BanquesUI, BanquesUIView , Guid >("IdFictifOutils");

        #endregion
        
    }
}
