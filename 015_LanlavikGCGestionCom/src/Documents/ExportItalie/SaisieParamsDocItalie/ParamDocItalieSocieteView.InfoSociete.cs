/*
 * Builds the read-only company details and cell rights shown on the Italian export document
 * settings view. SocieteCourante and MandataireCourant each load one entity through a UI service,
 * using the stored SocieteId or ClientId. When the id is empty or the load does not pass its
 * check, they return a new empty instance instead. The code, name, identification and VAT getters
 * read the company's Dossier. Only the code and name fall back to the mandataire. The label
 * getters then format these values, or show the "not filled" text. Each read of SocieteCourante or
 * MandataireCourant with an id set calls the service again, so one getter such as RaisonSociale
 * can trigger several loads. The DependOn attributes tie each derived label and right to the
 * properties it reads.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Build.Objects.Coding;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Input;
using Lanlavik.WPFToolkit;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	public partial class ParamDocItalieSocieteView : EntityViewBase<ParamDocItalieSociete>
	{
        /// <summary>
        /// Get the current selected mandataire
        /// </summary>
        public GC.GestionCom.Tiers.ClientListe MandataireCourant
        {
            // Starts from a new empty ClientListe, so callers get an instance rather than null
            // when no mandataire can be loaded. The service is called only when ClientId holds a
            // non-empty value. Otherwise the freshly built BusinessResult goes straight to the
            // check below.
            get
            {
                BusinessResult<GC.GestionCom.Tiers.ClientListe> resultatMandataire = new BusinessResult<GC.GestionCom.Tiers.ClientListe>();
                GC.GestionCom.Tiers.ClientListe mandataire = new GC.GestionCom.Tiers.ClientListe();

                if (!GuidHelper.IsNullOrEmpty(this.ClientId))
                {
                    resultatMandataire = this.Module.InstanceFor<ClientListeUIService>
                                                                             (ClientListeUIService.DefaultDescription).DonnerElement(this.ClientId.Value);
                }


                // The loaded value replaces the empty instance only if the result passes
                // CheckBusinessResult and its Value is not null. Every other case returns the
                // empty ClientListe.
                if (this.CheckBusinessResult(resultatMandataire) && resultatMandataire.Value != null)
                {
                        mandataire = resultatMandataire.Value;
                }

                return mandataire;
            }
        }

        /// <summary>
        /// Donner la société courante
        /// </summary>
        public EntrepriseFacturante SocieteCourante
        {
            // Same pattern as MandataireCourant, but keyed on SocieteId and loaded through
            // EntrepriseFacturanteUIService. The result is an empty EntrepriseFacturante unless a
            // checked, non-null value comes back.
            get
            {
                EntrepriseFacturante societeCourante = new EntrepriseFacturante();
                BusinessResult<EntrepriseFacturante> resultat = new BusinessResult<EntrepriseFacturante>();
                if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
                {
                    resultat = this.Module.InstanceFor<GC.Common.Tiers.EntrepriseFacturanteUIService>(GC.Common.Tiers.EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.SocieteId.Value);
                }

                if (this.CheckBusinessResult(resultat) && resultat.Value != null)
                {
                    societeCourante = resultat.Value;
                         
                }

                return societeCourante;
            }
        }


        /// <summary>
        /// Code de la société
        /// </summary>
        public string CodeSociete
        {
            // The company dossier code comes first and the mandataire code is the fallback. For
            // example, if the loaded company has no Dossier or an empty code but the client's Code
            // is filled, that client code is returned. An empty string is returned when neither is
            // set.
            get
            {
                if (this.SocieteCourante!= null && this.SocieteCourante.Dossier != null && !this.SocieteCourante.Dossier.Code.IsNullOrEmpty())
                {
                    return this.SocieteCourante.Dossier.Code;
                }

                if (this.MandataireCourant != null && !this.MandataireCourant.Code.IsNullOrEmpty())
                {
                    return this.MandataireCourant.Code;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Raison sociale
        /// </summary>
        public String RaisonSociale
        {
            get
            {
                // The name depends on the company's declared type. A natural person gives
                // Description.Nom and a legal entity gives Description.Denomination. Any other
                // type, or an empty matching field, falls through to the mandataire's Nom.
                if (this.SocieteCourante.Dossier != null && this.SocieteCourante.Dossier.Entreprise != null && this.SocieteCourante.Dossier.Entreprise.Description != null)
                {
                    // TypeEntreprise is cast to TypeDenomination so it can be compared with the
                    // PersonnePhysique and PersonneMorale values.
                    if ((TypeDenomination)this.SocieteCourante.Dossier.Entreprise.Description.TypeEntreprise == TypeDenomination.PersonnePhysique && !this.SocieteCourante.Dossier.Entreprise.Description.Nom.IsNullOrEmpty())
                    {
                        return this.SocieteCourante.Dossier.Entreprise.Description.Nom;
                    }
                    else if ((TypeDenomination)this.SocieteCourante.Dossier.Entreprise.Description.TypeEntreprise == TypeDenomination.PersonneMorale && !this.SocieteCourante.Dossier.Entreprise.Description.Denomination.IsNullOrEmpty())
                    {
                        return this.SocieteCourante.Dossier.Entreprise.Description.Denomination;
                    }
                }

                if (this.MandataireCourant != null && !this.MandataireCourant.Nom.IsNullOrEmpty())
                {
                    return this.MandataireCourant.Nom;
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Nr identification
        /// </summary>
        public String NrIdentification
        {
            get
            {
                // Read only from the company's TiersExport data, with no mandataire fallback. An
                // empty string is returned when any link in the chain is missing.
                if (this.SocieteCourante != null &&
                    this.SocieteCourante.Dossier != null &&
                    this.SocieteCourante.Dossier.Entreprise != null &&
                    this.SocieteCourante.Dossier.Entreprise.TiersExport != null &&
                    !this.SocieteCourante.Dossier.Entreprise.TiersExport.NrIdentification.IsNullOrEmpty())
                {
                    return this.SocieteCourante.Dossier.Entreprise.TiersExport.NrIdentification;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Nr TVA
        /// </summary>
        public String NrTVA
        {
            get
            {
                // Taken only from the company's intra-community VAT number, with no mandataire
                // fallback.
                if (this.SocieteCourante != null &&
                   this.SocieteCourante.Dossier != null &&
                   this.SocieteCourante.Dossier.Entreprise != null &&
                   !this.SocieteCourante.Dossier.Entreprise.NrTvaIntracommunautaire.IsNullOrEmpty())
                {
                    return this.SocieteCourante.Dossier.Entreprise.NrTvaIntracommunautaire;
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Libellé pour la société
        /// </summary>
        [DependOn("CodeSociete")]
        [DependOn("RaisonSociale")]
        public String LibelleInfoSociete
        {
            get
            {
                string libelleSociete = string.Empty;
                // The label is built only when both parts are present. For example, code "S01" and
                // name "ABC" give "S01 - ABC". If either part is empty the label stays empty
                // rather than showing half of it.
                if (!this.CodeSociete.IsNullOrEmpty() && !this.RaisonSociale.IsNullOrEmpty())
                {
                    libelleSociete = this.CodeSociete + " - " + this.RaisonSociale;
                }
                return libelleSociete;
            }
        }


        /// <summary>
        /// Libellé pour le nr identification
        /// </summary>
        [DependOn("NrIdentification")]
        public String LibelleNrIdentification
        {
            get
            {
                string libelleNrIdentification = string.Empty;
                // Unlike LibelleInfoSociete, an empty value here shows the localized "not filled"
                // text instead of a blank.
                if (!this.NrIdentification.IsNullOrEmpty())
                {
                    libelleNrIdentification = this.NrIdentification;
                }
                else
                {
                    libelleNrIdentification = DonnerLibelleNonRenseigne();
                }
                return libelleNrIdentification;
            }
        }
        /// <summary>
        /// Libellé pour le nr TVA
        /// </summary>
        [DependOn("NrTVA")]
        public String LibelleNrTVA
        {
            get
            {
                string libelleNrTVA = string.Empty;
                // Same rule as LibelleNrIdentification: the VAT number when present, otherwise the
                // "not filled" text.
                if (!this.NrTVA.IsNullOrEmpty())
                {
                    libelleNrTVA = this.NrTVA;
                }
                else
                {
                    libelleNrTVA = DonnerLibelleNonRenseigne();
                }
                return libelleNrTVA;
            }
        }

        /// <summary>
        /// Libellé pour la forme juridique
        /// </summary>
        public String LibelleFormeJuridique
        {
            get
            {
                string libelleFormeJuridique =string.Empty;
                // Needs a legal category code on the company's Description before anything is
                // loaded. Every failure path (missing code, failed or empty load, no matching
                // category) shows the "not filled" text.
                if (this.SocieteCourante != null &&
                   this.SocieteCourante.Dossier!=null &&
                   this.SocieteCourante.Dossier.Entreprise != null &&
                   this.SocieteCourante.Dossier.Entreprise.Description != null &&
                   !this.SocieteCourante.Dossier.Entreprise.Description.CategorieJuridique.IsNullOrEmpty())
                {
                    // The whole list of legal categories is fetched on each read of this property,
                    // and the company's code is then looked up in it.
                    BusinessResult<List<CategorieJuridique>> resultat = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(
                                                                                            ParametresTiersBusinessDataProvider.DefaultDescription).LireListeCategorieJuridique();

                    if (CheckBusinessResult(resultat) && resultat.Value != null)
                    {
                        // Finds the first category whose CodeInsee equals the company's code,
                        // compared with object.Equals. Find returns null when none matches, which
                        // leads to the "not filled" text.
                        CategorieJuridique categorie = resultat.Value.Find(x => Equals(x.CodeInsee, this.SocieteCourante.Dossier.Entreprise.Description.CategorieJuridique));
                        libelleFormeJuridique = categorie != null ? categorie.LibelleCourt : DonnerLibelleNonRenseigne();
                    }
                    else
                    {
                        libelleFormeJuridique = DonnerLibelleNonRenseigne();
                    }
                }
                else
                {
                    libelleFormeJuridique = DonnerLibelleNonRenseigne();
                }

                return libelleFormeJuridique;
            }
        }
        /// <summary>
        /// Libellé pour le capital social
        /// </summary>
        public String LibelleCapitalSocial
        {
            get
            {
                string libelleCapitalSocial = string.Empty;
                // A null capital and a capital of zero are both treated as not filled. Any other
                // amount is shown with its default ToString() output.
                if (this.SocieteCourante != null &&
                   this.SocieteCourante.Dossier != null &&
                   this.SocieteCourante.Dossier.Entreprise != null &&
                   this.SocieteCourante.Dossier.Entreprise.Description != null &&
                   this.SocieteCourante.Dossier.Entreprise.Description.MontantCapital != null &&
                   this.SocieteCourante.Dossier.Entreprise.Description.MontantCapital != 0)
                {
                    libelleCapitalSocial = this.SocieteCourante.Dossier.Entreprise.Description.MontantCapital.ToString();
                }
                else
                {
                    libelleCapitalSocial = DonnerLibelleNonRenseigne();
                }
                return libelleCapitalSocial;
            }
        }
		#region Rights

		/// <summary>
		/// Droits sur la cellule spécifiant si le document est concerné par l'export
		/// </summary>
		[DependOn("EstConcerneExportDoc")]
		public RightType ConcerneParExportCellRightType
		{
			get
			{
				// Reads .Value on a bool?, so EstConcerneExportDoc must be set before this right
				// is evaluated; a null value throws InvalidOperationException. True makes the cell
				// editable, false makes it read-only.
				return this.EstConcerneExportDoc.Value ? RightType.Updatable : RightType.Viewable;
			}
		}

        /// <summary>
		/// Droits sur la cellule spécifiant si le document est concerné par l'export
		/// </summary>
        [DependOn("EstConcerneExportDoc")]
        [DependOn("EstInscritRegistreSociete")]
        public RightType ConcerneParExportEtInscriteRegistreCellRightType
        {
            get
            {
                // The cell is editable only when the document is concerned by the export and the
                // company is in the register. EstInscritRegistreSociete is read only after the
                // first flag is true, so it may stay null while the export flag is false.
                if (this.EstConcerneExportDoc.Value)
                {
                    if (this.EstInscritRegistreSociete.Value)
                    {
                        return RightType.Updatable;
                    }
                }

                return RightType.Viewable;
            }
        }


		#endregion
	}
}
