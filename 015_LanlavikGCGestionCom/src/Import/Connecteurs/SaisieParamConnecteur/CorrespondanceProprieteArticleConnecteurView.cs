using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	public class CorrespondanceProprieteArticleConnecteurView : Lanlavik.Windows.Data.EntityViewBase<CorrespondanceProprieteArticleConnecteur>
	{
		#region Properties

        /// <summary>
        /// soit ReadOnly si la correspondance n'est pas sélectionnée, soit Hidden si la propriété n'est pas manageable sur PrestaShop à partir de IW
        /// </summary>
		[DependOn("EstSelectionnee")]
        public RightType ProprieteArticlePrestashopRightType
        {
            get
            {
                // si la propriété n'est pas manageable => on n'affiche pas la correspondance
                if (this.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PS_IMAGE_PATH_EXTERNE)
                {
                    return RightType.Hidden;
                }
                // si la correspondance n'est pas sélectionnée, le champ est en lecture seule
                return RightTypeHelper.ReadOnlyToRightType(EstSelectionnee == false);
            }
        }

        /// <summary>
        /// soit Hidden si la propriété n'est pas manageable sur PrestaShop à partir de IW, soit ReadWrite
        /// </summary>
        public RightType SelectionCorrespondanceRightType
        {
            get
            {
                // si la propriété n'est pas manageable => on n'affiche pas la correspondance
                if (this.ProprieteArticleConnecteur == ProprieteArticleConnecteurEnum.PS_IMAGE_PATH_EXTERNE)
                {
                    return RightType.Hidden;
                }
                // la propriété est manageable
                return RightType.ReadWrite;
            }
        }

		#region ConnecteurId
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Guid ConnecteurId
			{
				get
				{
					return GetValue<System.Guid>(ConnecteurIdProperty);
				}
				set
				{
					SetValue<System.Guid>(ConnecteurIdProperty, value);
				}
			}		
		#endregion
		#region ProprieteArticleConnecteur
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public ProprieteArticleConnecteurEnum ProprieteArticleConnecteur
			{
				get
				{
					return GetValue<ProprieteArticleConnecteurEnum>(ProprieteArticleConnecteurProperty);
				}
				set
				{
					SetValue<ProprieteArticleConnecteurEnum>(ProprieteArticleConnecteurProperty, value);
				}
			}		
		#endregion
		#region ProprieteArticleExterneConnecteur
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Nullable<ProprieteArticleExterneConnecteurEnum> ProprieteArticleExterneConnecteur
			{
				get
				{
					return GetValue<System.Nullable<ProprieteArticleExterneConnecteurEnum>>(ProprieteArticleExterneConnecteurProperty);
				}
				set
				{
					SetValue<System.Nullable<ProprieteArticleExterneConnecteurEnum>>(ProprieteArticleExterneConnecteurProperty, value);
				}
			}		
		#endregion
		#region EstSelectionnee
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Nullable<bool> EstSelectionnee
			{
				get
				{
					return GetValue<System.Nullable<bool>>(EstSelectionneeProperty);
				}
				set
				{
					SetValue<System.Nullable<bool>>(EstSelectionneeProperty, value);
				}
			}		
		#endregion		
		#endregion

		#region Constructors
		public CorrespondanceProprieteArticleConnecteurView()
		{
		}
		#endregion

		#region Fields
			
			#region CorrespondanceProprieteArticleConnecteurViewInstance
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView> CorrespondanceProprieteArticleConnecteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView>();
			#endregion
			#region ConnecteurIdProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, System.Guid> ConnecteurIdProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, System.Guid>("ConnecteurId");
		
			#endregion
			#region ProprieteArticleConnecteurProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, ProprieteArticleConnecteurEnum> ProprieteArticleConnecteurProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, ProprieteArticleConnecteurEnum>("ProprieteArticleConnecteur");
		
			#endregion
			#region ProprieteArticleExterneConnecteurProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, ProprieteArticleExterneConnecteurEnum?> ProprieteArticleExterneConnecteurProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, ProprieteArticleExterneConnecteurEnum?>("ProprieteArticleExterneConnecteur");
		
			#endregion
			#region EstSelectionneeProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, bool?> EstSelectionneeProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.CorrespondanceProprieteArticleConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.CorrespondanceProprieteArticleConnecteurView, bool?>("EstSelectionnee");
		
			#endregion
		#endregion
	}

}
