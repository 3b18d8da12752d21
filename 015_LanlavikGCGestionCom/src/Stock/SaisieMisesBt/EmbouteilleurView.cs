using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	/// <summary>
    /// Validateur qui permet de valider l'objet <see cref="Embouteilleur"/>.
    /// </summary>
    public class EmbouteilleurView : EntityViewBase<Embouteilleur>
    {
        #region EntityInstanceProperty

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="EmbouteilleurViewInstance"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Embouteilleur, EmbouteilleurView> EmbouteilleurViewInstance = new EntityInstanceProperty<Embouteilleur, EmbouteilleurView>();
		#endregion
		#region EntityValueProperties

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="Id"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Embouteilleur, EmbouteilleurView, System.Nullable<int>> IdProperty = new EntityValueProperty<Embouteilleur, EmbouteilleurView, System.Nullable<int>>(nameof(Id));

        /// <summary>
        /// Identifie la valeur de la propriété <see cref="Nom"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Embouteilleur, EmbouteilleurView, string> NomProperty = new EntityValueProperty<Embouteilleur, EmbouteilleurView, string>(nameof(Nom));
		#endregion
        public EmbouteilleurView()
        {
        }

		#region EntityValueProperties

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="Id"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Id
        {
			get { return GetValue<System.Nullable<int>>(IdProperty); }
			set { SetValue<System.Nullable<int>>(IdProperty, value); }
		}

        /// <summary>
        /// Obtient  ou définit la valeur de la propriété <see cref="Nom"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Nom
        {
			get { return GetValue<string>(NomProperty); }
			set { SetValue<string>(NomProperty, value); }
		}
		#endregion

    }

}
