using System.CodeDom.Compiler;
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Resources.Exceptions;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common.Domain;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
	/// <summary>
    /// Validateur qui permet de valider l'objet <see cref="OrdreFabricationUI"/>.
    /// </summary>
    public class OrdreFabricationUIView : EntityViewBase<OrdreFabricationUI>
    {
        #region EntityInstanceProperty

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="OrdreFabricationUIViewInstance"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabricationUI, OrdreFabricationUIView> OrdreFabricationUIViewInstance = new EntityInstanceProperty<OrdreFabricationUI, OrdreFabricationUIView>();
		#endregion
		#region EntityReferenceProperties

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="OrdreFabrication"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<OrdreFabricationUI, OrdreFabricationUIView, OrdreFabrication, OrdreFabricationView> OrdreFabricationProperty = new EntityReferenceProperty<OrdreFabricationUI, OrdreFabricationUIView, OrdreFabrication, OrdreFabricationView>(nameof(OrdreFabrication));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="Consommation"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<OrdreFabricationUI, OrdreFabricationUIView, NomencConso, NomencConsoView> ConsommationProperty = new EntityReferenceProperty<OrdreFabricationUI, OrdreFabricationUIView, NomencConso, NomencConsoView>(nameof(Consommation));
        #endregion
        static OrdreFabricationUIView()
        {
            OrdreFabricationUIViewInstance.SetDefaultValues += OrdreFabricationUIViewInstance_SetDefaultValues;
            OrdreFabricationView.OrdreFabricationViewInstance.Validating += (s, e) => (e.EntityView.ParentView as OrdreFabricationUIView)?.OrdreFabricationViewInstance_Validating(s, e);
        }

        public OrdreFabricationUIView()
        {
        }
        private void OrdreFabricationViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<OrdreFabrication, OrdreFabricationView> e)
        {
            if (Consommation.UneLigne(e.EntityView.Id) != null && Consommation.UneLigne(e.EntityView.Id).IsEditing)
            {
                if (Consommation.UneLigne(e.EntityView.Id).Validate(Windows.LocalizedResourceManager.UICulture))
                {
                    (Consommation.UneLigne(e.EntityView.Id)).EndEdit();
                }
            }
        }
        private static void OrdreFabricationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<OrdreFabricationUI, OrdreFabricationUIView> e)
        {
            if (e.NewEntity.Consommation == null)
            {
                e.NewEntity.Consommation = OrdreFabricationRules.InitialiserEntiteConsommation(e.EntityView.SocieteIdParDefaut, e.EntityView.DepotIdParDefaut);
            }
            if (e.NewEntity.OrdreFabrication == null)
            {
                e.NewEntity.OrdreFabrication = OrdreFabricationRules.InitialiserOrdreFabrication();
                e.NewEntity.Consommation.Ligne.Add(OrdreFabricationRules.InitialiserNomencConsoLigne(e.NewEntity.OrdreFabrication.Id));
            }
        }
        private Guid SocieteIdParDefaut
        {
            get
            {
                if (InfosDomaine != null)
                {
                    return InfosDomaine.SocieteId;
                }
                return Guid.Empty;
            }
        }
        private Guid DepotIdParDefaut
        {
            get
            {
                if (InfosDomaine != null)
                {
                    return InfosDomaine.DepotId;
                }
                return Guid.Empty;
            }
        }
        private InfosDomaine InfosDomaine
        {
            get
            {
                var infosDomaineResult = Module.InstanceFor<InfosDomaineUIService>(InfosDomaineUIService.DefaultDescription).DonnerElement();
                CheckBusinessResult(infosDomaineResult);
                return infosDomaineResult.Value;
            }
        }

		#region EntityReferenceProperties
		/// <summary>
		/// Obtient  ou définit l'objet <see cref="OrdreFabrication"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public OrdreFabricationView OrdreFabrication
        {
            get { return GetValue<OrdreFabricationView>(OrdreFabricationProperty); }

        }

        /// <summary>
        /// Obtient  ou définit l'objet <see cref="Consommation"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get { return GetValue<NomencConsoView>(ConsommationProperty); }

        }
		#endregion
    }

}
