/*
 * Hand-written half of the partial view over the InformationsGRC entity: it turns the generated
 * raw properties (last document date, number and type, billing-company ids) into display strings,
 * recomputed on every read. When the dossier context reports several companies, each string gets
 * the billing company's dossier code, looked up through the view's Module. It also derives
 * client-versus-supplier display from the same Module through ClientFournisseurUIRules.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.Windows;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class InformationsGRCView
    {
        #region "Propriétés virtuelles"

        /// <summary>
        /// Empty when there is no last-document date; otherwise the short date in the current
        /// culture, followed by a space and the company code when several companies exist.
        /// </summary>
        public string DateDernierDocumentChaine
        {
            get
            {
                if (this.DtDernierDocument != null)
                {
                    if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes)
                    {
                        // A null company id becomes Guid.Empty and is still passed to the lookup.
                        string entFacturante = this.RecupererCodeEntrepriseFacturante(this.DernierDocEntrepriseId.GetValueOrDefault());
                        return this.DtDernierDocument.Value.ToShortDateString() + " " + entFacturante;
                    }
                    else
                    {
                        return this.DtDernierDocument.Value.ToShortDateString();
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string NumDerniereFactureChaine
        {
            get
            {
                // A blank number yields an empty string whatever the document type is.
                if (!string.IsNullOrWhiteSpace(this.NrDernierDocument))
                {
                    StringBuilder typeDocument = new StringBuilder();
                    // With type "FA" and number "00042" this builds "FA 00042"; with several
                    // companies and code "S1" the result is "FA 00042 S1".
                    if (!string.IsNullOrWhiteSpace(this.DerniereFactTypeDocument))
                    {
                        typeDocument.Append(this.DerniereFactTypeDocument);
                        typeDocument.Append(" ");
                        typeDocument.Append(this.NrDernierDocument);
                    }
                    if (InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes)
                    {
                        var entFacturante = this.RecupererCodeEntrepriseFacturante(this.DerniereFactEntrepriseId.GetValueOrDefault());
                        typeDocument.Append(" ");
                        typeDocument.Append(entFacturante);
                    }
                    return typeDocument.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the billing company's dossier code, or an empty string when the id is empty,
        /// there is no Module, the lookup result fails its check, the value is null, or the code is
        /// blank.
        /// </summary>
        private string RecupererCodeEntrepriseFacturante(Guid idEntrepriseFacturante)
        {
            string entFacturante = string.Empty;

            // The Module check must come first, because the service is resolved from it.
            if (!GuidHelper.IsNullOrEmpty(idEntrepriseFacturante) && this.Module != null)
            {
                var entreprise = this.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(idEntrepriseFacturante);
                // The business result is checked before Value is read.
                if (CheckBusinessResult(entreprise) && entreprise.Value != null && !string.IsNullOrWhiteSpace(entreprise.Value.Dossier.Code))
                {
                    entFacturante = entreprise.Value.Dossier.Code;
                }
            }

            return entFacturante;
        }
        #endregion

        public TypeTiersEnum TypeTiers
        {
            // This is recomputed from Module on every get, so it follows whichever module the view
            // is attached to.
            get { return ClientFournisseurUIRules.DonnerTypeTiers(this.Module); }
        }

        public Visibility VisibiliteClient
        {
            get
            {
                // Only clients see client-specific fields; every other tiers type collapses them.
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public string TexteDateCreation
        {
            get
            {
                // Clients get the client creation-date label; every other type falls back to the
                // supplier label.
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.InformationsGRCControl.DateCreationClient");
                }
                else
                {
                    return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.InformationsGRCControl.DateCreationFournisseur");
                }
            }
        }
    }
}
