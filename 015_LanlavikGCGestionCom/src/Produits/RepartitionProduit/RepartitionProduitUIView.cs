using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;
using System.Windows.Markup;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Produits.RepartitionProduit
{
    public class RepartitionProduitUIView : EntityViewBase<RepartitionProduitUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepartitionProduitUI, RepartitionProduitUIView> RepartitionProduitUIViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Produits.RepartitionProduit.RepartitionProduitUI, RepartitionProduitUIView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ProduitBaseView ProduitChampagne
        {
            get
            {
                return GetValue<ProduitBaseView>(ProduitChampagneProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RepartitionProduitUI, RepartitionProduitUIView, ProduitBase, ProduitBaseView> ProduitChampagneProperty = new EntityReferenceProperty<RepartitionProduitUI, RepartitionProduitUIView, ProduitBase, ProduitBaseView>("ProduitChampagne");

        /// <summary>
        /// Dernière vue abonnée aux événements statiques (la fenêtre est modale).
        /// </summary>
        private static RepartitionProduitUIView vueAbonnee;

        public RepartitionProduitUIView()
        {
            if (vueAbonnee != null)
            {
                FamArtLookupModule.LookupEvents[ProduitCaracteristiqueView.FamilleIdProperty].Initialize -= vueAbonnee.RepartitionProduitUIView_Initialize;
                RepartitionProduitUIViewInstance.SetDefaultValues -= vueAbonnee.RepartitionProduitUIViewInstance_SetDefaultValues;
            }
            vueAbonnee = this;
            FamArtLookupModule.LookupEvents[ProduitCaracteristiqueView.FamilleIdProperty].Initialize += RepartitionProduitUIView_Initialize;
            RepartitionProduitUIViewInstance.SetDefaultValues += RepartitionProduitUIViewInstance_SetDefaultValues;

            ProduitCaracteristiqueView.FamilleIdProperty.IsNullable = false;
        }

        void RepartitionProduitUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepartitionProduitUI, RepartitionProduitUIView> e)
        {
            e.IsRecordable = true;
        }

        /// <summary>
        /// Surcharge du paramétrage
        /// </summary>
        void RepartitionProduitUIView_Initialize(object sender, InitializeLookupModuleEventArgs<FamArtLookupFilter> e)
        {
            // Lancer forcément sur la famille Vin & Alcool
            e.Params.TypeArticle = ProduitCst.TypeArticle.Produit;
            e.Params.AfficherCode = true;

            BusinessResult<FamArt> resultFam = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(ProduitChampagne.ProduitCaracteristique.FamilleId ?? Guid.Empty);
            if (CheckBusinessResult(resultFam) && resultFam.Value != null)
            {
                BusinessResult<VinAlc> libVinAlc = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(resultFam.Value.VinAlcId);
                if (CheckBusinessResult(libVinAlc) && libVinAlc.Value != null)
                {
                    e.Params.EstReserve = libVinAlc.Value.EstReserve;
                    e.Params.EstMillesime = libVinAlc.Value.Millesime;

                    if (libVinAlc.Value.InaoAppelationId.HasValue)
                    {
                        e.Params.ListeAppellationINAO.Add(libVinAlc.Value.InaoAppelationId.Value);
                    }
                    else
                    {
                        e.Params.ListeAppellationINAO.AddRange(new List<int>() { ParametreCst.InaoAppellation.AOP_CHAMPAGNE, ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE });
                    }
                }
            }
        }

        [DependOn("ProduitChampagne.ProduitCaracteristique.FamilleId")]
        public string LibelleFamille
        {
            get
            {
                if (!ProduitChampagne.ProduitCaracteristique.FamilleId.IsNullOrEmpty())
                {
                    BusinessResult<FamArt> resultFam = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(ProduitChampagne.ProduitCaracteristique.FamilleId.Value);
                    if (Module.CheckBusinessResult(resultFam))
                    {
                        return resultFam.Value.Libelle;
                    }
                }
                return string.Empty;
            }
        }
    }
}
