/*
 * Builds a ComptaMat stock or movement justification report. It does this by attaching a
 * data-source request behavior to a DocumentRender, whose report engine later calls back three
 * handlers. Imprimer stores the parameters and the caller's BusinessResult in fields, looks up the
 * fiscal entrepôt to fill the header company, and wires the handlers. Nothing is loaded there. The
 * NeedIterationData handler loads rows through JustifGcComptaMatTraitement for the "MOUVEMENT" or
 * "STOCK" iteration and turns them into DataTables. NeedUniqueFieldsData fills the title, legend
 * and entrepôt fields, and NeedReport supplies the form. Imprimer must run before the render
 * requests data, since all handlers read the fields it sets and merge their errors into the
 * caller's result.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Windows;

#endregion Usings

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
  /// <summary>Représente l'impression pour le Justificatif GcComptaMat de stocks</summary>
  public class JustifGcComptaMatImpression : ImpressionGestionComRGBase
  {
    #region Constantes

    /// <summary>Ressources chaînées de l'impression</summary>
    private const string JUSTIFICATIONFORM_RESX = "GestionCom.Stock.JustificationStockGcComptaMatForm";

    #endregion Constantes

    #region Zones privées

    /// <summary>Compteur d'erreur</summary>
    private BusinessResult _erreurs;

    /// <summary>Zone contenant les paramètres des justificatifs</summary>
    private JustifGcComptaMatParametresImpression _parametresJustificatif;

    /// <summary>Informations pour l'entête des impressions</summary>
    private ImpressionGestionComChampUniqueRG InfoBase = new ImpressionGestionComChampUniqueRG();

    #endregion Zones privées

    #region Propriétés privées

    /// <summary>Accès au BR ceusant les controles unitaires en cours</summary>
    private BusinessResult Erreurs { get { return _erreurs; } }

    /// <summary>Paramètres de l'impression</summary>
    private JustifGcComptaMatParametresImpression ParametresJustificatif { get { return _parametresJustificatif; } }

    /// <summary>Donne le service VIN/ALC</summary>
    private VinAlcUIService VinAlcUIService { get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService; } }

    /// <summary>Donne le sevice COULEUR CAPSULE</summary>
    private CouleurCapsuleUIService CouleurCapsuleUIService { get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).CouleurCapsuleUIService; } }

    /// <summary>Donne le sevice TYPE CAPSULE</summary>
    private TypeCapsuleUIService TypeCapsuleUIService { get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).TypeCapsuleUIService; } }

    /// <summary>Donne le service PRODUIT</summary>
    private ProduitUIService ProduitUIService { get { return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService; } }

    /// <summary>Donne le service EntrFisc</summary>
    private EntrFiscUIService EntrFiscUIService { get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService; } }

    /// <summary>
    /// Entrepôt fiscal selected in the parameters, fetched again from the service on every read,
    /// with each lookup's result merged into Erreurs. It needs Imprimer to have set both _erreurs
    /// and _parametresJustificatif first. In NeedUniqueFieldsData a single case can read it several
    /// times, and each read is a separate service call; ZZENTREPADRESSE reads it up to six times.
    /// </summary>
    private EntrFisc EntrFisc
    {
      get
      {
        BusinessResult br;
        // The lookup's own result is kept separately so it can be merged into the shared result
        // instead of replacing it.
        EntrFisc entrfisc = EntrFiscUIService.DonnerElement(_parametresJustificatif.EntrFiscId, out br);
        Erreurs.Merge(br);
        return entrfisc;
      }
    }

    #endregion

    #region Methode publique

    /// <summary>Impression du justificatif de stock comptamat</summary>
    /// <param name="parametres">Paramètres de l'impression du justificatif de stock comptamat</param>
    /// <param name="render">Flux de forme de l'impression du justificatif de stock</param>    
    /// <param name="br">Erreurs</param>
    public void Imprimer(JustifGcComptaMatParametresImpression parametres, out DocumentRender render, BusinessResult br)
    {
      // The caller's result object itself becomes the shared error accumulator, so errors raised
      // in the callbacks after Imprimer returns still reach the caller through the same instance.
      _erreurs = br;
      _parametresJustificatif = parametres;

      // The render starts empty; it only gains content through the request behavior added at the
      // end of this method.
      render = new DocumentRender();

      //entrepot
      BusinessResult result;
      // Same lookup as the EntrFisc property, done directly so its result can be checked before
      // the header is filled.
      var entrfisc = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(parametres.EntrFiscId, out result);
      Erreurs.Merge(result);

      // The edition date is the moment Imprimer runs, not the moment the report engine later asks
      // for data.
      InfoBase.DtEdition = DateTime.Now;
      // Erreurs is the caller's result, so an error it already held before this call also prevents
      // SocieteId from being set, not only a failure of this lookup.
      if (Erreurs.IsSuccess && entrfisc != null)
      {
        InfoBase.SocieteId = entrfisc.SocieteId;
      }
      // The header values are passed to the inherited method now, before any handler is registered
      // or fired.
      this.RenseignerInfoBase(InfoBase);

      // The handlers are only subscribed here; the render raises them later, and they read
      // _parametresJustificatif and _erreurs as they are at that time.
      DataSourceRequestBehavior dataSourceRequestBehavior = new DataSourceRequestBehavior();
      dataSourceRequestBehavior.NeedReport += requestBehavior_NeedReport;
      dataSourceRequestBehavior.NeedUniqueFieldsData += requestBehavior_NeedUniqueFieldsData;
      dataSourceRequestBehavior.NeedIterationData += requestBehavior_NeedIterationData;

      render.RequestBehaviors.Add(dataSourceRequestBehavior);
    }


    #endregion


    #region Méthode privées

    /// <summary>Transforme les données du stock de comptamat en DataTable</summary>
    /// <param name="iterations">Collection de données à afficher.</param>
    /// <returns>Le datatable de stock de comptamat avec les données</returns>
    private DataTable IterationStockVersDataReader(List<JustifGcComptaMatStock> iterations)
    {
      // Converts the STOCK iteration rows into a table whose column names are the field names the
      // report form reads. Quantities are typed Double and volumes Decimal, and each value
      // assigned below must convert to its column type.
      DataTable dt = new DataTable();

      #region Definition table

      // Every column allows duplicates; there is no key, so rows are kept exactly as received.
      DataColumn dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "TypeMouvement";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "DetentionDroit";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "EtatFiscal";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Produit_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Produit_Lib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Millesime";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "VinAlc_Lib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "VinAlc_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Int32);
      dc.ColumnName = "VinAlc_OrdreTri";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Centilisation";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Gc_DepotCode";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Gc_UniteStock";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "Gc_Quantite";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeHl";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeLAP";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeChoisi";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "RegistreES_Quantite";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreES_VolumeHl";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreES_VolumeLAP";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreES_VolumeChoisi";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "RegistreAutre_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "RegistreAutre_Quantite";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreAutre_VolumeHl";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreAutre_VolumeLAP";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "RegistreAutre_VolumeChoisi";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "EcartStock";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "MotifEcartLib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "TypeCommercialisationComptamatADate";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "AppellationChampenoise";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "DegreRCAAlcool";
      dc.Unique = false;
      dt.Columns.Add(dc);

      #endregion Definition table

      // Reused for every service call in the loop; after each call it holds only that call's
      // status, while Erreurs holds the running total.
      BusinessResult result;
      #region Carga tabla

      // Produces exactly one row per input item, in input order, with no grouping or totals.
      foreach (JustifGcComptaMatStock iter in iterations)
      {
        DataRow dr = dt.NewRow();

        dr["TypeMouvement"] = iter.TypeMouvement;
        dr["DetentionDroit"] = iter.DetentionDroit;
        dr["EtatFiscal"] = iter.EtatFiscal;
        dr["Produit_Code"] = iter.ProduitCode;
        dr["Centilisation"] = iter.Centilisation;
        // The boolean gap flag is written as the application's yes/no code rather than as
        // true/false.
        dr["EcartStock"] = iter.EcartStock ?  CommonCst.CODE_OUI : CommonCst.CODE_NON;
        dr["MotifEcartLib"] = iter.MotifEcartLib;

        // Produit_Lib stays DBNull when the item has no product code or the product service
        // returns nothing.
        if (!string.IsNullOrEmpty(iter.ProduitCode))
        {
          //on récupère le produit depuis le service WCF.
          var produit = ProduitUIService.DonnerElementParCode(iter.ProduitCode);

          //on vérifie que le service n'a pas renvoyé null.
          if (produit != null)
          {
            dr["Produit_Lib"] = produit.LibCourt;
          }
        }

        dr["VinAlc_Code"] = iter.VinAlcCode;
        dr["VinAlc_OrdreTri"] = iter.VinAlcOrdreTri;
        dr["Millesime"] = iter.MillesimeCode;
        // Defaults to the "no" code; only the wine branch below can switch it to "yes".
        dr["AppellationChampenoise"] = CommonCst.CODE_NON;
        // Here TypeMouvement is a string, so it is compared to the data value of the capsule type;
        // the movement version compares the enum directly.
        if (iter.TypeMouvement == ParametreCst.MvtComptaMatType.Capsule.GetDataValue())
        {
          // Capsule rows get a composite label instead of a wine label. The type lookup runs only
          // if the colour lookup succeeded, so a colour failure skips it.
          CouleurCapsule couleurCapsule = CouleurCapsuleUIService.DonnerElement(iter.CouleurCapsule, out result);
          Erreurs.Merge(result);
          TypeCapsule typeCapsule = null;
          // Tests only the colour lookup's result, not the accumulated Erreurs.
          if (result.IsSuccess)
          {
            typeCapsule = TypeCapsuleUIService.DonnerElement(iter.TypeCapsule.GetDataValue(), out result);
            Erreurs.Merge(result);
          }

          // After a successful type lookup this tests that lookup; after a failed colour lookup
          // the label stays DBNull.
          if (result.IsSuccess)
          {
            // Each part falls back to its raw code when its lookup returned null. The label is
            // "type / colour / centilisation", with the centilisation in the current culture; for
            // example, a centilisation of 0.75 under a French culture gives "0,75".
            dr["VinAlc_Lib"] = (typeCapsule != null ? typeCapsule.Libelle : iter.TypeCapsule.GetDataValue()) + " / " + (couleurCapsule != null ? couleurCapsule.Libelle : iter.CouleurCapsule.GetDataValue()) + " / " + iter.Centilisation.ToString(System.Globalization.CultureInfo.CurrentCulture);
          }
        }
        else if (iter.VinAlcId != null && !iter.VinAlcId.IsNullOrEmpty() && iter.TypeMouvement == ParametreCst.MvtComptaMatType.Vin.GetDataValue())
        {
          VinAlc vinAlc = VinAlcUIService.DonnerElement(iter.VinAlcId.Value, out result);
          Erreurs.Merge(result);
          // Tests the accumulated Erreurs, so the label is written only while no error at all has
          // been recorded.
          if (Erreurs.IsSuccess)
          {
            dr["VinAlc_Lib"] = vinAlc.Libelle;
          }

          // The champenois flag depends on the dossier being a registre de cave and on the wine
          // rules; it is checked after the label whether or not that write happened.
          var contexte = UIContextBase<InfosDossierUIContext>.DefaultContext.ContexteVersInfoDossier();
          if (contexte.EstRegistreDeCave && DematerialisationChampagneRules.EstVinAlcProduitChampenois(vinAlc))
          {
            dr["AppellationChampenoise"] = CommonCst.CODE_OUI;
          }
        }

        // The commercialisation type is stored as its numeric value, rendered as text in the
        // current culture.
        dr["TypeCommercialisationComptamatADate"] = iter.TypeCommercialisationComptamatADate.GetNumericValue().ToString(System.Globalization.CultureInfo.CurrentCulture);
        dr["DegreRCAAlcool"] = iter.DegreRCAAlcool;

        dr["Gc_DepotCode"] = iter.GcDepotCode;
        dr["Gc_UniteStock"] = iter.GcUniteStock;
        dr["Gc_Quantite"] = iter.GcQuantite;
        dr["Gc_VolumeHl"] = iter.GcVolumeHl;
        dr["Gc_VolumeLAP"] = iter.GcVolumeLAP;
        dr["Gc_VolumeChoisi"] = iter.GcVolumeChoisi;

        dr["RegistreES_Quantite"] = iter.RegistreESQuantite;
        dr["RegistreES_VolumeHl"] = iter.RegistreESVolumeHl;
        dr["RegistreES_VolumeLAP"] = iter.RegistreESVolumeLAP;
        dr["RegistreES_VolumeChoisi"] = iter.RegistreESVolumeChoisi;
        dr["RegistreAutre_Quantite"] = iter.RegistreAutreQuantite;
        dr["RegistreAutre_VolumeHl"] = iter.RegistreAutreVolumeHl;
        dr["RegistreAutre_VolumeLAP"] = iter.RegistreAutreVolumeLAP;
        dr["RegistreAutre_VolumeChoisi"] = iter.RegistreAutreVolumeChoisi;

        // RegistreAutreCode is a flag combination. Each set flag appends its register code in a
        // fixed order: capsule, cave ordinaire, CVI, inter fictif, local alcool, unknown. A space
        // is added only when the text is already non-empty, so RegCapsule|RegCvi gives the capsule
        // code, one space, then the CVI code, with no leading or trailing separator.
        if (iter.RegistreAutreCode != JustifEcartRegistreEnum.Aucun)
        {
          String sRegistre = "";

          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegCapsule) == JustifEcartRegistreEnum.RegCapsule)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            sRegistre += ParametreCst.Registre.Capsule.GetDataValue();
          }
          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegCavedOrdinaire) == JustifEcartRegistreEnum.RegCavedOrdinaire)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            sRegistre += ParametreCst.Registre.CaveOrdinaire.GetDataValue();
          }
          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegCvi) == JustifEcartRegistreEnum.RegCvi)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            sRegistre += ParametreCst.Registre.Cvi.GetDataValue();
          }
          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegInterFictif) == JustifEcartRegistreEnum.RegInterFictif)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            sRegistre += ParametreCst.Registre.InterFictif.GetDataValue();
          }
          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegLocAlc) == JustifEcartRegistreEnum.RegLocAlc)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            sRegistre += ParametreCst.Registre.LocalAlcool.GetDataValue();
          }
          if ((iter.RegistreAutreCode & JustifEcartRegistreEnum.RegInconnu) == JustifEcartRegistreEnum.RegInconnu)
          {
            if (!string.IsNullOrEmpty(sRegistre))
            {
              sRegistre += " ";
            }
            // The unknown-register label comes from application resources instead of a
            // ParametreCst register code.
            sRegistre += ApplicationResources.Instance.GetString(".RegistreInconnu ");
          }
          dr["RegistreAutre_Code"] = sRegistre;
        }
        else
        {
          // With no other register the column gets an empty string, not DBNull.
          dr["RegistreAutre_Code"] = "";
        }

        // The row is added before the error test, so the row during which a lookup failed is still
        // kept. The loop then stops and drops the remaining items. If Erreurs already failed
        // before the loop, for example from the data load, only the first row is produced.
        dt.Rows.Add(dr);
        if (!Erreurs.IsSuccess)
        {
          break;
        }
      }
      #endregion Carga tabla

      // Copies the table through its default view; no sort or filter is set here, so the copy has
      // the same rows in the same order.
      return dt.DefaultView.ToTable();
    }


    /// <summary>Transforme les données du mouvement en DataTable</summary>
    /// <param name="iterations">Collection de données à afficher.</param>
    /// <returns>Le datatable de mouvement avec les données</returns>
    private DataTable IterationMvtVersDataReader(List<JustifGcComptaMatMvt> iterations)
    {
      // Builds the MOUVEMENT iteration table. It follows the stock layout and adds the movement
      // direction, the piece label, the GC and register movement dates, the lot number, the
      // circulation mode and the DRM month, with a single set of register columns.
      DataTable dt = new DataTable();

      #region Definition table

      DataColumn dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "TypeMouvement";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "DetentionDroit";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "SensMvt";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "EtatFiscal";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Produit_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Produit_Lib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Int32);
      dc.ColumnName = "VinAlc_OrdreTri";
      dc.Unique = false;
      dt.Columns.Add(dc);


      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "VinAlc_Lib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "VinAlc_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Millesime";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Centilisation";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Gc_DepotCode";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Gc_UniteStock";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "PieceLibelle";
      dc.Unique = false;
      dt.Columns.Add(dc);

      // DateTime column; a missing movement date is written as CommonCst.REPORTG_DATENULL rather
      // than left DBNull.
      dc = new DataColumn();
      dc.DataType = typeof(DateTime);
      dc.ColumnName = "Gc_DateMvt";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "Gc_Quantite";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeHl";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeLAP";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Gc_VolumeChoisi";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(DateTime);
      // Like the other date columns here, an absent register date is replaced by
      // CommonCst.REPORTG_DATENULL.
      dc.ColumnName = "Registre_DateMvt";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "Registre_Quantite";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Registre_VolumeHl";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Registre_VolumeLAP";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Decimal);
      dc.ColumnName = "Registre_VolumeChoisi";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Registre_Code";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Registre_ModeCircu";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(DateTime);
      dc.ColumnName = "Registre_MoisDRM";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "MotifEcartLib";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "EcartStock";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "TypeCommercialisationComptamatADate";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "AppellationChampenoise";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(String);
      dc.ColumnName = "Gc_NrLot";
      dc.Unique = false;
      dt.Columns.Add(dc);

      dc = new DataColumn();
      dc.DataType = typeof(Double);
      dc.ColumnName = "DegreRCAAlcool";
      dc.Unique = false;
      dt.Columns.Add(dc);

      #endregion Definition table
      // Reused across lookups like the stock version: it holds only the latest call's status,
      // while Erreurs accumulates.
      BusinessResult result;
      #region Carga tabla

      // One row per movement, in the order returned by the load.
      foreach (JustifGcComptaMatMvt iter in iterations)
      {
        DataRow dr = dt.NewRow();


        // Movement type and direction are enums here, written as their data values.
        dr["TypeMouvement"] = iter.TypeMouvement.GetDataValue();
        dr["DetentionDroit"] = iter.DetentionDroit;
        dr["SensMvt"] = iter.SensMvt.GetDataValue();
        dr["EtatFiscal"] = iter.EtatFiscal;
        dr["Produit_Code"] = iter.ProduitCode;
        dr["Centilisation"] = iter.Centilisation;
        dr["EcartStock"] = iter.EcartStock ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
        dr["MotifEcartLib"] = iter.MotifEcartLib;
        dr["PieceLibelle"] = iter.PieceLibelle;

        // Produit_Lib stays DBNull when there is no product code or no product is found.
        if (!string.IsNullOrEmpty(iter.ProduitCode))
        {
          //on récupère le produit depuis le service WCF.
          var produit = ProduitUIService.DonnerElementParCode(iter.ProduitCode);

          //on vérifie que le service n'a pas renvoyé null.
          if (produit != null)
          {
            dr["Produit_Lib"] = produit.LibCourt;
          }
        }

        dr["VinAlc_Code"] = iter.VinAlcCode;
        dr["VinAlc_OrdreTri"] = iter.VinAlcOrdreTri;
        dr["Millesime"] = iter.MillesimeCode;
        // Defaults to "no"; only a successful wine lookup below can change it.
        dr["AppellationChampenoise"] = CommonCst.CODE_NON;
        dr["DegreRCAAlcool"] = iter.DegreRCAAlcool;
        // Enum comparison, unlike the string comparison in the stock version.
        if (iter.TypeMouvement == ParametreCst.MvtComptaMatType.Capsule)
        {
          CouleurCapsule couleurCapsule = CouleurCapsuleUIService.DonnerElement(iter.CouleurCapsule, out result);
          Erreurs.Merge(result);
          TypeCapsule typeCapsule = null;
          if (result.IsSuccess)
          {
            typeCapsule = TypeCapsuleUIService.DonnerElement(iter.TypeCapsule.GetDataValue(), out result);
            Erreurs.Merge(result);
          }

          if (result.IsSuccess)
          {
            // Same composite label as the stock rows: type, colour and centilisation, with raw
            // codes used when a lookup returned null.
            dr["VinAlc_Lib"] = (typeCapsule != null ? typeCapsule.Libelle : iter.TypeCapsule.GetDataValue()) + " / " + (couleurCapsule != null ? couleurCapsule.Libelle : iter.CouleurCapsule.GetDataValue()) + " / " + iter.Centilisation.ToString(System.Globalization.CultureInfo.CurrentCulture);
          }

        }
        else if (iter.VinAlcId != null && !iter.VinAlcId.IsNullOrEmpty())
        {
          VinAlc vinAlc = VinAlcUIService.DonnerElement(iter.VinAlcId.Value, out result);
          Erreurs.Merge(result);
          // The champenois check runs only inside this success branch, after the label is written.
          if (Erreurs.IsSuccess)
          {
            dr["VinAlc_Lib"] = vinAlc.Libelle;

            // Here the flag depends on either registre de cave module being active, not on the
            // dossier context test used for stock rows.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
              //si vin champenois on stocke l'information
              if (DematerialisationChampagneRules.EstVinAlcProduitChampenois(vinAlc))
              {
                dr["AppellationChampenoise"] = CommonCst.CODE_OUI;
              }
            }
          }
        }

        // A null GC date becomes the report's null-date constant so the DateTime column always
        // gets a value.
        if (iter.GcDateMvt != null)
        {
          dr["Gc_DateMvt"] = iter.GcDateMvt;
        }
        else
        {
          dr["Gc_DateMvt"] = CommonCst.REPORTG_DATENULL;
        }

        dr["TypeCommercialisationComptamatADate"] = iter.TypeCommercialisationComptamatADate.GetNumericValue().ToString(System.Globalization.CultureInfo.CurrentCulture);
        dr["Gc_DepotCode"] = iter.GcDepotCode;
        dr["Gc_UniteStock"] = iter.GcUniteStock;
        dr["Gc_Quantite"] = iter.GcQuantite;
        dr["Gc_VolumeHl"] = iter.GcVolumeHl;
        dr["Gc_VolumeLAP"] = iter.GcVolumeLAP;
        dr["Gc_VolumeChoisi"] = iter.GcVolumeChoisi;

        // The lot number is copied as-is; a null item value leaves the column DBNull.
        dr["Gc_NrLot"] = iter.GcNrLot;

        if (iter.RegistreDateMvt != null)
        {
          dr["Registre_DateMvt"] = iter.RegistreDateMvt;
        }
        else
        {
          dr["Registre_DateMvt"] = CommonCst.REPORTG_DATENULL;
        }

        dr["Registre_Code"] = iter.RegistreCode;
        dr["Registre_Quantite"] = iter.RegistreQuantite;
        dr["Registre_VolumeHl"] = iter.RegistreVolumeHl;
        dr["Registre_VolumeLAP"] = iter.RegistreVolumeLAP;
        dr["Registre_VolumeChoisi"] = iter.RegistreVolumeChoisi;
        // The circulation mode is written as its data value.
        dr["Registre_ModeCircu"] = iter.RegistreModeCirculation.GetDataValue();
        // RegistreMoisDRM is nullable and is unwrapped only when it has a value; otherwise the
        // null-date constant is used.
        if (iter.RegistreMoisDRM != null)
        {
          dr["Registre_MoisDRM"] = iter.RegistreMoisDRM.Value;
        }
        else
        {
          dr["Registre_MoisDRM"] = CommonCst.REPORTG_DATENULL;
        }

        // Same rule as the stock table: the failing row is kept, then conversion stops.
        dt.Rows.Add(dr);
        if (!Erreurs.IsSuccess)
        {
          break;
        }
      }
      #endregion Carga tabla

      return dt.DefaultView.ToTable();
    }


    /// <summary>Récupération de la source des données du rapport</summary>
    /// <param name="sender">contrôle appelant la méthode.</param>
    /// <param name="e">Evènement à l'origine de la méthode.</param>
    private void requestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
    {

      // The iteration name selects the loader and converter. Each request creates a fresh
      // traitement and reloads from _parametresJustificatif. Any name other than the two handled
      // leaves e.DataSource unset.
      if (e.Iteration.Name == "MOUVEMENT")
      {
        JustifGcComptaMatTraitement traitement = new JustifGcComptaMatTraitement();
        BusinessResult result;
        List<JustifGcComptaMatMvt> iterations;
        traitement.ChargerDonneeMvt(_parametresJustificatif, out iterations, out result);
        // The load result is merged, but conversion still runs on whatever list the load returned,
        // even after a failure.
        Erreurs.Merge(result);

        // The report engine reads the converted table through a forward-only DataTableReader.
        e.DataSource = new DataTableReader(IterationMvtVersDataReader(iterations));
      }
      else if (e.Iteration.Name == "STOCK")
      {
        JustifGcComptaMatTraitement traitement = new JustifGcComptaMatTraitement();
        BusinessResult result;
        List<JustifGcComptaMatStock> iterations;
        traitement.ChargerDonneeStock(_parametresJustificatif, out iterations, out result);
        Erreurs.Merge(result);

        // Same flow as MOUVEMENT, using the stock loader and the stock table layout.
        e.DataSource = new DataTableReader(IterationStockVersDataReader(iterations));
      }

    }

    /// <summary>Récupération des données contenues dans les champs uniques de l'état</summary>
    /// <param name="sender">contrôle appelant la méthode.</param>
    /// <param name="e">Evènement à l'origine de la méthode.</param>
    private void requestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
    {
      // Each field the inherited AssignedUniqueField reports as not assigned is resolved by name
      // here; fields it does assign are left alone.
      foreach (FieldData fieldData in e.FieldsData)
      {
        if (!AssignedUniqueField(fieldData))
        {
          switch (fieldData.Field.Name)
          {
            #region ZZDETAILETATFISCAL
            case "ZZDETAILETATFISCAL":
              // Tells the form whether stock is detailed by fiscal state, as a yes/no code.
              fieldData.Value = _parametresJustificatif.ParamStockParEtatFiscal ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
              break;
            #endregion ZZDETAILETATFISCAL

            #region ZZTITRE
            case "ZZTITRE":
              // A stock search titles the report with the end date only; any other search type
              // uses the movement start and end dates. ToShortDateString formats both in the
              // current culture.
              if (_parametresJustificatif.TypeRecherche == StockCst.TypeRechercheEcart.Stock)
              {
                fieldData.Value = ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpTitreStockFmt", _parametresJustificatif.StockDtFin.ToShortDateString());
              }
              else
              {
                fieldData.Value = ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpTitreMvtFmt", _parametresJustificatif.MvtDtDebut.ToShortDateString(), _parametresJustificatif.MvtDtFin.ToShortDateString());
              }
              break;
            #endregion ZZTITRE

            #region ZZINFODEPOT
            case "ZZINFODEPOT":
              fieldData.Value = _parametresJustificatif.InfoDepots;
              break;
            #endregion ZZINFODEPOT

            #region ZZINFOSELECTION
            case "ZZINFOSELECTION":
              fieldData.Value = _parametresJustificatif.InfoSelection;
              break;
            #endregion ZZINFOSELECTION

            #region ZZINFOLEGENDE
            case "ZZINFOLEGENDE":
              if (_parametresJustificatif.TypeRecherche == StockCst.TypeRechercheEcart.Stock)
              {
                fieldData.Value = ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeStk1");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeStk2");

                if (_parametresJustificatif.UniteVolume == StockCst.UnitesVolEnum.UniteLap)
                {
                  fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeStk0");
                }

                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                  fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeStk3");
                }
              }
              else
              {
                fieldData.Value = ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt1");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt2");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt3");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt4");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt5");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt6");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt7");
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt8");
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                  fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt9");
                }
                if (_parametresJustificatif.UniteVolume == StockCst.UnitesVolEnum.UniteLap)
                {
                  fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvt0");
                }
                fieldData.Value += "\r\n" + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpLegendeMvtEcart");
              }
              break;
            #endregion ZZINFOLEGENDE
            #region ZZENTREPACCISE
            // Each entrepôt field falls back to an empty string when the entrepôt cannot be found.
            case "ZZENTREPACCISE":
              {
                if (EntrFisc != null)
                {
                  fieldData.Value = EntrFisc.NrAccise;
                }
                else
                {
                  fieldData.Value = "";
                }
                break;
              }
            #endregion
            #region ZZENTREPCVI
            case "ZZENTREPCVI":
              {
                if (EntrFisc != null)
                {
                  fieldData.Value = EntrFisc.NrCVI;
                }
                else
                {
                  fieldData.Value = "";
                }
                break;
              }
            #endregion
            #region ZZENTREPADRESSE
            case "ZZENTREPADRESSE":
              {
                if (EntrFisc != null)
                {
                  // The first line is the address label. A second line, "code postal" then a space
                  // then "ville", is added when either part is non-empty, so a postal code without
                  // a town still produces a line ending in a space.
                  fieldData.Value = EntrFisc.AdressePostale.Libelle;
                  if (!string.IsNullOrEmpty(EntrFisc.AdressePostale.CodePostal) || !string.IsNullOrEmpty(EntrFisc.AdressePostale.Ville))
                  {
                    fieldData.Value += "\r\n" + EntrFisc.AdressePostale.CodePostal + " " + EntrFisc.AdressePostale.Ville;
                  }
                }
                else
                {
                  fieldData.Value = "";
                }

                break;
              }
            #endregion
            #region ZZENTREPPAYS
            case "ZZENTREPPAYS":
              {
                if (EntrFisc != null)
                {
                  fieldData.Value = EntrFisc.AdressePostale.Pays;
                }
                else
                {
                  fieldData.Value = "";
                }

                break;
              }
            #endregion
            // Unknown field names keep whatever value they already had.
            default: break;
          }
        }
      }
    }

    /// <summary>Récupération du flux de forme et du nom de la forme de l'état</summary>
    /// <param name="sender">contrôle appelant la méthode.</param>
    /// <param name="e">Evènement à l'origine de la méthode.</param>
    private void requestBehavior_NeedReport(object sender, NeedReportEventArgs e)
    {
      // The form stream and its code both come from the parameters stored by Imprimer; nothing is
      // loaded from disk here.
      e.ReportStream = _parametresJustificatif.FluxForme;
      e.ReportName = _parametresJustificatif.CodeForme;
    }

    #endregion Méthode privées
  }
}
