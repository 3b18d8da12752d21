using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContracts;
using Lanlavik.GC.GestionCom.Stock.SaisieMutage;
using GC.GestionCom.Entities;
using GC.GestionCom.Contracts;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMutage
{
    public class MutageUIView : EntityViewBase<MutageUI>
    {
        #region Constructeur

        public MutageUIView()
        {
            MutageUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MutageUI, MutageUIView>>(this.MutageUIViewInstance_SetDefaultValues);
            CommentaireProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<MutageUI, MutageUIView, String>>(this.CommentaireProperty_Changed);
        }

        #endregion

        #region Propriétés

        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult _statutOpUIServiceResult;
                InfosDomaine _infosDomaine = base.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out _statutOpUIServiceResult);
                CheckBusinessResult(_statutOpUIServiceResult);
                return _infosDomaine;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return base.GetValue<string>(CommentaireProperty); }
            set { base.SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get { return base.GetValue<NomencConsoView>(ConsommationProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MutageView Mutage
        {
            get { return base.GetValue<MutageView>(MutageProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MutageUI, MutageUIView> MutageUIViewInstance = new EntityInstanceProperty<MutageUI, MutageUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageUI, MutageUIView, string> CommentaireProperty = new EntityValueProperty<MutageUI, MutageUIView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MutageUI, MutageUIView, NomencConso, NomencConsoView> ConsommationProperty = new EntityReferenceProperty<MutageUI, MutageUIView, NomencConso, NomencConsoView>("Consommation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<MutageUI, MutageUIView, Mutage, MutageView> MutageProperty = new EntityReferenceProperty<MutageUI, MutageUIView, Mutage, MutageView>("Mutage");

        #endregion

        #region Evénements

        private void CommentaireProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<MutageUI, MutageUIView, String> e)
        {
            if (e.EntityView != this)
                return;

            if (!this.Mutage.IsEditing)
                this.Mutage.BeginEdit();

            this.Mutage.Commentaire = e.CurrentValue;
        }

        #endregion

        #region Actions

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private void MutageUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<MutageUI, MutageUIView> e)
        {

            if (e.NewEntity.Mutage == null)
                e.NewEntity.Mutage = new Mutage();

            e.NewEntity.Mutage.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
            e.NewEntity.Mutage.SocieteId = InfosDomaine.SocieteId;
            e.NewEntity.Mutage.DepotId = e.EntityView.InfosDomaine.DepotId;

            e.NewEntity.Consommation = MutageRules.InitialiserEntiteConsommation(InfosDomaine.SocieteId, InfosDomaine.DepotId);

            e.NewEntity.Consommation.Ligne.Add(MutageRules.InitialiserNomencConsoLigne(e.EntityView.Mutage.Id));
        }

        #endregion

    }
}
