using CFGIP.General.Entities;
using Lanlavik.GC.ComptaMat.Client;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Droits;
using Lanlavik.GC.GestionCom.Global.UIEntities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Ventes;
using IW;
using IW.Data.Common;
using IW.Data.MonoSociete;
using IW.Data.MonoSociete.Distribue;
using IW.Windows.Prototype;
using IW.Windows.Prototype.Operations;
using IW.Windows.Prototype.Presentation;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.CodeGeneration;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Windows.Security;
using IW.Security;
using IW.Windows.Data.Data;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    /// <summary>
    /// Classe MisesBtView.
    /// </summary>
    public partial class MisesBtView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBt>
    {
        #region Calculs de quantité
        /// <summary>
        /// Mise à jour du coût unitaire du produit utilisé
        /// </summary>
        public void MAJPrixUnitaire()
        {
            if (ParamStock != null && ParamStock.ValorisationStock && ProduitUtilise != null)
            {
                Guid? condiID = (Module as SaisieMisesBtModule).CondiVracId;
                if (!String.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    condiID = ProduitUtilise.CondiProduitId;
                }

                if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.FIFO)
                    PuUtilise = PrixRevientUIService.RecupererPrixRevient(ProduitUtilise.Id,
                                                                 ProduitUtilise.TypeProduitId,
                                                                    DepotUtilise.Id,
                                                                    SocieteId,
                                                                    condiID, MillesimeId, CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, ProduitUtilise, FamArtUtilise, VinAlcUtilise);
                else
                PuUtilise = PrixRevientUIService.RecupererPMPA(ProduitUtilise.Id, 
                                                                 DepotUtilise.Id, 
                                                                 SocieteId, 
                                                                 condiID, MillesimeId, CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, ProduitUtilise, FamArtUtilise, VinAlcUtilise);
                
            }
        }

        #region Gestion de l'affichage écart
        /// <summary>
        /// ViderContenantsEtContenus
        /// </summary>
        public void ViderContenantsEtContenus()
        {
            ListeContenantId.Clear();
            ListeContenuId.Clear();
        }
        /// <summary>
        /// Natures des volumes modifiables de la mise en bouteille
        /// </summary>
        private enum NatureVolumeModifie
        {
            EnCave,
            VracUtilise,
            VracRestant,
            VinObtenu,
            Ecart,
            Additions
        }
        #endregion

        #endregion

        #region Propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get
            {
                return this.GetValue<string>(CommentaireProperty);
            }
            set
            {
                this.SetValue<string>(CommentaireProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CuveeUtiliseId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CuveeUtiliseIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CuveeUtiliseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Degre
        {
            get
            {
                return this.GetValue<System.Nullable<double>>(DegreProperty);
            }
            set
            {
                this.SetValue<System.Nullable<double>>(DegreProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Dt
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DtProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DtProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtDebut
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DtDebutProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DtDebutProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtSysteme
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DtSystemeProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DtSystemeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmbouteilleurId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(EmbouteilleurIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(EmbouteilleurIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmplacementUtiliseId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(EmplacementUtiliseIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(EmplacementUtiliseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstMiseSynchroniseeAvecCuve
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(EstMiseSynchroniseeAvecCuveProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(EstMiseSynchroniseeAvecCuveProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Heure
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(HeureProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(HeureProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LiesContenantId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LiesContenantIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LiesContenantIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LiesContenuId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LiesContenuIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LiesContenuIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeCollaborateursId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeCollaborateursIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeCollaborateursIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeContenantId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeContenantIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeContenantIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeContenuId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeContenuIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeContenuIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotUtiliseId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LotUtiliseIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LotUtiliseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(MillesimeIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(MillesimeIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid MvtComptaMatId
        {
            get
            {
                return this.GetValue<System.Guid>(MvtComptaMatIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(MvtComptaMatIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid MvtStockId
        {
            get
            {
                return this.GetValue<System.Guid>(MvtStockIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(MvtStockIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrCuve
        {
            get
            {
                return this.GetValue<string>(NrCuveProperty);
            }
            set
            {
                this.SetValue<string>(NrCuveProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrOrdreFabrication
        {
            get
            {
                return this.GetValue<string>(NrOrdreFabricationProperty);
            }
            set
            {
                this.SetValue<string>(NrOrdreFabricationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NrPiece
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(NrPieceProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(NrPieceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> OrdreFabricationId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(OrdreFabricationIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(OrdreFabricationIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitUtiliseDepotId
        {
            get
            {
                return this.GetValue<System.Guid>(ProduitUtiliseDepotIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProduitUtiliseDepotIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitUtiliseId
        {
            get
            {
                return this.GetValue<System.Guid>(ProduitUtiliseIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProduitUtiliseIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> PuUtilise
        {
            get
            {
                return this.GetValue<System.Nullable<double>>(PuUtiliseProperty);
            }
            set
            {
                this.SetValue<System.Nullable<double>>(PuUtiliseProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
            get
            {
                return this.GetValue<System.Guid>(SocieteIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(SocieteIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid VinObtenuDepotId
        {
            get
            {
                return this.GetValue<System.Guid>(VinObtenuDepotIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(VinObtenuDepotIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> VolEnCave
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(VolEnCaveProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(VolEnCaveProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> VolUtilise
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(VolUtiliseProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(VolUtiliseProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public EmbouteilleurView Embouteilleur
        {
            get
            {
                return this.GetValue<EmbouteilleurView>(EmbouteilleurProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MisesBtProduitAdditionnelView> ProduitsAdditionnels
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<MisesBtProduitAdditionnelView>>(ProduitsAdditionnelsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MisesBtLiqueurView> Liqueurs
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<MisesBtLiqueurView>>(LiqueursProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MisesBtEcartsView> Ecarts
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<MisesBtEcartsView>>(EcartsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MisesBtDetailsView> Details
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<MisesBtDetailsView>>(DetailsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ProduitObtenuId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(ProduitObtenuIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(ProduitObtenuIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeObtenuId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(MillesimeObtenuIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(MillesimeObtenuIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CuveeObtenueId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(CuveeObtenueIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(CuveeObtenueIdProperty, value);
            }
        }
        #endregion
    }
}
