/*
 * Wraps one client statistics row of a commercial action for display. Five stored values (action
 * id, contacted flag, new-client flag, period id and third-party id) are read and written through
 * generated static descriptors and the base GetValue/SetValue. The remaining properties are
 * read-only and derived from lookups through services obtained from Module. Client is fetched by
 * TiersId and FamTier by that client's FamilleTiersId, and both are cached in private fields while
 * their key stays the same. The action code and labels are looked up again on every read, keyed by
 * PeriodeId.
 */
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
	/// <summary>
	/// The generic argument ties the base view to the ActionCommercialeStatistiquesClient entity;
	/// the base chain supplies the GetValue and SetValue calls used by the stored properties below.
	/// </summary>
	public class ActionCommercialeStatistiquesClientView : Lanlavik.GC.GestionCom.Documents.StatistiquesSurDocumentsView<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient>
    {
        /// <summary>
        /// A static instance descriptor shared by every view of this type; nothing in this class
        /// reads it directly.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView> ActionCommercialeStatistiquesClientViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView>();
		/// <summary>
		/// Each value descriptor is static and shared by all instances, and the matching instance
		/// property passes it to base GetValue/SetValue; its type argument must match the type used
		/// in those calls, so a type change has to be made in both places.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid> ActionCommercialeIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid>("ActionCommercialeId");
		/// <summary>
		/// Nullable, so the flag has three states: true, false, or null when no value is set.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Nullable<bool>> EstContacteProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Nullable<bool>>("EstContacte");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Nullable<bool>> EstNouveauClientProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Nullable<bool>>("EstNouveauClient");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid> PeriodeIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid>("PeriodeId");
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid> TiersIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesClient, global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView, global::System.Guid>("TiersId");
		/// <summary>
		/// Holds the last client returned by Client and is reused only while its Id equals the
		/// current TiersId; a different TiersId causes a new fetch that overwrites it.
		/// </summary>
		private Lanlavik.GC.GestionCom.Tiers.ClientListe _clientCourant;
		/// <summary>
		/// Holds the last family returned by FamTier and is reused only while its Id equals the
		/// current client's FamilleTiersId.
		/// </summary>
		private Lanlavik.GC.GestionCom.Tiers.FamilleTiers _familleTiers;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid ActionCommercialeId
		{
			get
			{
				return base.GetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.ActionCommercialeIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.ActionCommercialeIdProperty, value);
			}
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<bool> EstContacte
		{
			get
			{
				return base.GetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.EstContacteProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.EstContacteProperty, value);
			}
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<bool> EstNouveauClient
		{
			get
			{
				return base.GetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.EstNouveauClientProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.EstNouveauClientProperty, value);
			}
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid PeriodeId
		{
			get
			{
				return base.GetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.PeriodeIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.PeriodeIdProperty, value);
			}
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid TiersId
		{
			get
			{
				return base.GetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.TiersIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale.ActionCommercialeStatistiquesClientView.TiersIdProperty, value);
			}
		}

	    /// <summary>
	    /// With no Module, returns an empty string; otherwise it asks the action list service for
	    /// the element keyed by PeriodeId and reads its Code, using no local cache.
	    /// </summary>
	    public string CodeActionCommerciale
	    {
            get
            {
                if (this.Module != null)
                {
                    // The service is resolved from Module on every read, and the Value of the
                    // returned element is read without a null check.
                    return ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService>(Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService.DefaultDescription).DonnerElement(this.PeriodeId).Value.Code;
                }
                return "";
            }
	    }
        /// <summary>
        /// Performs the same lookup as CodeActionCommerciale, keyed by PeriodeId, but reads
        /// Libelle, so showing both properties costs two service calls.
        /// </summary>
        public string LibelleActionCommerciale
        {
            get
            {
                if (this.Module != null)
                {
                    return ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService>(Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService.DefaultDescription).DonnerElement(this.PeriodeId).Value.Libelle;
                }
                return "";
            }
        }
        /// <summary>
        /// Performs the same PeriodeId lookup once more and reads the period label from the
        /// returned action.
        /// </summary>
        public string LibellePeriode
        {
            get
            {
                if (this.Module != null)
                {
                    return ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService>(Lanlavik.GC.GestionCom.Tiers.ActionCommercialeListeUIService.DefaultDescription).DonnerElement(this.PeriodeId).Value.LibellePeriode;
                }
                return "";
            }
        }

        /// <summary>
        /// Empty when Client is null, which happens when there is no Module or TiersId is empty.
        /// </summary>
        public string CodeClient
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Code;
            }
        }

        public string NomClient
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Nom;
            }
        }

        /// <summary>
        /// Unlike the other client-derived strings, this returns null rather than an empty string
        /// when there is no client, so callers that concatenate or compare must handle null.
        /// </summary>
        public string PrenomClient
        {
            get
            {
                if (this.Client == null)
                {
                    return null;
                }
                return this.Client.Prenom;
            }
        }


        public string CodePostal
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.CodePostal;
            }
        }

        public string Commune
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Commune;
            }
        }

        /// <summary>
        /// Goes through FamTier, which itself needs a Client, so this is empty when there is no
        /// module, no client or no family id.
        /// </summary>
        public string CodeFamille
        {
            get
            {
                if (this.FamTier == null)
                {
                    return string.Empty;
                }
                return this.FamTier.Code;
            }
        }

        /// <summary>
        /// Also empty when FamTier is null, and shares the same cached family as CodeFamille.
        /// </summary>
        public string LibelleFamille
        {
            get
            {
                if (this.FamTier == null)
                {
                    return string.Empty;
                }
                return this.FamTier.Libelle;
            }
        }

        public string Pays
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Pays;
            }
        }

        public string Titre
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Titre;
            }
        }

        /// <summary>
        /// Exposes the client's Tel1 field as the telephone value.
        /// </summary>
        public string Telephone
        {
            get
            {
                if (this.Client == null)
                {
                    return string.Empty;
                }
                return this.Client.Tel1;
            }
        }

	    /// <summary>
	    /// Serves every client-derived property above, so the cache keeps them from each triggering
	    /// a service call; for example, reading CodeClient, NomClient and Commune with an unchanged
	    /// TiersId fetches the client once.
	    /// </summary>
	    public Lanlavik.GC.GestionCom.Tiers.ClientListe Client
	    {
            get
            {
                // Returns null without calling the service when no Module is available or TiersId
                // is empty.
                if (this.Module != null && !TiersId.IsNullOrEmpty())
                {
                    // A cache hit requires the cached client's Id to equal TiersId, so changing
                    // TiersId automatically forces a refetch on the next read.
                    if (_clientCourant != null && _clientCourant.Id.Equals(TiersId))
                    {
                        return _clientCourant;
                    }

                    // The service reports its outcome through the error out parameter, and the
                    // fetched client is stored in the cache before that result goes to
                    // CheckBusinessResult.
                    Lanlavik.Data.BusinessResult error;
                    _clientCourant = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.ClientListeUIService>(Lanlavik.GC.GestionCom.Tiers.ClientListeUIService.DefaultDescription).DonnerElement(TiersId, out error);
                    this.CheckBusinessResult(error);
                    return _clientCourant;
                }
                return null;
            }         
	    }

        /// <summary>
        /// Depends on Client, so a family can only be resolved when a module and a non-empty
        /// TiersId are present.
        /// </summary>
        public Lanlavik.GC.GestionCom.Tiers.FamilleTiers FamTier
        {
            get
            {
                // Short-circuit order matters here: FamilleTiersId is read only after Client has
                // been checked for null, and the repeated reads of Client are served from its
                // cache.
                if (this.Module != null && Client != null && !Client.FamilleTiersId.IsNullOrEmpty())
                {
                    // The cache is keyed by the family id, not by the client, so switching TiersId
                    // to another client in the same family reuses the cached family without a
                    // service call.
                    if (_familleTiers != null && _familleTiers.Id.Equals(Client.FamilleTiersId))
                    {
                        return _familleTiers;
                    }

                    Lanlavik.Data.BusinessResult error;
                    // Fetches the family by the client's FamilleTiersId and caches it before
                    // passing the business result to CheckBusinessResult, in the same way as
                    // Client.
                    _familleTiers = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.GestionCom.Tiers.FamTiersUIService>(Lanlavik.GC.GestionCom.Tiers.FamTiersUIService.DefaultDescription).DonnerElement(Client.FamilleTiersId, out error);
                    this.CheckBusinessResult(error);
                    return _familleTiers;
                }
                return null;
            }         
        }
    }
}
