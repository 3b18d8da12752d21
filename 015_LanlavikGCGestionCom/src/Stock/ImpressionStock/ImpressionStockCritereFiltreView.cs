using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Lanlavik.Windows.Base;
using Lanlavik.Windows.Base.Behaviors;
using Lanlavik.Windows.Base.Converters;
using Lanlavik.Windows.Base.Navigation;
using Lanlavik.Windows.Base.Pager;
using Lanlavik.Windows.Business.Core;
using Lanlavik.Windows.Business.Database.Fluent.Language;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Dao;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Service;
using System.Windows.Controls.DataVisualization.Charting;
using Lanlavik.Windows.Base.Session;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Views;
using static Lanlavik.GC.GestionCom.Stock.StockCst;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock

{
    public class ImpressionStockCritereFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.ImpressionStockCritereFiltre>
	{
        #region Membres

        private LstIdTechniqueCollection _lstSocietes;
        private LstIdTechniqueCollection _lstDepots;
        private LstIdTechniqueCollection _lstEmplacements;

        #endregion

        #region Proprietés

        public LstIdTechniqueCollection LstSocietes
        {
            get
            {
                return _lstSocietes;
            }
            set
            {
                _lstSocietes = value;
            }
        }

        public LstIdTechniqueCollection LstDepots
        {
            get
            {
                return _lstDepots;
            }
            set
            {
                _lstDepots = value;
                RaisePropertyChanged("LstDepots");
            }
        }

        public LstIdTechniqueCollection LstEmplacements
        {
            get
            {
                return _lstEmplacements;
            }
            set
            {
                _lstEmplacements = value;
                RaisePropertyChanged("LstEmplacements");
            }
        }

        #endregion

        #region Constructeur

        public ImpressionStockCritereFiltreView()
		{
            ImpressionStockCritereFiltreViewInstance.Initialized += ImpressionFiltresViewInstance_Initialized;
            ImpressionStockCritereFiltreViewInstance.Validating += ImpressionFiltresViewInstance_Validating;
        }

        #endregion

        #region Méthodes

        private void ImpressionFiltresViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView> e)
        {
        }

        private void ImpressionFiltresViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView> e)
        {
            LstDepots = new LstIdTechniqueCollection();
            LstSocietes = new LstIdTechniqueCollection();
            LstEmplacements = new LstIdTechniqueCollection();

            if (base.Entity.Depots != null && LstDepots != null)
            {
                foreach (Guid dep in base.Entity.Depots)
                {
                    LstDepots.Add(dep);
                }
            }

            if (base.Entity.Societes != null && LstSocietes != null)
            {
                foreach (Guid soc in base.Entity.Societes)
                {
                    LstSocietes.Add(soc);
                }
            }

            if (base.Entity.Emplacements != null && LstEmplacements != null)
            {
                foreach (Guid empl in base.Entity.Emplacements)
                {
                    LstEmplacements.Add(empl);
                }
            }
        }

        #endregion

        #region Generated Code

		/// <summary>
		/// Accesses the ImpressionStockCritereFiltreViewInstance entity property.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView> ImpressionStockCritereFiltreViewInstance = new EntityInstanceProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView>();

		/// <summary>
		/// Accesses the DateDebut entity property value.
		/// </summary>
		/// <value> The DateDebut property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateDebut
		{
			get
			{
				return GetValue(DateDebutProperty);
			}
			set
			{
				SetValue(DateDebutProperty, value);
			}
		}

		/// <summary>
		/// Defines the DateDebut entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, DateTime?> DateDebutProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, DateTime?>("DateDebut");

		/// <summary>
		/// Accesses the DateFin entity property value.
		/// </summary>
		/// <value> The DateFin property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateFin
		{
			get
			{
				return GetValue(DateFinProperty);
			}
			set
			{
				SetValue(DateFinProperty, value);
			}
		}

		/// <summary>
		/// Defines the DateFin entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, DateTime?> DateFinProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, DateTime?>("DateFin");

		/// <summary>
		/// Accesses the TypeArtVA entity property value.
		/// </summary>
		/// <value> The TypeArtVA property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? TypeArtVA
		{
			get
			{
				return GetValue(TypeArtVAProperty);
			}
			set
			{
				SetValue(TypeArtVAProperty, value);
			}
		}

		/// <summary>
		/// Defines the TypeArtVA entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> TypeArtVAProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("TypeArtVA");

		/// <summary>
		/// Accesses the TypeArtAutre entity property value.
		/// </summary>
		/// <value> The TypeArtAutre property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? TypeArtAutre
		{
			get
			{
				return GetValue(TypeArtAutreProperty);
			}
			set
			{
				SetValue(TypeArtAutreProperty, value);
			}
		}

		/// <summary>
		/// Defines the TypeArtAutre entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> TypeArtAutreProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("TypeArtAutre");

		/// <summary>
		/// Accesses the Societes entity property value.
		/// </summary>
		/// <value> The Societes property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Societes
		{
			get
			{
				return GetValue(SocietesProperty);
			}
			set
			{
				SetValue(SocietesProperty, value);
			}
		}

		/// <summary>
		/// Defines the Societes entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> SocietesProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Societes");

		/// <summary>
		/// Accesses the Depots entity property value.
		/// </summary>
		/// <value> The Depots property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Depots
		{
			get
			{
				return GetValue(DepotsProperty);
			}
			set
			{
				SetValue(DepotsProperty, value);
			}
		}

		/// <summary>
		/// Defines the Depots entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> DepotsProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Depots");

		/// <summary>
		/// Accesses the Emplacements entity property value.
		/// </summary>
		/// <value> The Emplacements property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Emplacements
		{
			get
			{
				return GetValue(EmplacementsProperty);
			}
			set
			{
				SetValue(EmplacementsProperty, value);
			}
		}

		/// <summary>
		/// Defines the Emplacements entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> EmplacementsProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Emplacements");

		/// <summary>
		/// Accesses the Produits entity property value.
		/// </summary>
		/// <value> The Produits property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Produits
		{
			get
			{
				return GetValue(ProduitsProperty);
			}
			set
			{
				SetValue(ProduitsProperty, value);
			}
		}

		/// <summary>
		/// Defines the Produits entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> ProduitsProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Produits");

		/// <summary>
		/// Accesses the ProduitsConsultStock entity property value.
		/// </summary>
		/// <value> The ProduitsConsultStock property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ProduitsConsultStock
		{
			get
			{
				return GetValue(ProduitsConsultStockProperty);
			}
			set
			{
				SetValue(ProduitsConsultStockProperty, value);
			}
		}

		/// <summary>
		/// Defines the ProduitsConsultStock entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> ProduitsConsultStockProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("ProduitsConsultStock");

		/// <summary>
		/// Accesses the FamillesVA entity property value.
		/// </summary>
		/// <value> The FamillesVA property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> FamillesVA
		{
			get
			{
				return GetValue(FamillesVAProperty);
			}
			set
			{
				SetValue(FamillesVAProperty, value);
			}
		}

		/// <summary>
		/// Defines the FamillesVA entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> FamillesVAProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("FamillesVA");

		/// <summary>
		/// Accesses the Lots entity property value.
		/// </summary>
		/// <value> The Lots property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Lots
		{
			get
			{
				return GetValue(LotsProperty);
			}
			set
			{
				SetValue(LotsProperty, value);
			}
		}

		/// <summary>
		/// Defines the Lots entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> LotsProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Lots");

		/// <summary>
		/// Accesses the Clients entity property value.
		/// </summary>
		/// <value> The Clients property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> Clients
		{
			get
			{
				return GetValue(ClientsProperty);
			}
			set
			{
				SetValue(ClientsProperty, value);
			}
		}

		/// <summary>
		/// Defines the Clients entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid> ClientsProperty = new EntityListPrimitiveProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Guid>("Clients");

		/// <summary>
		/// Accesses the MvtStockSens entity property value.
		/// </summary>
		/// <value> The MvtStockSens property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<Lanlavik.GC.GestionCom.Stock.Views.MvtStockSensView> MvtStockSens
		{
			get
			{
				return GetValue(MvtStockSensProperty);
			}
		}

		/// <summary>
		/// Defines the MvtStockSens entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.MvtStockSens, Lanlavik.GC.GestionCom.Stock.Views.MvtStockSensView> MvtStockSensProperty = new EntityListProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.MvtStockSens, Lanlavik.GC.GestionCom.Stock.Views.MvtStockSensView>("MvtStockSens");

		/// <summary>
		/// Accesses the MvtEntrees entity property value.
		/// </summary>
		/// <value> The MvtEntrees property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? MvtEntrees
		{
			get
			{
				return GetValue(MvtEntreesProperty);
			}
			set
			{
				SetValue(MvtEntreesProperty, value);
			}
		}

		/// <summary>
		/// Defines the MvtEntrees entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> MvtEntreesProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("MvtEntrees");

		/// <summary>
		/// Accesses the MvtSorties entity property value.
		/// </summary>
		/// <value> The MvtSorties property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? MvtSorties
		{
			get
			{
				return GetValue(MvtSortiesProperty);
			}
			set
			{
				SetValue(MvtSortiesProperty, value);
			}
		}

		/// <summary>
		/// Defines the MvtSorties entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> MvtSortiesProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("MvtSorties");

		/// <summary>
		/// Accesses the BLVente entity property value.
		/// </summary>
		/// <value> The BLVente property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? BLVente
		{
			get
			{
				return GetValue(BLVenteProperty);
			}
			set
			{
				SetValue(BLVenteProperty, value);
			}
		}

		/// <summary>
		/// Defines the BLVente entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> BLVenteProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("BLVente");

		/// <summary>
		/// Accesses the FactureVente entity property value.
		/// </summary>
		/// <value> The FactureVente property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? FactureVente
		{
			get
			{
				return GetValue(FactureVenteProperty);
			}
			set
			{
				SetValue(FactureVenteProperty, value);
			}
		}

		/// <summary>
		/// Defines the FactureVente entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> FactureVenteProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("FactureVente");

		/// <summary>
		/// Accesses the BLAchat entity property value.
		/// </summary>
		/// <value> The BLAchat property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? BLAchat
		{
			get
			{
				return GetValue(BLAchatProperty);
			}
			set
			{
				SetValue(BLAchatProperty, value);
			}
		}

		/// <summary>
		/// Defines the BLAchat entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> BLAchatProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("BLAchat");

		/// <summary>
		/// Accesses the FactureAchat entity property value.
		/// </summary>
		/// <value> The FactureAchat property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? FactureAchat
		{
			get
			{
				return GetValue(FactureAchatProperty);
			}
			set
			{
				SetValue(FactureAchatProperty, value);
			}
		}

		/// <summary>
		/// Defines the FactureAchat entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> FactureAchatProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("FactureAchat");

		/// <summary>
		/// Accesses the DecondiBt entity property value.
		/// </summary>
		/// <value> The DecondiBt property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? DecondiBt
		{
			get
			{
				return GetValue(DecondiBtProperty);
			}
			set
			{
				SetValue(DecondiBtProperty, value);
			}
		}

		/// <summary>
		/// Defines the DecondiBt entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> DecondiBtProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("DecondiBt");

		/// <summary>
		/// Accesses the Inventaires entity property value.
		/// </summary>
		/// <value> The Inventaires property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? Inventaires
		{
			get
			{
				return GetValue(InventairesProperty);
			}
			set
			{
				SetValue(InventairesProperty, value);
			}
		}

		/// <summary>
		/// Defines the Inventaires entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> InventairesProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("Inventaires");

		/// <summary>
		/// Accesses the TransfertsDepots entity property value.
		/// </summary>
		/// <value> The TransfertsDepots property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? TransfertsDepots
		{
			get
			{
				return GetValue(TransfertsDepotsProperty);
			}
			set
			{
				SetValue(TransfertsDepotsProperty, value);
			}
		}

		/// <summary>
		/// Defines the TransfertsDepots entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> TransfertsDepotsProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("TransfertsDepots");

		/// <summary>
		/// Accesses the RefBLVente entity property value.
		/// </summary>
		/// <value> The RefBLVente property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefBLVente
		{
			get
			{
				return GetValue(RefBLVenteProperty);
			}
			set
			{
				SetValue(RefBLVenteProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefBLVente entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefBLVenteProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefBLVente");

		/// <summary>
		/// Accesses the RefFactureVente entity property value.
		/// </summary>
		/// <value> The RefFactureVente property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefFactureVente
		{
			get
			{
				return GetValue(RefFactureVenteProperty);
			}
			set
			{
				SetValue(RefFactureVenteProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefFactureVente entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefFactureVenteProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefFactureVente");

		/// <summary>
		/// Accesses the RefBLAchat entity property value.
		/// </summary>
		/// <value> The RefBLAchat property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefBLAchat
		{
			get
			{
				return GetValue(RefBLAchatProperty);
			}
			set
			{
				SetValue(RefBLAchatProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefBLAchat entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefBLAchatProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefBLAchat");

		/// <summary>
		/// Accesses the RefFactureAchat entity property value.
		/// </summary>
		/// <value> The RefFactureAchat property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefFactureAchat
		{
			get
			{
				return GetValue(RefFactureAchatProperty);
			}
			set
			{
				SetValue(RefFactureAchatProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefFactureAchat entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefFactureAchatProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefFactureAchat");

		/// <summary>
		/// Accesses the RefInventaires entity property value.
		/// </summary>
		/// <value> The RefInventaires property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefInventaires
		{
			get
			{
				return GetValue(RefInventairesProperty);
			}
			set
			{
				SetValue(RefInventairesProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefInventaires entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefInventairesProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefInventaires");

		/// <summary>
		/// Accesses the RefTransfertsDepots entity property value.
		/// </summary>
		/// <value> The RefTransfertsDepots property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefTransfertsDepots
		{
			get
			{
				return GetValue(RefTransfertsDepotsProperty);
			}
			set
			{
				SetValue(RefTransfertsDepotsProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefTransfertsDepots entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefTransfertsDepotsProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefTransfertsDepots");

		/// <summary>
		/// Accesses the VoirFamilleNonVisible entity property value.
		/// </summary>
		/// <value> The VoirFamilleNonVisible property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Boolean? VoirFamilleNonVisible
		{
			get
			{
				return GetValue(VoirFamilleNonVisibleProperty);
			}
			set
			{
				SetValue(VoirFamilleNonVisibleProperty, value);
			}
		}

		/// <summary>
		/// Defines the VoirFamilleNonVisible entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?> VoirFamilleNonVisibleProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Boolean?>("VoirFamilleNonVisible");

		/// <summary>
		/// Accesses the RefPieceStockHorsInventaire entity property value.
		/// </summary>
		/// <value> The RefPieceStockHorsInventaire property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String RefPieceStockHorsInventaire
		{
			get
			{
				return GetValue(RefPieceStockHorsInventaireProperty);
			}
			set
			{
				SetValue(RefPieceStockHorsInventaireProperty, value);
			}
		}

		/// <summary>
		/// Defines the RefPieceStockHorsInventaire entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String> RefPieceStockHorsInventaireProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, String>("RefPieceStockHorsInventaire");

		/// <summary>
		/// Accesses the ExclureStockFinZero entity property value.
		/// </summary>
		/// <value> The ExclureStockFinZero property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockExclusionStockFinZero ExclureStockFinZero
		{
			get
			{
				return GetValue(ExclureStockFinZeroProperty);
			}
			set
			{
				SetValue(ExclureStockFinZeroProperty, value);
			}
		}

		/// <summary>
		/// Defines the ExclureStockFinZero entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockExclusionStockFinZero> ExclureStockFinZeroProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.StockCst.ImpressionStockExclusionStockFinZero>("ExclureStockFinZero");

		/// <summary>
		/// Accesses the NatureMouvementStock entity property value.
		/// </summary>
		/// <value> The NatureMouvementStock property value. </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Stock.NatureMouvementStockEnum NatureMouvementStock
		{
			get
			{
				return GetValue(NatureMouvementStockProperty);
			}
			set
			{
				SetValue(NatureMouvementStockProperty, value);
			}
		}

		/// <summary>
		/// Defines the NatureMouvementStock entity property data.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.NatureMouvementStockEnum> NatureMouvementStockProperty = new EntityValueProperty<ImpressionStockCritereFiltre, ImpressionStockCritereFiltreView, Lanlavik.GC.GestionCom.Stock.NatureMouvementStockEnum>("NatureMouvementStock");
        #endregion
	}
}
