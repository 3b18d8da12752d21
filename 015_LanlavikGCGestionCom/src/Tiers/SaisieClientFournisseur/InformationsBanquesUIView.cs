using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;


namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	public class InformationsBanquesUIView : EntityViewBase<InformationsBanquesUI>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<InformationsBanquesUI, InformationsBanquesUIView> InformationsBanquesUIViewInstance = new EntityInstanceProperty<InformationsBanquesUI, InformationsBanquesUIView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<InformationsBanquesUI, InformationsBanquesUIView, CompteBancaireUI, CompteBancaireUIView> ListeCompteBancaireProperty = new EntityListProperty<InformationsBanquesUI, InformationsBanquesUIView, CompteBancaireUI, CompteBancaireUIView>("ListeCompteBancaire");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CompteBancaireUIView> ListeCompteBancaire
		{
			get
			{
				return base.GetValue(ListeCompteBancaireProperty);
			}
		}
	}
}
