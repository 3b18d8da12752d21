using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
	public class ClientFournisseurFiltrePersonnaliseView : EntityViewBase<ClientFournisseurFiltrePersonnalise>
	{
		/// <summary>
		/// Description de la propriété Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.ClientFournisseurFiltrePersonnaliseView.ClientFournisseurFiltrePersonnaliseViewInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ClientFournisseurFiltrePersonnalise, ClientFournisseurFiltrePersonnaliseView> ClientFournisseurFiltrePersonnaliseViewInstance = new EntityInstanceProperty<ClientFournisseurFiltrePersonnalise, ClientFournisseurFiltrePersonnaliseView>();
	}
}
