/*
 * Supplies the values of the unique fields of a ComptaMat report. AssignedUniqueField stores the
 * info container, sets its company id from the fiscal entity and lets the base class try first.
 * Then it matches the field name in three blocks, stopping at the first match: fiscal-entity
 * fields, then campaign fields, then region fields. EntrFisc, Societe and Campagne call their data
 * services on every access, using the ids held in InfoBase. ParamRegion is loaded once and kept in
 * _paramRegion. When no fiscal-entity id is set, EntrFisc writes the first entity's id back into
 * InfoBase.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Reporting.Rendering.NativeInterop;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Base de la classe d'impression pour les édition comptaMat
    /// </summary>
    public class ImpressionComptaMatRGBase : Lanlavik.GC.Common.ImpressionRGBase
    {
        #region Fields

        /// <summary>
        /// Holds the ids that the getters read. Each unique-field request overwrites it.
        /// RenseignerInfoBase sets it only while it is still null. The getters dereference it
        /// unchecked, so it must be assigned before any of them run.
        /// </summary>
        private ImpressionComptaMatChampUniqueRG InfoBase;

        /// <summary>
        /// Filled by the ParamRegion getter and assigned nowhere else. Once loaded, it is kept for
        /// the life of the instance even if InfoBase.EntrFiscId changes.
        /// </summary>
        private Lanlavik.GC.ComptaMat.Parametre.ParamRegion _paramRegion;
        #endregion
        #region Propriétés

        private Parametre.ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get
            {
                // The provider is looked up through InstanceFor with its default description on
                // each access.
                return this.InstanceFor<Parametre.ParametreComptaMatDataProvider>(Parametre.ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        private Parametre.VinAlcUIService VinAlcUIService
        {
            get { return this.ParametreComptaMatDataProvider.VinAlcUIService; }
        }

        /// <summary>
        /// Objet ParamRegion
        /// </summary>
        public Parametre.ParamRegion ParamRegion
        {
            get
            {
                if (this._paramRegion == null)
                {
                    BusinessResult result;
                    // Reads the EntrFisc property, so this can itself trigger a service call.
                    Guid entrFisc = this.EntrFisc.Id;

                    // The BusinessResult is not checked. If the service returns null, nothing is
                    // cached and the next access calls the service again.
                    this._paramRegion = ServiceModel.ServiceProviderHelper<Parametre.IParamRegionService>.Instance.ChargerParamRegionParEntrFisc(entrFisc, out result);
                }

                return this._paramRegion;
            }
        }

        /// <summary>
        /// Objet EntrepriseFiscale
        /// </summary>
        public Parametre.EntrFisc EntrFisc
        {
            get
            {
                BusinessResult result;

                // With no id yet, the first entity in the service's list is used.
                if (GuidHelper.IsNullOrEmpty(this.InfoBase.EntrFiscId))
                {

                    Parametre.EntrFisc entrFisc = null;
                    IEnumerable<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> entrFiscList = this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Parametre.ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerListe(out result);
                    if (entrFiscList != null && result.IsSuccess)
                    {
                        // First throws InvalidOperationException when the list is empty, even if
                        // the call succeeded.
                        entrFisc = entrFiscList.First();
                    }

                    //on met a jour l'id de l'entrFisc dans le conteneur d'info pour eviter les autres appel au service.
                    if (entrFisc != null)
                    {
                        // Storing the id sends later accesses through the DonnerElement branch, so
                        // the list is fetched at most once per empty id.
                        this.InfoBase.EntrFiscId = entrFisc.Id;
                    }
                    return entrFisc;
                }
                else
                {
                    // The entity object is not cached, so every read of EntrFisc in
                    // AssignedUniqueField is a separate service call.
                    return this.InstanceFor<Parametre.ParametreComptaMatDataProvider>(Parametre.ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(this.InfoBase.EntrFiscId, out result);
                }
            }
        }

        /// <summary>
        /// Objet Societe
        /// </summary>
        public Common.Tiers.EntrepriseFacturante Societe
        {
            get
            {
                BusinessResult result;
                // SocieteId comes from the fiscal entity in AssignedUniqueField; before that, it
                // holds whatever the container was given.
                return this.InstanceFor<Lanlavik.GC.Common.CommonDataProvider>(Lanlavik.GC.Common.CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(this.InfoBase.SocieteId, out result);
            }
        }

        public Parametre.Campagne Campagne
        {
            get
            {
                // A null or empty campaign id yields null, which skips the campaign block in
                // AssignedUniqueField.
                if (!GuidHelper.IsNullOrEmpty(this.InfoBase.CampagneId))
                {
                    BusinessResult result;

                    return this.InstanceFor<Lanlavik.GC.ComptaMat.Declarations.DeclarationsDataProvider>(Lanlavik.GC.ComptaMat.Declarations.DeclarationsDataProvider.DefaultDescription).CampagneUIService.DonnerElement(this.InfoBase.CampagneId, out result);
                }
                return null;
            }
        }


        #endregion


        #region Méthodes

        /// <summary>
        /// Renseigner InfoBase
        /// </summary>
        /// <param name="infoBase">Infomation</param>
        public void RenseignerInfoBase(Lanlavik.GC.ComptaMat.ImpressionComptaMatChampUniqueRG infoBase)
        {
            // Only the first container is kept; later calls leave InfoBase and the base class
            // untouched.
            if (this.InfoBase == null)
            {
                base.RenseignerInfoBase(infoBase);

                this.InfoBase = infoBase;
            }
        }

        /// <summary>
        /// Assigné la valeur du champ.
        /// </summary>
        /// <param name="infoBase">Infomation</param>
        /// <param name="args">Paramètres du champ </param>
        /// <returns>true si la valeur a été assigné</returns>
        public bool AssignedUniqueField(Lanlavik.GC.ComptaMat.ImpressionComptaMatChampUniqueRG infoBase, NeedFieldDataCommandArgs args)
        {
            bool found = false;

            // Fields of any other kind return false and leave args unchanged.
            if (args.Field.Kind == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.Unique)
            {
                // Replaces whatever RenseignerInfoBase stored, so the getters below read this
                // call's ids.
                this.InfoBase = infoBase;

                // Set before the base call so the base class and the Societe getter see the fiscal
                // entity's company.
                infoBase.SocieteId = this.EntrFisc.SocieteId;

                // The base class gets first pick; the names below are tried only when it reports
                // no match.
                found = base.AssignedUniqueField(infoBase, args);

                if (!found)
                {
                    // Values are assigned back to args.DataValue only when some name matched.
                    var dataValue = args.DataValue;
                    if (this.EntrFisc != null)
                    {
                        switch (args.Field.Name)
                        {
                            case "ZZCODEDOSSIER":
                                // found is set here, so the season and period blocks below skip
                                // this name and the value written is kept.
                                dataValue.AlphanumericData = Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.CodeDossier.ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
                                found = true;
                                break;
                            case "ZZSTATUTDECL":
                                // EnumHelper turns the declarant status into its stored data
                                // value.
                                dataValue.AlphanumericData = EnumHelper.GetDataValue<Parametre.ParametreCst.StatutDeclarantEnum>(this.EntrFisc.StatutDeclarant);
                                found = true;
                                break;
                            case "ZZENTREPACCISE":
                                dataValue.AlphanumericData = this.EntrFisc.NrAccise;
                                found = true;
                                break;
                            case "ZZENTREPCVI":
                                dataValue.AlphanumericData = this.EntrFisc.NrCVI;
                                found = true;
                                break;
                            case "ZZENTREPDEPARTEMENT":
                                // The department is the first two characters of the trimmed
                                // postcode, e.g. " 33000 " gives "33". A shorter postcode leaves
                                // the value unset but still counts as found.
                                if (!string.IsNullOrEmpty(this.EntrFisc.AdressePostale.CodePostal) && this.EntrFisc.AdressePostale.CodePostal.Trim().Length >= 2)
                                {
                                    dataValue.AlphanumericData = this.EntrFisc.AdressePostale.CodePostal.Trim().Substring(0, 2);
                                }
                                found = true;
                                break;
                            case "ZZENTREPPAYS":
                                dataValue.AlphanumericData = this.EntrFisc.AdressePostale.Pays;
                                found = true;
                                break;
                            case "ZZENTREPADRESSE":
                                dataValue.AlphanumericData = this.EntrFisc.AdressePostale.Libelle;
                                // The postcode and town go on a second line when either is
                                // present; a missing postcode leaves a leading space before the
                                // town.
                                if (!string.IsNullOrEmpty(this.EntrFisc.AdressePostale.CodePostal) || !string.IsNullOrEmpty(this.EntrFisc.AdressePostale.Ville))
                                {
                                    dataValue.AlphanumericData += "\r\n" + this.EntrFisc.AdressePostale.CodePostal + " " + this.EntrFisc.AdressePostale.Ville;
                                }
                                found = true;
                                break;
                            case "ZZENTREPTEL1":
                                // MiseEnFormeTelephone formats the number; "telephone" is used for
                                // phones and "fax" for the fax fields.
                                dataValue.AlphanumericData = string.Format(new MiseEnFormeTelephone(), "{0:telephone}", this.EntrFisc.AdressePostale.Telephone1);
                                found = true;
                                break;
                            case "ZZENTREPTEL2":
                                dataValue.AlphanumericData = string.Format(new MiseEnFormeTelephone(), "{0:telephone}", this.EntrFisc.AdressePostale.Telephone2);
                                found = true;
                                break;
                            case "ZZENTREPFAX1":
                                dataValue.AlphanumericData = string.Format(new MiseEnFormeTelephone(), "{0:fax}", this.EntrFisc.AdressePostale.Fax1);
                                found = true;
                                break;
                            case "ZZENTREPFAX2":
                                dataValue.AlphanumericData = string.Format(new MiseEnFormeTelephone(), "{0:fax}", this.EntrFisc.AdressePostale.Fax2);
                                found = true;
                                break;
                            case "ZZENTREPEMAIL":
                                dataValue.AlphanumericData = this.EntrFisc.AdressePostale.EMail;
                                found = true;
                                break;
                            case "ZZPAIEMENTTAXEANNUALISE":
                                // Annual tax payment gives CODE_NON unless the region's sugar tax
                                // period is Annuelle or Campagne, which gives CODE_OUI. Any other
                                // periodicity gives CODE_OUI directly.
                                if (this.EntrFisc.PeriodicitePaieTaxe == Parametre.ParametreCst.PeriodicitePaieTaxeEnum.Annuelle)
                                {
                                    dataValue.AlphanumericData = GC.Common.CommonCst.CODE_NON;
                                    if (ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre == Parametre.ParametreCst.PeriodPaieTaxeSucreEnum.Annuelle ||
                                        ParamRegion.ParamRegionDetails.PeriodPaieTaxeSucre == Parametre.ParametreCst.PeriodPaieTaxeSucreEnum.Campagne)
                                    {
                                        dataValue.AlphanumericData = GC.Common.CommonCst.CODE_OUI;
                                    }
                                }
                                else
                                {
                                    dataValue.AlphanumericData = GC.Common.CommonCst.CODE_OUI;
                                }
                                found = true;
                                break;
                            case "ZZNRCAUTION":
                                dataValue.AlphanumericData = this.EntrFisc.NumeroCaution;
                                found = true;
                                break;
                            case "ZZRAISONCAUTION":
                                dataValue.AlphanumericData = this.EntrFisc.RaisonSocialeCaution;
                                found = true;
                                break;
                            case "ZZDISPENSECAUTION":
                                dataValue.AlphanumericData = this.EntrFisc.DispenseCaution ? Common.CommonCst.CODE_OUI : Common.CommonCst.CODE_NON;
                                found = true;
                                break;
                            case "ZZBUREAUDOUANE":
                                dataValue.AlphanumericData = this.EntrFisc.LibelleDouane;
                                found = true;
                                break;
                            case "ZZIDINTERPROF":
                                dataValue.AlphanumericData = this.EntrFisc.NrIdentInterProf;
                                found = true;
                                break;
                            case "ZZLIEUCOMPTAMAT":
                                // When the address matches the company's, the head-office commune
                                // is used. A null Societe leaves the value unset. Each read of
                                // Societe is a separate service call.
                                if (this.EntrFisc.AdrIdemAdrSocie)
                                {
                                    if (this.Societe != null)
                                    {
                                        dataValue.AlphanumericData = this.Societe.Dossier.Entreprise.Description.AdresseSiegeSocial.Commune;
                                    }
                                }
                                else
                                {
                                    dataValue.AlphanumericData = this.EntrFisc.AdressePostale.Ville;
                                }
                                found = true;
                                break;
                            case "ZZTAUXCOTISATIONINTERPROF":
                                // The region's interprofession rate is converted to a double for
                                // the numeric slot.
                                dataValue.NumericData = Convert.ToDouble(this.ParamRegion.ParamRegionDetails.TauxCotisationInterprof);
                                found = true;
                                break;
                            case "ZZCOMPTAMATPARDETENTION":
                                {
                                    BusinessResult businessResult;
                                    // All VinAlc entries are loaded, and two flags are derived
                                    // from them for the detention rule. The rule's result becomes
                                    // CODE_OUI or CODE_NON.
                                    var vinAlcList = this.VinAlcUIService.DonnerListe(out businessResult).ToList();
                                    dataValue.AlphanumericData = Parametre.EntrFiscRules.ComptaMatParDetention(this.EntrFisc, Parametre.VinAlcRules.EstPaiementMiseBt(vinAlcList), Parametre.VinAlcRules.ExisteVinAlcUniquementAcquittes(vinAlcList)) ? Common.CommonCst.CODE_OUI : Common.CommonCst.CODE_NON;
                                    found = true;
                                    break;
                                }
                            case "ZZPERIODICITECAMPAGNE":
                                // Trimestre, Semestre and Annee map to "1", "2" and "3"; any other
                                // periodicity gives "4".
                                switch (this.EntrFisc.PeriodiciteCampagne)
                                {
                                    case Parametre.ParametreCst.PeriodiciteCampagneEnum.Trimestre:
                                        dataValue.AlphanumericData = "1";
                                        break;
                                    case Parametre.ParametreCst.PeriodiciteCampagneEnum.Semestre:
                                        dataValue.AlphanumericData = "2";
                                        break;
                                    case Parametre.ParametreCst.PeriodiciteCampagneEnum.Annee:
                                        dataValue.AlphanumericData = "3";
                                        break;
                                    default:
                                        dataValue.AlphanumericData = "4";
                                        break;
                                }
                                found = true;
                                break;
                        }
                    }

                    // Reached only when neither the base class nor the entity block matched.
                    // Campagne is fetched anew on each read.
                    if (!found && this.Campagne != null)
                    {
                        switch (args.Field.Name)
                        {
                            case "ZZCAMPAGNEDEBUT":
                                dataValue.DateTimeData = this.Campagne.DtDebut;
                                found = true;
                                break;
                            case "ZZCAMPAGNEFIN":
                                dataValue.DateTimeData = this.Campagne.DtFin;
                                found = true;
                                break;
                            case "ZZANNEE":
                                // The year of the campaign's start date is sent as a number, e.g.
                                // a start of 1 Aug 2023 gives 2023.
                                dataValue.NumericData = this.Campagne.DtDebut.Year;
                                found = true;
                                break;
                        }
                    }

                    // ZZMOIS is taken from the container's declaration month, but only when region
                    // parameters could be loaded.
                    if (!found && this.ParamRegion != null)
                    {
                        switch (args.Field.Name)
                        {
                            case "ZZMOIS":
                                dataValue.DateTimeData = infoBase.MoisDeclaration;
                                found = true;
                                break;
                        }
                    }
                    if (found)
                    {
                        args.DataValue = dataValue;
                    }
                }
            }

            // False means no block matched, leaving the field to the caller.
            return found;
        }
        #endregion
    }
}
