using System.Data.SqlClient;
using System.Data;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
   /// <summary>
   /// Classe contenant les paramètres des requêtes exécutées
   /// </summary>
   public static class ParametresSQLStock
   {
      /// <summary>
      /// Paramètres pour les Ordres de fabrication
      /// </summary>
      public static class OrdreFabrication
      {
         /// <summary>
         /// Identifiant ordre de fabrication 
         /// </summary>
         public static SqlParameter OrdreFabricationId { get { return new SqlParameter("@OrdreFabricationId", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres Coupage
      /// </summary>
      public static class Coupage
      {
         /// <summary>
         /// Identifiant coupage 
         /// </summary>
         public static SqlParameter CoupageId { get { return new SqlParameter("@CoupageId", SqlDbType.UniqueIdentifier); } }
      }

      /// <summary>
      /// Classe des paramètres Distillerie
      /// </summary>
      public static class Distillerie
      {
         /// <summary>
         /// Identifiant distillerie 
         /// </summary>
         public static SqlParameter DistillerieId { get { return new SqlParameter("@DISTILLERIEID", SqlDbType.UniqueIdentifier); } }
      }

      /// <summary>
      /// Classe des paramètres Recoltes
      /// </summary>
      public static class Recoltes
      {
         /// <summary>
         /// Identifiant Recoltes 
         /// </summary>
         public static SqlParameter RecoltesId { get { return new SqlParameter("@RECOLTEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Total lies de la récolte
         /// </summary>
         public static SqlParameter TotalLies { get { return new SqlParameter("@TOTLIES", SqlDbType.Real); } }
      }
      /// <summary>
      /// Classe des paramètres RecoltesDetails
      /// </summary>
      public static class RecoltesDetails
      {
         /// <summary>
         /// Identifiant RecoltesDetails 
         /// </summary>
         public static SqlParameter RecoltesDetailsId { get { return new SqlParameter("@DETAILRECOLTEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Volumes recoltés/initiaux
         /// </summary>
         public static SqlParameter VolRecolte { get { return new SqlParameter("@VOLRECOLTE", SqlDbType.Real); } }
         /// <summary>
         /// Volumes en Réserve
         /// </summary>
         public static SqlParameter VolReserve { get { return new SqlParameter("@VOLRESERVE", SqlDbType.Real); } }
         /// <summary>
         /// Volumes vendus/Moût vendus
         /// </summary>
         public static SqlParameter VolVendMoutVendu { get { return new SqlParameter("@VOLVENDMOUTVEND", SqlDbType.Real); } }
         /// <summary>
         /// Volumes Lies
         /// </summary>
         public static SqlParameter VolLies { get { return new SqlParameter("@VOLLIES", SqlDbType.Real); } }
         /// <summary>
         /// Volumes En Cave
         /// </summary>
         public static SqlParameter VolEnCave { get { return new SqlParameter("@VOLENCAVE", SqlDbType.Real); } }
         /// <summary>
         /// Volumes VSI
         /// </summary>
         public static SqlParameter VolVSI { get { return new SqlParameter("@VOLVSI", SqlDbType.Real); } }
         /// <summary>
         /// Volumes VCI
         /// </summary>
         public static SqlParameter VolVCI { get { return new SqlParameter("@VOLVCI", SqlDbType.Real); } }
         /// <summary>
         /// Volume Disillé non plafonnés    
         /// </summary>
         public static SqlParameter VolDPLC { get { return new SqlParameter("@VOLDPLC", SqlDbType.Real); } }
         /// <summary>
         /// Identifiant du Blocage de revendication du lot(switch dans la récolte)
         /// </summary>
         public static SqlParameter RevendBlocageId { get { return new SqlParameter("@REVENDBLOCAGEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du Blocage à la reserve du lot(switch dans la récolte)
         /// </summary>
         public static SqlParameter ReserveBlocageId { get { return new SqlParameter("@RESERVEBLOCAGEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du Lot VCI à repartir
         /// </summary>
         public static SqlParameter VCIARepartirLotId { get { return new SqlParameter("@VCIAREPARTIRLOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Volume VCI à repartir 
         /// </summary>
         public static SqlParameter VolVCIARepartir { get { return new SqlParameter("@VOLVCIAREPARTIR", SqlDbType.Decimal); } }
         /// <summary>
         /// VCI COMPLEMENT RECOLTE
         /// </summary>
         public static SqlParameter VolVCIComplementRecolte { get { return new SqlParameter("@VOLVCICOMPLEMENTRECOLTE", SqlDbType.Decimal); } }
         /// <summary>
         /// VCI REMPLACEMENT
         /// </summary>
         public static SqlParameter VolVCIRemplacement { get { return new SqlParameter("@VOLVCIREMPLACEMENT", SqlDbType.Decimal); } }
         /// <summary>
         /// VCI SUBSTITUTION QUAL
         /// </summary>
         public static SqlParameter VolVCISubstitutionQual { get { return new SqlParameter("@VolVCISubstitutionQual", SqlDbType.Decimal); } }
         /// <summary>
         /// VCI DESTRUCTION
         /// </summary>
         public static SqlParameter VolVCIDestruction { get { return new SqlParameter("@VOLVCIDESTRUCTION", SqlDbType.Decimal); } }       
         /// <summary>
         /// Indique si la DR est originaire de la régularisation V11 → V12 (V13)
         /// </summary>
         public static SqlParameter EstRegularisationVCI { get { return new SqlParameter("@EstRegularisationVCI", SqlDbType.Bit); } }
         /// <summary>
         /// Identifiant du produit oenologique dégagé par la lie
         /// </summary>
         public static SqlParameter DRAProduitId { get { return new SqlParameter("@DRAProduitId", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres Reconditionnement
      /// </summary>
      public static class Reconditionnement
      {
         /// <summary>
         /// Identifiant Reconditionnement
         /// </summary>
         public static SqlParameter ReconditionnementId { get { return new SqlParameter("@RECONDITIONNEMENTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres UnitesVol
      /// </summary>
      public static class UnitesVol
      {
         /// <summary>
         /// Unité de volume 
         /// </summary>
         public static SqlParameter UnitesVolId { get { return new SqlParameter("@UNITVOLID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres MisesBt
      /// </summary>
      public static class MisesBt
      {
         /// <summary>
         /// Identifiant unique
         /// </summary>
         public static SqlParameter MiseBtId { get { return new SqlParameter("@MISEBTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Numéro de pièce
         /// </summary>
         public static SqlParameter NrPiece { get { return new SqlParameter("@NRPIECE", SqlDbType.Int); } }
         /// <summary>
         /// Date
         /// </summary>
         public static SqlParameter Dt { get { return new SqlParameter("@DATE", SqlDbType.DateTime); } }
         /// <summary>
         /// Date de début de vieillissement de la mise en bouteilles
         /// </summary>
         public static SqlParameter DtDebut { get { return new SqlParameter("@DTDEBUT", SqlDbType.DateTime); } }
         /// <summary>
         /// Commentaire
         /// </summary>
         public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }
         /// <summary>
         /// Identifiant embouteilleur
         /// </summary>
         public static SqlParameter EmbouteilleurId { get { return new SqlParameter("@EMBOUTEILLEURID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de dépot du produit utilisé nécessaire à l'appel du SP GC03009_GetStockRefUtilisee
         /// </summary>
         public static SqlParameter ProduitUtiliseDepotId { get { return new SqlParameter("@PRODUITUTILISEDEPOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Volume en degré
         /// </summary>
         public static SqlParameter Degre { get { return new SqlParameter("@DEGRE", SqlDbType.Float); } }
         /// <summary>
         /// Volume de l'article en unité stock
         /// </summary>
         public static SqlParameter VolEnCave { get { return new SqlParameter("@VOLENCAVE", SqlDbType.Float); } }
         /// <summary>
         /// Volume utilisé en l
         /// </summary>
         public static SqlParameter VolUtilise { get { return new SqlParameter("@VOLUTILISE", SqlDbType.Float); } }
         /// <summary>
         /// Identifiant du Vrac Obtenu et du produit obtenu nécessaire à l'appel du SP GC03009_GetStockRefUtilisee
         /// </summary>
         public static SqlParameter ProduitObtenuDepotId { get { return new SqlParameter("@PRODUITOBTENUDEPOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Contient le prix unitaire de l'article utilisé 
         /// </summary>
         public static SqlParameter PuUtilise { get { return new SqlParameter("@PUUTILISE", SqlDbType.Float); } }
         /// <summary>
         /// Identifiant du produit obtenu
         /// </summary>
         public static SqlParameter ProduitObtenuId { get { return new SqlParameter("@ProduitObtenuId", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du millesime obtenu
         /// </summary>
         public static SqlParameter MillesimeObtenuId { get { return new SqlParameter("@MillesimeObtenuId", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de la cuvee obtenue
         /// </summary>
         public static SqlParameter CuveeObtenueId { get { return new SqlParameter("@CuveeObtenueId", SqlDbType.UniqueIdentifier); } }
      }    
      /// <summary>
      /// Classe des paramètres MisesBtDetails
      /// </summary>
      public static class MisesBtDetails
      {
         /// <summary>
         /// Identifiant unique de ligne de détail de la mise en bouteilles
         /// </summary>
         public static SqlParameter MisesBtDetailsId { get { return new SqlParameter("@MISEBTDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de la condi produite par la mise en bouteilles
         /// </summary>
         public static SqlParameter CondiId { get { return new SqlParameter("@CONDIID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de l'emballage 
         /// </summary>
         public static SqlParameter EmballId { get { return new SqlParameter("@EMBALID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Quantité saisie.
         /// </summary>
         public static SqlParameter Qt { get { return new SqlParameter("@QT", SqlDbType.Float); } }
         /// <summary>
         /// Identifiant unique du client
         /// </summary>
         public static SqlParameter ClientId { get { return new SqlParameter("@CLIENTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Code du contenant
         /// </summary>
         public static SqlParameter CodeContenant { get { return new SqlParameter("@CODECONTENANT", SqlDbType.NVarChar); } }
         /// <summary>
         /// Code de l'instruction stock
         /// </summary>
         public static SqlParameter MvtStockInstructionId { get { return new SqlParameter("@MVTSTOCKINSTRUCTIONID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// En cas d'appel de cube, saisie de la qualité
         /// </summary>
         public static SqlParameter Qualite { get { return new SqlParameter("@QUALITE", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres MisesBtFournitures
      /// </summary>
      public static class MisesBtFournitures
      {
         /// <summary>
         /// Identifiant unique de la ligne
         /// </summary>
         public static SqlParameter MisesBtFournituresId { get { return new SqlParameter("@MISEBTFOURNITUREID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Quantité saisie.
         /// </summary>
         public static SqlParameter Qt { get { return new SqlParameter("@QT", SqlDbType.Float); } }
         /// <summary>
         /// P.M.P.A.
         /// </summary>
         public static SqlParameter Pmpa { get { return new SqlParameter("@PMPA", SqlDbType.Float); } }
         /// <summary>
         /// Quantité disponible en stock.
         /// </summary>
         public static SqlParameter QtDispo { get { return new SqlParameter("@QTDISPO", SqlDbType.Float); } }
      }
      /// <summary>
      /// Classe des paramètres MisesBtEcarts
      /// </summary>
      public static class MisesBtEcarts
      {
         /// <summary>
         /// Identifiant unique des écarts.
         /// </summary>
         public static SqlParameter MisesBtEcartsId { get { return new SqlParameter("@MISEBTECARTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Volume correspondant à l'erreur.
         /// </summary>
         public static SqlParameter Volume { get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); } }
      }
      /// <summary>
      /// Classe des paramètres Habillage
      /// </summary>
      public static class Habillage
      {
         /// <summary>
         /// Identifiant de Habillage
         /// </summary>
         public static SqlParameter HabillageId { get { return new SqlParameter("@HABILLAGEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Numéro de pièce
         /// </summary>
         public static SqlParameter NrPiece { get { return new SqlParameter("@NRPIECE", SqlDbType.Int); } }
         /// <summary>
         /// Commentaire
         /// </summary>
         public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }
         /// <summary>
         /// Date
         /// </summary>
         public static SqlParameter Dt { get { return new SqlParameter("@DATE", SqlDbType.DateTime); } }
      }
      /// <summary>
      /// Classe des paramètres HabillageDetail
      /// </summary>
      public static class HabillageDetail
      {
         /// <summary>
         /// Identifiant HabillageDetail
         /// </summary>
         public static SqlParameter HabillageDetailId { get { return new SqlParameter("@HABILLAGEDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseId { get { return new SqlParameter("@PDTUTILISEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant nomenclature du produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseNomencId { get { return new SqlParameter("@PDTUTILISENOMENCID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Unite Stock du produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseUniStockId { get { return new SqlParameter("@PDTUTILISEUNISTOCKID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Identifiant Lot du produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseLotId { get { return new SqlParameter("@PDTUTILISELOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Emplacement du produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseEmplacId { get { return new SqlParameter("@PDTUTILISEEMPLACID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Detention du produit utilise
         /// </summary>
         public static SqlParameter PdtUtiliseDetentionDroitId { get { return new SqlParameter("@PDTUTILISEDETENTIONDROITID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Quantite utilisee 
         /// </summary>
         public static SqlParameter QtUtilise { get { return new SqlParameter("@QTUTILISE", SqlDbType.Float); } }
         /// <summary>
         /// Identifiant Condition du produit utilise
         /// </summary>
         public static SqlParameter CondiUtiliseId { get { return new SqlParameter("@CONDIUTILISEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant produit habille 
         /// </summary>
         public static SqlParameter PdtHabilleId { get { return new SqlParameter("@PDTHABILLEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant nomenclature du produit habille 
         /// </summary>
         public static SqlParameter PdtHabilleNomencId { get { return new SqlParameter("@PDTHABILLENOMENCID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Unite de stock du produit habille 
         /// </summary>
         public static SqlParameter PdtHablleeUniStockId { get { return new SqlParameter("@PDTHABILLEUNISTOCKID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Identifiant de la conditionpour le produit habille
         /// </summary>
         public static SqlParameter CondiHabilleId { get { return new SqlParameter("@CONDIHABILLEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du lot créé pour le produit habille
         /// </summary>
         public static SqlParameter PdtHabilleLotId { get { return new SqlParameter("@PDTHABILLELOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de l'emplacement où le produit habille est entreposé
         /// </summary>
         public static SqlParameter PdtHabilleEmplacId { get { return new SqlParameter("@PDTHABILLEEMPLACID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Quantité habille
         /// </summary>
         public static SqlParameter QtHabille { get { return new SqlParameter("@QTHABILLE", SqlDbType.Float); } }
         /// <summary>
         /// Prix Unitaire du produit habille
         /// </summary>
         public static SqlParameter PuHabille { get { return new SqlParameter("@PUHABILLE", SqlDbType.Float); } }
         /// <summary>
         /// Identifiant LOT du bouchon habille
         /// </summary>
         public static SqlParameter CapsuleLotId { get { return new SqlParameter("@CAPSULELOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du bouchon habille
         /// </summary>
         public static SqlParameter CapsuleId { get { return new SqlParameter("@CAPSULEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant d'appositions du bouchon
         /// </summary>
         public static SqlParameter AppositionSeule { get { return new SqlParameter("@APPOSITIONSEULE", SqlDbType.Bit); } }
         /// <summary>
         /// Identifiant de l'instruction stock
         /// </summary>
         public static SqlParameter MvtStockInstructionId { get { return new SqlParameter("@MVTSTOCKINSTRUCTIONID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Degre alcoolique du vin habille
         /// </summary>
         public static SqlParameter Degre { get { return new SqlParameter("@Degre", SqlDbType.Float); } }
      }
      /// <summary>
      /// Classe des paramètres HabillageFourniture
      /// </summary>
      public static class HabillageFourniture
      {
         /// <summary>
         /// Identifiant de HabillageFourniture
         /// </summary>
         public static SqlParameter HabillageFournitureId { get { return new SqlParameter("@HABILLAGEFOURNITUREID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// quantité de habFourniture
         /// </summary>
         public static SqlParameter Qt { get { return new SqlParameter("@QT", SqlDbType.Float); } }
         /// <summary>
         /// les 'Prix Moyen Pondere d'Acquisition de HabFourniture
         /// </summary>
         public static SqlParameter Pmpa { get { return new SqlParameter("@PMPA", SqlDbType.Float); } }
         /// <summary>
         /// quantite disponible du habillage
         /// </summary>
         public static SqlParameter QtDispo { get { return new SqlParameter("@QTDISPO", SqlDbType.Float); } }
      }
      /// <summary>
      /// Contient les paramètres de Stock MvtStock
      /// </summary>
      public static class MvtStock
      {
         /// <summary>
         /// Identifiant unique d'un mouvement de stock
         /// </summary>
         public static SqlParameter MvtStockId { get { return new SqlParameter("@MVTSTOCKID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Date de l'enregistrement
         /// </summary>
         public static SqlParameter Dt { get { return new SqlParameter("@DATE", SqlDbType.DateTime); } }
         /// <summary>
         /// Commentaire  
         /// </summary>
         public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.Text); } }
         /// <summary>
         /// Numéro de piéce
         /// </summary>
         public static SqlParameter NrPiece { get { return new SqlParameter("@NRPIECE", SqlDbType.Int); } }
      }
      /// <summary>
      /// Classe des paramètres MvtStockInstruction
      /// </summary>
      public static class MvtStockInstruction
      {
         /// <summary>
         /// Identifiant unique de la ligne
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Contre etiquette
         /// </summary>
         public static SqlParameter ContreEtiquette { get { return new SqlParameter("@ContreEtiquette", SqlDbType.NVarChar); } }
         /// <summary>
         /// Destination
         /// </summary>
         public static SqlParameter Destination { get { return new SqlParameter("@Destination", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres MvtStockNatures
      /// </summary>
      public static class MvtStockNatures
      {
         /// <summary>
         /// Identifiant Nature de Stock
         /// </summary>
         public static SqlParameter MvtStockNatureId { get { return new SqlParameter("@MVTSTOCKNATUREID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Depot
      /// </summary>
      public static class Depot
      {
         /// <summary>
         /// Identifiant unique du dépot
         /// </summary>
         public static SqlParameter DepotId { get { return new SqlParameter("@DEPOTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres MvtStockDetail
      /// </summary>
      public static class MvtStockDetail
      {
         /// <summary>
         /// Identifiant unique du détail de mouvement de stock
         /// </summary>
         public static SqlParameter MvtStockDetailId { get { return new SqlParameter("@MVTSTOCKDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant embalage du produit
         /// </summary>
         public static SqlParameter EmbalProduitId { get { return new SqlParameter("@EMBALPRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant conditionement du produit
         /// </summary>
         public static SqlParameter CondiProduitId { get { return new SqlParameter("@CONDIPRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Date de la mise en stock
         /// </summary>
         public static SqlParameter DateDebut { get { return new SqlParameter("@DATEDEBUT", SqlDbType.DateTime) { IsNullable = true }; } }
         /// <summary>
         /// Date de la date de retrait du stock
         /// </summary>
         public static SqlParameter DateFin { get { return new SqlParameter("@DATEFIN", SqlDbType.DateTime) { IsNullable = true }; } }
         /// <summary>
         /// Prix unitaire
         /// </summary>
         public static SqlParameter PrixUnitaire { get { return new SqlParameter("@PRIXUNITAIRE", SqlDbType.Float); } }
         /// <summary>
         /// ParentMvtStockDetailId
         /// </summary>
         public static SqlParameter ParentMvtStockDetailId { get { return new SqlParameter("@PARENTMVTSTOCKDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Contenant lié au mouvement de stock
         /// </summary>
         public static SqlParameter ContenantId { get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id état de la synchro (ex : ATTENTE, SYNCHRO)
         /// </summary>
         public static SqlParameter EtatSynchroId { get { return new SqlParameter("@ETATSYNCHROID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres MvtStockSens
      /// </summary>
      public static class MvtStockSens
      {
         /// <summary>
         /// Identifiant sens de mouvement de stock
         /// </summary>
         public static SqlParameter MvtStockSensId { get { return new SqlParameter("@MVTSTOCKSENSID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Nomenclature
      /// </summary>
      public static class Nomenclatures
      {
         /// <summary>
         /// Identifiant Nomenclature
         /// </summary>
         public static SqlParameter NomenclaturesId { get { return new SqlParameter("@NOMENCLATUREID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres UnitesStock
      /// </summary>
      public static class UnitesStock
      {
         /// <summary>
         /// Identifiant unique de l'unité stock
         /// </summary>
         public static SqlParameter UnitesStockId { get { return new SqlParameter("@UNITESTOCKID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Lots
      /// </summary>
      public static class Lots
      {
         /// <summary>
         /// Identifiant unique de notre lot
         /// </summary>
         public static SqlParameter LotsId { get { return new SqlParameter("@LOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Numéro de lot
         /// </summary>
         public static SqlParameter NrLot { get { return new SqlParameter("@NRLOT", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Cuvees
      /// </summary>
      public static class Cuvees
      {
         /// <summary>
         /// Identifiant unique de la cuvée
         /// </summary>
         public static SqlParameter CuveesId { get { return new SqlParameter("@CUVEEID", SqlDbType.UniqueIdentifier); } }

         /// <summary>
         /// Libellé du Cuvees
         /// </summary>
         public static SqlParameter Libelle { get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); } }

         /// <summary>
         /// Code du Cuvees
         /// </summary>
         public static SqlParameter Code { get { return new SqlParameter("@CODE", SqlDbType.NVarChar); } }
      }

      /// <summary>
      /// Classe des paramètres Emplacements
      /// </summary>
      public static class Emplacements
      {
         /// <summary>
         /// Identifiant unique de l'emplacement
         /// </summary>
         public static SqlParameter EmplacementsId { get { return new SqlParameter("@EMPLACEMENTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Libellé de l'emplacement
         /// </summary>
         public static SqlParameter Libelle { get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres ParamStock
      /// </summary>
      public static class ParamStock
      {
         /// <summary>
         /// Numéro de pièce
         /// </summary>
         public static SqlParameter NrPiece { get { return new SqlParameter("@NRPIECE", SqlDbType.Int); } }
         /// <summary>
         /// Mise immédiate en session d’un mouvement de mise en bouteille
         /// </summary>
         public static SqlParameter MiseEnTB { get { return new SqlParameter("@MISEENTB", SqlDbType.Bit); } }
         /// <summary>
         /// Voit le message de mise en bouteilles HABILLAGE
         /// </summary>
         public static SqlParameter VoirMsgMiseBtHabillage { get { return new SqlParameter("@VOIRMSGMISEBTHABILLAGE", SqlDbType.Bit); } }
         /// <summary>
         /// Voit le message de mise en bouteilles VRAC CIAL
         /// </summary>
         public static SqlParameter VoirMsgMiseBtVracCial { get { return new SqlParameter("@VOIRMSGMISEBTVRACCIAL", SqlDbType.Bit); } }
         /// <summary>
         /// Gestion des stock vrac :Autorisation de réception de produits
         /// </summary>
         public static SqlParameter GestStockVrac { get { return new SqlParameter("@GESTSTOCKVRAC", SqlDbType.Bit); } }
         /// <summary>
         /// Gestion des stock de bouteilles commercialisables :Autorisation de réception de produits
         /// </summary>
         public static SqlParameter GestStockBtCom { get { return new SqlParameter("@GESTSTOCKBTCOM", SqlDbType.Bit); } }
         /// <summary>
         /// Gestion des stocks directement commercialisables :Autorisation de réception de produits
         /// </summary>
         public static SqlParameter GestStockTirBou { get { return new SqlParameter("@GESTSTOCKTIRBOU", SqlDbType.Bit); } }
         /// <summary>
         /// Gestion du stock automatique en vin conditionné par cuvée
         /// </summary>
         public static SqlParameter AutoStockVinCondiCuvee { get { return new SqlParameter("@AUTOSTOCKVINCONDICUVEE", SqlDbType.Bit); } }
         /// <summary>
         /// Utilisation individuelle des articles de stock
         /// </summary>
         public static SqlParameter UtilArtGererStockTirBou { get { return new SqlParameter("@UTILARTGERERSTOCKTIRBOU", SqlDbType.Bit); } }
         /// <summary>
         /// Traitement spécial après clôture : Remplacement de la valeur de stock physique des BibCom suivant l'inventaire fiscal
         /// </summary>
         public static SqlParameter StockPhyBtParFisca { get { return new SqlParameter("@STOCKPHYBTPARFISCA", SqlDbType.Bit); } }
         /// <summary>
         /// Capsules en stock physique lors des appositions
         /// </summary>
         public static SqlParameter CapsStockPhyAppo { get { return new SqlParameter("@CAPSSTOCKPHYAPPO", SqlDbType.Bit); } }
         /// <summary>
         /// Capsules en stock physique lors de la livraison vente
         /// </summary>
         public static SqlParameter CapsStockPhyLivVte { get { return new SqlParameter("@CAPSSTOCKPHYLIVVTE", SqlDbType.Bit); } }
         /// <summary>
         /// Gérer les emballages lors de la saisie des documents
         /// </summary>
         public static SqlParameter EmbalStockSaisieDoc { get { return new SqlParameter("@EMBALSTOCKSAISIEDOC", SqlDbType.Bit); } }
         /// <summary>
         /// Gérer les conditionnements lors de la saisie des documents
         /// </summary>
         public static SqlParameter CondiStockSaisieDoc { get { return new SqlParameter("@CONDISTOCKSAISIEDOC", SqlDbType.Bit); } }
         /// <summary>
         /// Gérer les palettes lors de la saisie des documents
         /// </summary>
         public static SqlParameter PalStockSaisieDoc { get { return new SqlParameter("@PALSTOCKSAISIEDOC", SqlDbType.Bit); } }
         /// <summary>
         /// Form Impression associé aux mouvements de stock
         /// </summary>
         public static SqlParameter FormImpressionId { get { return new SqlParameter("@FORMIMPRESSIONID", SqlDbType.VarChar, 5); } }
         /// <summary>
         /// Nb exemplaire pour les mouvements de stock
         /// </summary>
         public static SqlParameter NbExemplaire { get { return new SqlParameter("@NBEXEMPLAIRE", SqlDbType.Int); } }
         /// <summary>
         /// T_GC_PARAMSTOCK_ PARAMETRES_CONSULTATION_STOCK
         /// </summary>
         public static SqlParameter ConsultStockUnite { get { return new SqlParameter("@CONSULTSTOCKUNITE", SqlDbType.VarChar, TailleDonnees.CODE_INTERNE_TAILLE); } }
         /// <summary>
         /// Mode de calcul
         /// </summary>
         public static SqlParameter ConsultStockModeCalc { get { return new SqlParameter("@CONSULTSTOCKMODECALC", SqlDbType.VarChar, TailleDonnees.CODE_INTERNE_TAILLE); } }
         /// <summary>
         /// Critére de recherche
         /// </summary>
         public static SqlParameter ConsultStockCritere { get { return new SqlParameter("@CONSULTSTOCKCRITERE", SqlDbType.Xml); } }
         /// <summary>
         /// Largeur colonne
         /// </summary>
         public static SqlParameter ConsultStockLargCol { get { return new SqlParameter("@CONSULTSTOCKLARGCOL", SqlDbType.Int); } }
         /// <summary>
         /// Imprimer les commandes en livraison
         /// </summary>
         public static SqlParameter ConsultStockImprCmd { get { return new SqlParameter("@CONSULTSTOCKIMPRCMD", SqlDbType.Bit); } }
         /// <summary>
         /// Imprimer les réservations
         /// </summary>
         public static SqlParameter ConsultStockImprRes { get { return new SqlParameter("@CONSULTSTOCKIMPRRES", SqlDbType.Bit); } }
         /// <summary>
         /// Nombre de chiffre après la virgule (Quantité)
         /// </summary>
         public static SqlParameter ConsultStockNbChif { get { return new SqlParameter("@CONSULTSTOCKNBCHIF", SqlDbType.Int); } }
         /// <summary>
         /// valorisation en stock
         /// </summary>
         public static SqlParameter ValorisationStock { get { return new SqlParameter("@VALORISATIONSTOCK", SqlDbType.Bit); } }
         /// <summary>
         /// Type Calcul P.M.P.A.
         /// </summary>
         public static SqlParameter TypeCalcPmpaId { get { return new SqlParameter("@TYPECALCPMPAID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Type valorisation à la fabrication
         /// </summary>
         public static SqlParameter TypeValFabricationId { get { return new SqlParameter("@TYPEVALFABRICATIONID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Identifiant unique de la ligne
         /// </summary>
         public static SqlParameter ParamEditionSimplId { get { return new SqlParameter("@PARAMEDITIONSIMPLID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres ParamEditionSimpl
      /// </summary>
      public static class ParamEditionSimpl
      {
         /// <summary>
         /// Choix selection articles (Saisie manuelle / Selection dans une liste / Tous les articles)
         /// </summary>
         public static SqlParameter ChoixLibArticles { get { return new SqlParameter("@CHOIXLIBARTICLES", SqlDbType.NVarChar); } }
         /// <summary>
         /// Choix selection depots (Saisie manuelle / Selection dans une liste / Tous les articles)
         /// </summary>
         public static SqlParameter ChoixLibDepots { get { return new SqlParameter("@CHOIXLIBDEPOTS", SqlDbType.NVarChar); } }

         /// <summary>
         /// Affichage Détail article
         /// </summary>
         public static SqlParameter DetailArticle { get { return new SqlParameter("@DETAILARTICLE", SqlDbType.Bit); } }
         /// <summary>
         /// Affichage Détail lot
         /// </summary>
         public static SqlParameter DetailLot { get { return new SqlParameter("@DETAILLOT", SqlDbType.Bit); } }
         /// <summary>
         /// Affichage articles non visibles
         /// </summary>
         public static SqlParameter AffArtNonVis { get { return new SqlParameter("@AFFARTNONVIS", SqlDbType.Bit); } }
         /// <summary>
         /// Affichage familles non visibles
         /// </summary>
         public static SqlParameter AffFamNonVis { get { return new SqlParameter("@AFFFAMNONVIS", SqlDbType.Bit); } }

         /// <summary>
         /// Unité totalisation
         /// </summary>
         public static SqlParameter UniteTotalisation { get { return new SqlParameter("@UNITETOTALISATION", SqlDbType.NVarChar); } }
         /// <summary>
         /// Selection articles non mouvementés dans la période
         /// </summary>
         public static SqlParameter SelectArtNonMvt { get { return new SqlParameter("@SELECTARTNONMVT", SqlDbType.Bit); } }

         /// <summary>
         /// Choix valorisation (Valorisation PMPA / Valorisation TARIF)
         /// </summary>
         public static SqlParameter ChoixValorisation { get { return new SqlParameter("@CHOIXVALORISATION", SqlDbType.NVarChar); } }
         /// <summary>
         /// Articles ayant un stock fin > 0
         /// </summary>
         public static SqlParameter AffArtStockFinZero { get { return new SqlParameter("@AFFARTSTOCKFINZERO", SqlDbType.Bit); } }
         /// <summary>
        /// Rupture dépôt
        /// </summary>
        public static SqlParameter RuptureDepot { get { return new SqlParameter("@RUPTUREDEPOT", SqlDbType.Bit); } }
        /// <summary>
        /// Afficher lots à stock = 0
        /// </summary>
        public static SqlParameter AfficherLotsStockZero { get { return new SqlParameter("@AFFICHERLOTSSTOCKZERO", SqlDbType.Bit); } }
      }
      /// <summary>
      /// Classe des paramètres CapsAch
      /// </summary>
      public static class CapsAch
      {
         /// <summary>
         /// Identifiant de la ligne d'achat
         /// </summary>
         public static SqlParameter CapsAchId { get { return new SqlParameter("@CAPSACHID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// N° DAA DSA
         /// </summary>
         public static SqlParameter NrDaaDsa { get { return new SqlParameter("@NRDAADSA", SqlDbType.Text); } }
      }
      /// <summary>
      /// Classe des paramètres CapsAchDetail
      /// </summary>
      public static class CapsAchDetail
      {
         /// <summary>
         /// Identifiant unique de la ligne d'achat
         /// </summary>
         public static SqlParameter CapsAchDetailId { get { return new SqlParameter("@CAPSACHDETAILID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres AchatAutreArticle
      /// </summary>
      public static class AchatAutreArticle
      {
         /// <summary>
         /// Id AchatAutreArticle
         /// </summary>
         public static SqlParameter AchatAutreArticleId { get { return new SqlParameter("@ACHATAUTREARTICLEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant MvtComptaMat
         /// </summary>
         public static SqlParameter MvtComptaMatId { get { return new SqlParameter("@MVTCOMPTAMATID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres AchatAutreArticleDetail
      /// </summary>
      public static class AchatAutreArticleDetail
      {
         /// <summary>
         /// Id AchatAutreArticleDetail
         /// </summary>
         public static SqlParameter AchatAutreArticleDetailId { get { return new SqlParameter("@ACHATAUTREARTICLEDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Contenant
         /// </summary>
         public static SqlParameter ContenantId { get { return new SqlParameter("@CONTENANTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Numéro titre de mouvement
         /// </summary>
         public static SqlParameter NrTitreMvt { get { return new SqlParameter("@NRTITREMVT", SqlDbType.NVarChar); } }
         /// <summary>
         /// Id TypeTitreMvt
         /// </summary>
         public static SqlParameter TypeTitreMvtId { get { return new SqlParameter("@TYPETITREMVTID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres TypeAchatAutreArticle
      /// </summary>
      public static class TypeAchatAutreArticle
      {
         /// <summary>
         /// Id TypeAchatAutreArticle
         /// </summary>
         public static SqlParameter TypeAchatAutreArticleId { get { return new SqlParameter("@TYPEACHATAUTREARTICLEID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Stock
      /// </summary>
      public static class Stock
      {
         /// <summary>
         /// Stock Id
         /// </summary>
         public static SqlParameter StockId { get { return new SqlParameter("@STOCKID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// QtPhysique
         /// </summary>
         public static SqlParameter QtPhysique { get { return new SqlParameter("@QTPHYSIQUE", SqlDbType.Float); } }
         /// <summary>
         /// QtBRVente
         /// </summary>
         public static SqlParameter QtBRVente { get { return new SqlParameter("@QTBRVENTE", SqlDbType.Float); } }
         /// <summary>
         /// QtBCVente
         /// </summary>
         public static SqlParameter QtBCVente { get { return new SqlParameter("@QTBCVENTE", SqlDbType.Float); } }
         /// <summary>
         /// QtBCAchat
         /// </summary>
         public static SqlParameter QtBCAchat { get { return new SqlParameter("@QTBCACHAT", SqlDbType.Float); } }
         /// <summary>
         /// Condi Id
         /// </summary>
         public static SqlParameter CondiProduitId { get { return new SqlParameter("@CONDIPRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// volume
         /// </summary>
         public static SqlParameter Volume { get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); } }
         /// <summary>
         /// volumeAP
         /// </summary>
         public static SqlParameter VolumeAP { get { return new SqlParameter("@VOLUMEAP", SqlDbType.Decimal); } }
      }
      /// <summary>
      /// Classe des paramètres MvtCuvee
      /// </summary>
      public static class MvtCuvee
      {
         /// <summary>
         /// Identifiant unique mouvement de cuvée
         /// </summary>
         public static SqlParameter MvtCuveeId { get { return new SqlParameter("@MVTCUVEEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du produit d'ou sort la cuvée
         /// </summary>
         public static SqlParameter ProduitUtiliseId { get { return new SqlParameter("@PRODUITUTILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant du produit obtenu
         /// </summary>
         public static SqlParameter ProduitObtenuId { get { return new SqlParameter("@PRODUITOBTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// identifiant unique de la cuvée sur le produit d'où sort la cuvée
         /// </summary>
         public static SqlParameter CuveeUtiliseeId { get { return new SqlParameter("@CUVEEUTILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique de la cuvée sur le produit cree dans le stock
         /// </summary>
         public static SqlParameter CuveeObtenueId { get { return new SqlParameter("@CUVEEOBTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique du lot sur le produit d'où sort la cuvée
         /// </summary>
         public static SqlParameter LotUtiliseId { get { return new SqlParameter("@LOTUTILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique du lot sur le produit cree dans le stock
         /// </summary>
         public static SqlParameter LotObtenuId { get { return new SqlParameter("@LOTOBTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique de l'unite stock du produit d'ou sort la cuvée
         /// </summary>
         public static SqlParameter UniteStockUtiliseeId { get { return new SqlParameter("@UNITEUTILID", SqlDbType.NVarChar, 5); } }
         /// <summary>
         /// Identifiant unique de l'unite stock du produit cree dans le stock
         /// </summary>
         public static SqlParameter UniteStockObtenueId { get { return new SqlParameter("@UNITEOBTID", SqlDbType.NVarChar, 5); } }
         /// <summary>
         /// Volume utilisé
         /// </summary>
         public static SqlParameter Volume { get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); } }
         /// <summary>
         /// Quantité de bouteilles
         /// </summary>
         public static SqlParameter QteBouteilles { get { return new SqlParameter("@QTBOUTEILLES", SqlDbType.Int); } }
         /// <summary>
         /// Identifiant unique de l'emplacement du produit utilisé
         /// </summary>
         public static SqlParameter EmplacementUtiliseId { get { return new SqlParameter("@EMPLACEMENTUTILISEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique de l'emplacement du produit cree
         /// </summary>
         public static SqlParameter EmplacementObtenuId { get { return new SqlParameter("@EMPLACEMENTOBTENUID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres Degust
      /// </summary>
      public static class Degust
      {
         /// <summary>
         /// Identifiant unique degustation
         /// </summary>
         public static SqlParameter DegustId { get { return new SqlParameter("@DEGUSTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres DegustDetail
      /// </summary>
      public static class DegustDetail
      {
         /// <summary>
         /// Identifiant unique degustation detailles
         /// </summary>
         public static SqlParameter DegustDetailId { get { return new SqlParameter("@DEGUSTDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Paiement des droits
         /// </summary>
         public static SqlParameter PaiementDroit { get { return new SqlParameter("@PAIEMENTDROIT", SqlDbType.Bit); } }
         /// <summary>
         /// Identifan du bouchon
         /// </summary>
         public static SqlParameter CapsuleId { get { return new SqlParameter("@CAPSULEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Nombre de boutielles utilisées
         /// </summary>
         public static SqlParameter NbBouteilles { get { return new SqlParameter("@NBBOUTEILLE", SqlDbType.Int); } }
         /// <summary>
         /// Identifan du lot du bouchon concerné
         /// </summary>
         public static SqlParameter CapsuleLotId { get { return new SqlParameter("@CAPSULELOTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres TypeSortieDegust
      /// </summary>
      public static class TypeSortieDegust
      {
         /// <summary>
         /// Identifiant TypeSortieDegust
         /// </summary>
         public static SqlParameter TypeSortieDegustId { get { return new SqlParameter("@TYPESORTIEDEGUSTID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres TypePerteId
      /// </summary>
      public static class TypePerte
      {
         /// <summary>
         /// Identifiant TypePerteId
         /// </summary>
         public static SqlParameter TypePerteId { get { return new SqlParameter("@TYPEPERTEID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres Fabrication
      /// </summary>
      public static class Fabrication
      {
         /// <summary>
         /// Identifiant unique de fabrication
         /// </summary>
         public static SqlParameter FabricationId { get { return new SqlParameter("@FABRICATIONID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant de la nomenclature utilisée pour la fabrication
         /// </summary>
         public static SqlParameter NomenclatureId { get { return new SqlParameter("@NOMENCLATUREID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Pertes déduites de la fabrication
         /// </summary>
         public static SqlParameter Pertes { get { return new SqlParameter("@PERTES", SqlDbType.Decimal); } }
         /// <summary>
         /// Prix Unitaire de vente du produit fabriqué
         /// </summary>
         public static SqlParameter PuFabrique { get { return new SqlParameter("@PUFABRIQUE", SqlDbType.Float); } }

      }
      /// <summary>
      /// Classe des paramètres CapsuleDestruction
      /// </summary>
      public static class CapsuleDestruction
      {
         /// <summary>
         /// Identifant de la Destruction des bouchons
         /// </summary>
         public static SqlParameter CapsuleDestructionId { get { return new SqlParameter("@CAPSDESTRUID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Nature d'operation des mouvements de stock
         /// </summary>
         public static SqlParameter MvtStockNatureId { get { return new SqlParameter("@MVTSTOCKNATUREID", SqlDbType.NVarChar, 5); } }
      }
      /// <summary>
      /// Classe des paramètres Prestation
      /// </summary>
      public static class Prestation
      {
         /// <summary>
         /// Identifiant de la Prestation
         /// </summary>
         public static SqlParameter PrestationId { get { return new SqlParameter("@PRESTATIONID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres TravailAFacon
      /// </summary>
      public static class TravailAFacon
      {
         /// <summary>
         /// Id Du Travail a Facon
         /// </summary>
         public static SqlParameter TravailAFaconId { get { return new SqlParameter("@TRAVAILAFACONID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Date de l'operation
         /// </summary>
         public static SqlParameter DateSyteme { get { return new SqlParameter("@DATESYTEME", SqlDbType.DateTime2); } }
         /// <summary>
         /// nr du titre de l'operation
         /// </summary>
         public static SqlParameter NrTitreMvt { get { return new SqlParameter("@NRTITREMVT", SqlDbType.NVarChar); } }
         /// <summary>
         /// Identifiant du Type du titre de mouvement
         /// </summary>
         public static SqlParameter TypeTitreMvtId { get { return new SqlParameter("@TYPETITREMVTID", SqlDbType.NVarChar); } }
         /// <summary>
         /// DescriptionOperation de l’operation
         /// </summary>
         public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }
         /// <summary>
         /// Envoi ou Retour du mouvement
         /// </summary>
         public static SqlParameter EnvoiRetour { get { return new SqlParameter("@ENVOIRETOUR", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres TravailAFaconDetail
      /// </summary>
      public static class TravailAFaconDetail
      {
         /// <summary>
         /// Id Du Travail a Facon Detail
         /// </summary>
         public static SqlParameter TravailAFaconDetailId { get { return new SqlParameter("@TRAVAILAFACONDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Volume du détail
         /// </summary>
         public static SqlParameter Volume { get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); } }
         /// <summary>
         /// NbBouteilles
         /// </summary>
         public static SqlParameter NbBouteilles { get { return new SqlParameter("@NBBOUTEILLES", SqlDbType.Float); } }
         /// <summary>
         /// Degre
         /// </summary>
         public static SqlParameter Degre { get { return new SqlParameter("@DEGRE", SqlDbType.Float); } }
         /// <summary>
         /// VolAlcoolPur
         /// </summary>
         public static SqlParameter VolAlcoolPur { get { return new SqlParameter("@VOLALCOOLPUR", SqlDbType.Decimal); } }
         /// <summary>
         /// Le bouchon
         /// </summary>
         public static SqlParameter CapsuleId { get { return new SqlParameter("@CAPSULEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Quantité CRD
         /// </summary>
         public static SqlParameter QuantiteCRD { get { return new SqlParameter("@QUANTITECRD", SqlDbType.Int); } }
      }
      /// <summary>
      /// Classe des paramètres TypeMvtTravailAFacon
      /// </summary>
      public static class TypeMvtTravailAFacon
      {
         /// <summary>
         /// Identifant du Type de Mouvement
         /// </summary>
         public static SqlParameter TypeMvtTravailAFaconId { get { return new SqlParameter("@TYPEMVTTRAVAILAFACONID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Contient les paramètres de Tiers
      /// </summary>
      public static class Tiers
      {
         /// <summary>
         /// Identifiant du tiers
         /// </summary>
         public static SqlParameter TiersId { get { return new SqlParameter("@TIERSID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres FabricationFourniture
      /// </summary>
      public static class FabricationFourniture
      {
         /// <summary>
         /// Identifiant unqiue fournisseur
         /// </summary>
         public static SqlParameter FournisseurId { get { return new SqlParameter("@TiersId", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant unique fournitude utilisée pour la fabrication
         /// </summary>
         public static SqlParameter FabFournitureId { get { return new SqlParameter("@FABFOURNITUREID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Quantité saisie de la fourniture
         /// </summary>
         public static SqlParameter QteUtilisee { get { return new SqlParameter("@QTEUTILISEE", SqlDbType.Float); } }
         /// <summary>
         /// Prix Moyen Pondéré d'Acquisition
         /// </summary>
         public static SqlParameter Pmpa { get { return new SqlParameter("@PMPA", SqlDbType.Float); } }
         /// <summary>
         /// Quantité Disponible
         /// </summary>
         public static SqlParameter QteDispo { get { return new SqlParameter("@QTEDISPO", SqlDbType.Float); } }
      }
      /// <summary>
      /// Classe des paramètres Chaptalisation
      /// </summary>
      public static class Chaptalisation
      {
         /// <summary>
         /// Identifiant unique de Chaptalisation
         /// </summary>
         public static SqlParameter ChaptalisationId { get { return new SqlParameter("@CHAPTALISATIONID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Nature d'operation des mouvements de stock
        /// </summary>
        public static SqlParameter MvtStockNatureId { get { return new SqlParameter("@MVTSTOCKNATUREID", SqlDbType.NVarChar, 5); } }
      }
      /// <summary>
      /// Classe des paramètres AchatSucre
      /// </summary>
      public static class AchatSucre
      {
         /// <summary>
         /// Identifiant unique de AchatSucre
         /// </summary>
         public static SqlParameter AchatSucreId { get { return new SqlParameter("@ACHATSUCREID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Nature d'operation des mouvements de stock
        /// </summary>
        public static SqlParameter MvtStockNatureId { get { return new SqlParameter("@MVTSTOCKNATUREID", SqlDbType.NVarChar, 5); } }

      }
      /// <summary>
      /// Classe des paramètres Perte
      /// </summary>
      public static class Perte
      {
        /// <summary>
        /// Identifiant unique Perte
        /// </summary>
        public static SqlParameter PerteId { get { return new SqlParameter("@PERTEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Procès Verbal
        /// </summary>
        public static SqlParameter ProcesVerbal { get { return new SqlParameter("@PROCESVERBAL", SqlDbType.NVarChar, 30); } }
        /// <summary>
        /// Identifiant unique de la mise en bouteilles PerteId
        /// </summary>
        public static SqlParameter MiseBtId { get { return new SqlParameter("@MISEBTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Observations
        /// </summary>
        public static SqlParameter Observations { get { return new SqlParameter("@OBSERVATIONS", SqlDbType.NVarChar, 250); } }
        /// <summary>
        /// Identifiant unique du degorgement PerteId
        /// </summary>
        public static SqlParameter DegorgementId { get { return new SqlParameter("@DEGORGEMENTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres PerteDetail
      /// </summary>
      public static class PerteDetail
      {
        /// <summary>
        /// Identifiant de la ligne du détail PerteDetailId
        /// </summary>
        public static SqlParameter PerteDetailId { get { return new SqlParameter("@PERTEDETAILID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Nombre de de bouteilles
        /// </summary>
        public static SqlParameter NbBouteilles { get { return new SqlParameter("@NBBOUTEILLE", SqlDbType.Int); } }
      }
      /// <summary>
      /// Classe des paramètres Reintegration
      /// </summary>
      public static class Reintegration
      {
         /// <summary>
         /// Identifiant Unique Reintegration
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }
       /// <summary>
      /// Classe des paramètres MvtProduitOeno
      /// </summary>
      public static class MvtProduitOeno
      {
         /// <summary>
         /// Identifiant Unique MvtProduitOenologique
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres Mutage
      /// </summary>
      public static class Mutage
      {
         /// <summary>
         /// Identifiant Unique Mutage
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres FonteSucre
      /// </summary>
      public static class FonteSucre
      {
         /// <summary>
         /// Identifiant Unique FonteSucre
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres AchatCinqPourcent
      /// </summary>
      public static class AchatCinqPourcent
      {
         /// <summary>
         /// Identifiant Unique AchatCinqPourcent
         /// </summary>
         public static SqlParameter Id { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres DecondiBt
      /// </summary>
      public static class DecondiBt
      {
        /// <summary>
        /// Identifiant du déconditionnement
        /// </summary>
        public static SqlParameter DecondiBtId { get { return new SqlParameter("@DECONDIBTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant de la condi produite par la mise en bouteilles
        /// </summary>
        public static SqlParameter CondiId { get { return new SqlParameter("@CONDIID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Qte remise en stock saisie.
        /// </summary>
        public static SqlParameter QteRemiseEnStock { get { return new SqlParameter("@QTEREMISEENSTOCK", SqlDbType.Int); } }
        /// <summary>
        /// Volume réel.
        /// </summary>
        public static SqlParameter VolReel { get { return new SqlParameter("@VOLREEL", SqlDbType.Float); } }
        /// <summary>
        /// Volume d'écart.
        /// </summary>
        public static SqlParameter VolEcart { get { return new SqlParameter("@VOLECART", SqlDbType.Float); } }
        /// <summary>
        /// Identifiant de l'article mis en stock.
        /// </summary>
        public static SqlParameter LotCondiEnStockId { get { return new SqlParameter("@LOTCONDIENSTOCKID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Remettre condi en stock ?
        /// </summary>
        public static SqlParameter RemettreCondiEnStock { get { return new SqlParameter("@REMETTRECONDIENSTOCK", SqlDbType.Bit); } }
        /// <summary>
        /// Identifiant du lot vrac.
        /// </summary>
        public static SqlParameter LotVracId { get { return new SqlParameter("@LOTVRACID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant du produit obtenu au niveau du vrac.
        /// </summary>
        public static SqlParameter VracObtenuProduitId { get { return new SqlParameter("@VRACOBTENUPRODUITID", SqlDbType.UniqueIdentifier); } }
      }

      /// <summary>
      /// Classe des paramètres AppositionMode
      /// </summary>
      public static class AppositionMode
      {
         /// <summary>
         /// Identifiant Unique AppositionMode
         /// </summary>
         public static SqlParameter AppositionModeId { get { return new SqlParameter("@APPOSITIONMODEID", SqlDbType.NVarChar); } }
      }

      /// <summary>
      /// Classe des paramètres VinBloque
      /// </summary>
      public static class VinBloque
      {
         /// <summary>
         /// Identifiant Unique VinBloqué côté gestion commerciale
         /// </summary>
         public static SqlParameter VinBloqueGestComId { get { return new SqlParameter("@VINBLOQUEGESTCOMID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Unique VinBloqué
         /// </summary>
         public static SqlParameter VinBloqueComptaMatId { get { return new SqlParameter("@VINBLOQUECOMPTAMATID", SqlDbType.UniqueIdentifier); } }
      }

      /// <summary>
      /// Classe des paramètres DéclarationRepli
      /// </summary>
      public static class DeclassementRepli
      {
         /// <summary>
         /// Identifiant Unique Declassement Repli
         /// </summary>
         public static SqlParameter DeclaRepliId { get { return new SqlParameter("@DECLAREPLIID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Unique Type de Sortie
         /// </summary>
         public static SqlParameter TypeSortieId { get { return new SqlParameter("@TYPESORTIEID", SqlDbType.NVarChar, 5); } }
         /// <summary>
         /// Identifiant Unique Detail entrant
         /// </summary>
         public static SqlParameter DetailEntrantId { get { return new SqlParameter("@DETAILENTRANTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Identifiant Unique Detail sortant
         /// </summary>
         public static SqlParameter DetailSortantId { get { return new SqlParameter("@DETAILSORTANTID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      ///  Classe des paramètres MvtDivers
      /// </summary>
      public static class MvtDivers
      {
         /// <summary>
         ///  Identifiant Unique du mouvement divers
         /// </summary>
         public static SqlParameter MvtDiversId { get { return new SqlParameter("@MVTDIVERSID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Indique si le mouvement est mouvementé en comptabilité matière
         /// </summary>
         public static SqlParameter EstMvterComptaMat { get { return new SqlParameter("@ESTMVTERCOMPTAMAT", SqlDbType.Bit); } }
         /// <summary>
         ///  L'identifiant du type du titre du mouvement
         /// </summary>
         public static SqlParameter TypeTitreMvtsId { get { return new SqlParameter("@TYPETITREMVTSID", SqlDbType.NVarChar); } }
         /// <summary>
         ///  L'identifiant unique du mouvement mere dans comptematiere
         /// </summary>
         public static SqlParameter MvtComptaMatId { get { return new SqlParameter("@MVTCOMPTAMATID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Le numero du titre du mouvement
         /// </summary>
         public static SqlParameter NrTitreMvt { get { return new SqlParameter("@NRTITREMVT", SqlDbType.NVarChar); } }
         /// <summary>
         ///  Indique si le mouvement provient d'une conversion
         /// </summary>
         public static SqlParameter Conversion { get { return new SqlParameter("@CONVERSION", SqlDbType.Bit); } }
         /// <summary>
         /// Identifiant de l'intervention (T_GC_INTERVENTION_INTERVENTION)
         /// </summary>
         public static SqlParameter InterventionId { get { return new SqlParameter("@INTERVENTIONID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres les critères de l'édition simplifié du stock
      /// </summary>
      public static class EditSimplStock
      {
         /// <summary>
         /// Identifiant critére 1
         /// </summary>
         public static SqlParameter Crit1 { get { return new SqlParameter("@CRIT1", SqlDbType.NVarChar, 5); } }
         /// <summary>
         /// Identifiant critére 2
         /// </summary>
         public static SqlParameter Crit2 { get { return new SqlParameter("@CRIT2", SqlDbType.NVarChar, 5); } }
         /// <summary>
         /// Identifiant critére 3
         /// </summary>
         public static SqlParameter Crit3 { get { return new SqlParameter("@CRIT3", SqlDbType.NVarChar, 5); } }
      }
      /// <summary>
      ///  Classe des paramètres MvtDiversDetail
      /// </summary>
      public static class MvtDiversDetail
      {
         /// <summary>
         ///  Identifiant du détail du mouvement divers
         /// </summary>
         public static SqlParameter MvtDiversDetailId { get { return new SqlParameter("@MVTDIVERSDETAILID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Paiement des droits
         /// </summary>
         public static SqlParameter EstPaiementDroit { get { return new SqlParameter("@ESTPAIEMENTDROIT", SqlDbType.Bit); } }
         /// <summary>
         ///  Quantité entrée
         /// </summary>
         public static SqlParameter QteEntree { get { return new SqlParameter("@QTEENTREE", SqlDbType.Float); } }
         /// <summary>
         ///  Quantité sortie
         /// </summary>
         public static SqlParameter QteSortie { get { return new SqlParameter("@QTESORTIE", SqlDbType.Float); } }
         /// <summary>
         ///  Poids du détail du mouvement
         /// </summary>
         public static SqlParameter Poids { get { return new SqlParameter("@POIDS", SqlDbType.Decimal); } }
         /// <summary>
         ///  Le mouvement est originaire de comptaMat
         /// </summary>
         public static SqlParameter EstMvterComptaMatDetail { get { return new SqlParameter("@ESTMVTERCOMPTAMATDETAIL", SqlDbType.Bit); } }
      }
      /// <summary>
      /// Classe des paramètres Inventaire
      /// </summary>
      public static class Inventaire
      {
        /// <summary>
        /// Identifiant unique Inventaire
        /// </summary>
        public static SqlParameter Id { get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Domaine Id
        /// </summary>
        public static SqlParameter DomaineId { get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); } }
        /// <summary>
        /// Type Inventaire Id
        /// </summary>
        public static SqlParameter TypeInventaireId { get { return new SqlParameter("@TYPEINVENTAIREID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Est stock par état fiscal
        /// </summary>
        public static SqlParameter EstStockParEtatFiscal { get { return new SqlParameter("@ESTSTOCKPARETATFISCAL", SqlDbType.Bit); } }
        /// <summary>
        /// Type d'édition
        /// </summary>
        public static SqlParameter TypeEdition { get { return new SqlParameter("@TYPEEDITIONID", SqlDbType.VarChar); } }
        /// <summary>
        /// Numéro de pièce
        /// </summary>
        public static SqlParameter NrPiece { get { return new SqlParameter("@NRPIECE", SqlDbType.Int); } }
        /// <summary>
        /// Date
        /// </summary>
        public static SqlParameter Dt { get { return new SqlParameter("@DT", SqlDbType.DateTime); } }
        /// <summary>
        /// Commentaire
        /// </summary>
        public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }
        /// <summary>
        /// Détention Id
        /// </summary>
        public static SqlParameter DetentionDroitId { get { return new SqlParameter("@DETENTIONDROITID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Type Article d'inventaire
        /// </summary>
        public static SqlParameter TypeArtInventaireId { get { return new SqlParameter("@TYPEARTINVENTAIREID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Est valorisation par PMAP à l'inventaire
        /// </summary>
        public static SqlParameter EstValorisationPmpa { get { return new SqlParameter("@ESTVALORISATIONPMPA", SqlDbType.Bit); } }
        /// <summary>
        /// Id de la société de l'utilisateur
        /// </summary>
        public static SqlParameter SocieteId { get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Référence au mouvement de stock
        /// </summary>
        public static SqlParameter MvtStockId { get { return new SqlParameter("@MVTSTOCKID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Référence au mouvement compta mat
        /// </summary>
        public static SqlParameter MvtComptaMatId { get { return new SqlParameter("@MVTCOMPTAMATID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Observations
        /// </summary>
        public static SqlParameter Observations { get { return new SqlParameter("@OBSERVATIONS", SqlDbType.NVarChar); } }
      }

      /// <summary>
      /// Classe des paramètres InventaireDetail
      /// </summary>
      public static class InventaireDetail
      {
        /// <summary>
        /// Identifiant unique InventaireDetail
        /// </summary>
        public static SqlParameter Id { get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique Domaine
        /// </summary>
        public static SqlParameter DomaineId { get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); } }
        /// <summary>
        /// Identifiant unique Inventaire
        /// </summary>
        public static SqlParameter InventaireId { get { return new SqlParameter("@INVENTAIREID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Date
        /// </summary>
        public static SqlParameter Dt { get { return new SqlParameter("@DT", SqlDbType.DateTime); } }
        /// <summary>
        /// Identifiant unique Produit
        /// </summary>
        public static SqlParameter ProduitId { get { return new SqlParameter("@PRODUITID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique Fam
        /// </summary>
        public static SqlParameter FamPdtId { get { return new SqlParameter("@FAMPDTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique VinAlcId
        /// </summary>
        public static SqlParameter VinAlcId { get { return new SqlParameter("@VINALCID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique DepotId
        /// </summary>
        public static SqlParameter DepotId { get { return new SqlParameter("@DEPOTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique CuveeId
        /// </summary>
        public static SqlParameter CuveeId { get { return new SqlParameter("@CUVEEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique MillesimeId
        /// </summary>
        public static SqlParameter MillesimeId { get { return new SqlParameter("@MILLESIMEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique CondiProduitId
        /// </summary>
        public static SqlParameter CondiProduitId { get { return new SqlParameter("@CONDIPRODUITID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique UniteStockId
        /// </summary>
        public static SqlParameter UniteStockId { get { return new SqlParameter("@UNITESTOCKID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Identifiant unique LotId
        /// </summary>
        public static SqlParameter LotId { get { return new SqlParameter("@LOTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique EmplacementId
        /// </summary>
        public static SqlParameter EmplacementId { get { return new SqlParameter("@EMPLACEMENTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique EmbalProduitId
        /// </summary>
        public static SqlParameter EmbalProduitId { get { return new SqlParameter("@EMBALPRODUITID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Détention Id
        /// </summary>
        public static SqlParameter DetentionDroitId { get { return new SqlParameter("@DETENTIONDROITID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Id état fiscal
        /// </summary>
        public static SqlParameter EtatFiscalLogeId { get { return new SqlParameter("@ETATFISCALLOGEID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Id Est prise en compte
        /// </summary>
        public static SqlParameter EstPriseEnCompte { get { return new SqlParameter("@ESTPRISEENCOMPTE", SqlDbType.Bit); } }
        /// <summary>
        /// quantité théorique
        /// </summary>
        public static SqlParameter QuantiteTheorique { get { return new SqlParameter("@QUANTITETHEORIQUE", SqlDbType.Float); } }
        /// <summary>
        /// Quantité d'inventaire
        /// </summary>
        public static SqlParameter QuantiteInventaire { get { return new SqlParameter("@QUANTITEINVENTAIRE", SqlDbType.Float); } }
        /// <summary>
        /// Volume théorique
        /// </summary>
        public static SqlParameter VolumeTheorique { get { return new SqlParameter("@VOLUMETHEORIQUE", SqlDbType.Decimal); } }
        /// <summary>
        /// Volume d'inventaire
        /// </summary>
        public static SqlParameter VolumeInventaire { get { return new SqlParameter("@VOLUMEINVENTAIRE", SqlDbType.Decimal); } }
        /// <summary>
        /// Centilisation
        /// </summary>
        public static SqlParameter Centilisation { get { return new SqlParameter("@CENTILISATION", SqlDbType.Decimal); } }
        /// <summary>
        /// Degré théorique
        /// </summary>
        public static SqlParameter DegreTheorique { get { return new SqlParameter("@DEGRETHEORIQUE", SqlDbType.Float); } }
        /// <summary>
        /// Degré d'inventaire
        /// </summary>
        public static SqlParameter DegreInventaire { get { return new SqlParameter("@DEGREINVENTAIRE", SqlDbType.Float); } }
        /// <summary>
        /// Volume alcool pur théorique
        /// </summary>
        public static SqlParameter VolAlcPurTheorique { get { return new SqlParameter("@VOLALCPURTHEORIQUE", SqlDbType.Decimal); } }
        /// <summary>
        /// Volume alcool pur d'inventaire
        /// </summary>
        public static SqlParameter VolAlcPurInventaire { get { return new SqlParameter("@VOLALCPURINVENTAIRE", SqlDbType.Decimal); } }
        /// <summary>
        /// Pmpa théorique
        /// </summary>
        public static SqlParameter PmpaTheorique { get { return new SqlParameter("@PMPATHEORIQUE", SqlDbType.Float); } }
        /// <summary>
        /// Pmpa d'inventaire
        /// </summary>
        public static SqlParameter PmpaInventaire { get { return new SqlParameter("@PMPAINVENTAIRE", SqlDbType.Float); } }
        /// <summary>
        /// Id de la société de l'utilisateur
        /// </summary>
        public static SqlParameter SocieteId { get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Référence au mouvement de stock
        /// </summary>
        public static SqlParameter MvtStockDetailId { get { return new SqlParameter("@MVTSTOCKDETAILID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Référence au mouvement compta mat
        /// </summary>
        public static SqlParameter MvtComptaMatDetailId { get { return new SqlParameter("@MVTCOMPTAMATDETAILID", SqlDbType.UniqueIdentifier); } }
      }
      /// <summary>
      /// Classe des paramètres InventaireDepot
      /// </summary>
      public static class InventaireDepot
      {
        /// <summary>
        /// Identifiant unique Inventaire
        /// </summary>
        public static SqlParameter InventaireId { get { return new SqlParameter("@INVENTAIREID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Identifiant unique DepotId
        /// </summary>
        public static SqlParameter DepotId { get { return new SqlParameter("@DEPOTID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Domaine Id
        /// </summary>
        public static SqlParameter DomaineId { get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); } }

      }
      /// <summary>
      /// Classe des paramètres TypeStockQte
      /// </summary>
      public static class TypeStockQte
      {
         /// <summary>
         /// Identifiant du type de quantité de stock
         /// </summary>
         public static SqlParameter TypeStockQteId { get { return new SqlParameter("@TYPESTOCKQTEID", SqlDbType.NVarChar); } }
      }
      /// <summary>
      /// Classe des paramètres PMPATempsReel
      /// </summary>
      public static class PMPATempsReel
      {
         /// <summary>
         /// Domaine Id
         /// </summary>
         public static SqlParameter DomaineId { get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); } }
         /// <summary>
         /// Exercice Id
         /// </summary>
         public static SqlParameter ExerciceId { get { return new SqlParameter("@EXERCICEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id de la société
         /// </summary>
         public static SqlParameter SocieteId { get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Dépôt
         /// </summary>
         public static SqlParameter DepotId { get { return new SqlParameter("@DEPOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Id Produit
         /// </summary>
         public static SqlParameter ProduitId { get { return new SqlParameter("@PRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Cuvée
         /// </summary>
         public static SqlParameter CuveeId { get { return new SqlParameter("@CUVEEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Millésime
         /// </summary>
         public static SqlParameter MillesimeId { get { return new SqlParameter("@MILLESIMEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Condition produit
         /// </summary>
         public static SqlParameter CondiProduitId { get { return new SqlParameter("@CONDIPRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id état fiscal
         /// </summary>
         public static SqlParameter EtatFiscalLogeId { get { return new SqlParameter("@ETATFISCALLOGEID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Prix moyen pondéré d’acquisition d’origine
         /// </summary>
         public static SqlParameter Pmpa { get { return new SqlParameter("@PMPA", SqlDbType.Float); } }
      }
      /// <summary>
      /// Classe des paramètres PMPAHistoValorisation
      /// </summary>
      public static class PMPAHistoValorisation
      {
         /// <summary>
         /// Domaine Id
         /// </summary>
         public static SqlParameter DomaineId { get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); } }
         /// <summary>
         /// Date
         /// </summary>
         public static SqlParameter Dt { get { return new SqlParameter("@DT", SqlDbType.DateTime); } }
         /// <summary>
         /// Id unique de la société
         /// </summary>
         public static SqlParameter SocieteId { get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Dépôt
         /// </summary>
         public static SqlParameter DepotId { get { return new SqlParameter("@DEPOTID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         ///  Id Produit
         /// </summary>
         public static SqlParameter ProduitId { get { return new SqlParameter("@PRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Cuvée
         /// </summary>
         public static SqlParameter CuveeId { get { return new SqlParameter("@CUVEEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Millésime
         /// </summary>
         public static SqlParameter MillesimeId { get { return new SqlParameter("@MILLESIMEID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id Condition produit
         /// </summary>
         public static SqlParameter CondiProduitId { get { return new SqlParameter("@CONDIPRODUITID", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Id état fiscal
         /// </summary>
         public static SqlParameter EtatFiscalLogeId { get { return new SqlParameter("@ETATFISCALLOGEID", SqlDbType.NVarChar); } }
         /// <summary>
         /// Prix moyen pondéré d’acquisition d’origine
         /// </summary>
         public static SqlParameter Pmpa { get { return new SqlParameter("@PMPA", SqlDbType.Float); } }
      }
      /// <summary>
      /// Classe des paramètres CorresDetail
      /// </summary>
      public static class CorresDetail
      {
        /// <summary>
        /// Fonctionnalité correspondance Id
        /// </summary>
        public static SqlParameter FonctionnaliteCorresId { get { return new SqlParameter("@FONCTIONNALITECORRESID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Type correspondance Id
        /// </summary>
        public static SqlParameter TypeCorresId { get { return new SqlParameter("@TYPECORRESID", SqlDbType.NVarChar); } }
        /// <summary>
        /// Code Id
        /// </summary>
        public static SqlParameter CodeId { get { return new SqlParameter("@CODEID", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Code correspondance
        /// </summary>
        public static SqlParameter CodeCorres { get { return new SqlParameter("@CODECORRES", SqlDbType.NVarChar); } }
      }

      /// <summary>
      /// Classe des paramètres CorresDetailNum
      /// </summary>
      public static class CorresDetailNum
      {
        /// <summary>
        /// Code Id numérique
        /// </summary>
        public static SqlParameter CodeId { get { return new SqlParameter("@CODEID", SqlDbType.Decimal); } }
      }

      /// <summary>
      /// Classe des paramètres GC26002_ParamDomaineVerifierPreReqForConversionRegCave
      /// </summary>
      public static class RegCaveParamDomaine
      {
        /// <summary>
        /// Chemin des fichiers d'export dans lesquels le SP va chercher des fichiers pour la conversion v11 v12
        /// </summary>
        public static SqlParameter CheminExport { get { return new SqlParameter("@CHEMINEXPORT", SqlDbType.NVarChar); } }

        /// <summary>
        /// Indique si les conversions de la V11 vers V12 ne sont pas à 100% parfaites
        /// </summary>
        public static SqlParameter ConversionV11Incomplete { get { return new SqlParameter("@CONVERSIONV11INCOMPLETE", SqlDbType.Bit); } }
      }

      /// <summary>
      /// Classe des paramètres GC26009_EnregistrerRegCaveHisto
      /// </summary>
      public static class RegCaveHisto
      {
        /// <summary>
        /// Commentaire de enregistrement
        /// </summary>
        public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }

        /// <summary>
        /// Nom du fichier pour l'enregistrment
        /// </summary>
        public static SqlParameter NomFichier { get { return new SqlParameter("@NOMFICHIER", SqlDbType.NVarChar); } }

        /// <summary>
        /// Numero de la liaiso de registre de cave
        /// </summary>
        public static SqlParameter NrLiaison { get { return new SqlParameter("@NRLIAISON", SqlDbType.Int); } }

        /// <summary>
        /// Date de fin
        /// </summary>
        public static SqlParameter DtFin { get { return new SqlParameter("@DTFIN", SqlDbType.DateTime); } }
      }
      /// <summary>
      /// Classe des paramètres GC09002_EnregistrerParamEditionAv
      /// </summary>
      public static class ParamImpressionAvanceeStock
      {
         /// <summary>
         /// Premier niveau de tri (0-Famille produit 1-Millesime produit 2-Nature produit 3-Cuvée produit 4-Nature de stock 5-Dépôt)
         /// </summary>
         public static SqlParameter Tri1 { get { return new SqlParameter("@TRI1", SqlDbType.NVarChar); } }
         /// <summary>
         /// Deuxième niveau de tri (0-Famille produit 1-Millesime produit 2-Nature produit 3-Cuvée produit 4-Nature de stock 5-Dépôt)
         /// </summary>
         public static SqlParameter Tri2 { get { return new SqlParameter("@TRI2", SqlDbType.NVarChar); } }
         /// <summary>
         /// Troisième niveau de tri (0-Famille produit 1-Millesime produit 2-Nature produit 3-Cuvée produit 4-Nature de stock 5-Dépôt)
         /// </summary>
         public static SqlParameter Tri3 { get { return new SqlParameter("@TRI3", SqlDbType.NVarChar); } }
         /// <summary>
         /// Quatrième niveau de tri (0-Famille produit 1-Millesime produit 2-Nature produit 3-Cuvée produit 4-Nature de stock 5-Dépôt)
         /// </summary>
         public static SqlParameter Tri4 { get { return new SqlParameter("@TRI4", SqlDbType.NVarChar); } }
         /// <summary>
         /// Premier niveau de tri sur détail mouvement (0-Date 1-Nature de mouvement)
         /// </summary>
         public static SqlParameter DetailMvtTri1 { get { return new SqlParameter("@DETAILMVTTRI1", SqlDbType.NVarChar); } }
         /// <summary>
         /// Deuxième niveau de tri sur détail mouvement (0-Date 1-Nature de mouvement)
         /// </summary>
         public static SqlParameter DetailMvtTri2 { get { return new SqlParameter("@DETAILMVTTRI2", SqlDbType.NVarChar); } }
         /// <summary>
         /// Troisième niveau de tri sur détail mouvement (0-Date 1-Nature de mouvement)
         /// </summary>
         public static SqlParameter DetailMvtTri3 { get { return new SqlParameter("@DETAILMVTTRI3", SqlDbType.NVarChar); } }
         /// <summary>
         /// Quatrième niveau de tri sur détail mouvement (0-Date 1-Nature de mouvement)
         /// </summary>
         public static SqlParameter DetailMvtTri4 { get { return new SqlParameter("@DETAILMVTTRI4", SqlDbType.NVarChar); } }
         /// <summary>
         /// Totalisé premier niveau de tri (true/false)
         /// </summary>
         public static SqlParameter TotalisationTri1 { get { return new SqlParameter("@TOTALISATIONTRI1", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé deuxième niveau de tri (true/false)
         /// </summary>
         public static SqlParameter TotalisationTri2 { get { return new SqlParameter("@TOTALISATIONTRI2", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé troisième niveau de tri (true/false)
         /// </summary>
         public static SqlParameter TotalisationTri3 { get { return new SqlParameter("@TOTALISATIONTRI3", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé quatrième niveau de tri (true/false)
         /// </summary>
         public static SqlParameter TotalisationTri4 { get { return new SqlParameter("@TOTALISATIONTRI4", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé premier niveau de tri détail mouvement (true/false)
         /// </summary>
         public static SqlParameter TotalisationMvtTri1 { get { return new SqlParameter("@TOTALISATIONMVTTRI1", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé deuxième niveau de tri détail mouvement(true/false)
         /// </summary>
         public static SqlParameter TotalisationMvtTri2 { get { return new SqlParameter("@TOTALISATIONMVTTRI2", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé troisième niveau de tri détail mouvement(true/false)
         /// </summary>
         public static SqlParameter TotalisationMvtTri3 { get { return new SqlParameter("@TOTALISATIONMVTTRI3", SqlDbType.Bit); } }
         /// <summary>
         /// Totalisé quatrième niveau de tri détail mouvement(true/false)
         /// </summary>
         public static SqlParameter TotalisationMvtTri4 { get { return new SqlParameter("@TOTALISATIONMVTTRI4", SqlDbType.Bit); } }
         /// <summary>
         /// OptionsImpression Liste précédente
         /// </summary>
         public static SqlParameter ImpressionOptions { get { return new SqlParameter("@IMPRESSIONOPTIONS", SqlDbType.Xml); } }
         /// <summary>
         /// ListeAImprimer Liste précédente
         /// </summary>
         public static SqlParameter ImpressionFiltres { get { return new SqlParameter("@IMPRESSIONFILTRES", SqlDbType.Xml); } }
         /// <summary>
         /// Liste des champs à imprimer ListeDesCorrespondances Liste précédente
         /// </summary>
         public static SqlParameter ListeChampAImprimer { get { return new SqlParameter("@LISTECHAMPAIMPRIMER", SqlDbType.Xml); } }
      }

      /// <summary>
      /// Parameters for the business-level stock movement detail. Like every property in this file,
      /// the getter builds a new SqlParameter on each call, so callers get an object they can add
      /// to a command and set freely.
      /// </summary>
      public static class MvtStockMetierDetail
      {
         public static SqlParameter MvtStockMetierDetailId { get { return new SqlParameter("@Id", SqlDbType.UniqueIdentifier); } }
      }

      /// <summary>
      /// Parameters that link a business-level stock movement detail to a container and the volume
      /// it holds. The same three names appear in MvtStockDetailContenant, so the two are told
      /// apart only by the procedure they are sent to.
      /// </summary>
      public static class MvtStockMetierDetailContenant
      {
         /// <summary>
         /// A new instance is required per command. A SqlParameter already added to one command's
         /// parameter collection cannot be added to another; the collection throws.
         /// </summary>
         public static SqlParameter MvtStockMetierDetailId { get { return new SqlParameter("@MvtStockMetierDetailId", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// The container identifier is sent as a uniqueidentifier. A null Value sends no value at
         /// all, so callers use DBNull.Value to pass SQL NULL.
         /// </summary>
         public static SqlParameter ContenantId { get { return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier); } }
         /// <summary>
         /// Decimal with no precision or scale set. SqlClient then infers both from the value
         /// assigned. A procedure parameter with a smaller scale may round the stored volume.
         /// </summary>
         public static SqlParameter Volume { get { return new SqlParameter("@Volume", SqlDbType.Decimal); } }
      }

      /// <summary>
      /// Same shape as MvtStockMetierDetailContenant, but keyed on a stock movement detail instead
      /// of a business-level detail.
      /// </summary>
      public static class MvtStockDetailContenant
      {
        public static SqlParameter MvtStockDetailId { get { return new SqlParameter("@MvtStockDetailId", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Sent as a uniqueidentifier. The value must be a Guid, or DBNull.Value for no container.
        /// </summary>
        public static SqlParameter ContenantId { get { return new SqlParameter("@ContenantId", SqlDbType.UniqueIdentifier); } }
        /// <summary>
        /// Decimal without explicit precision or scale, so both are inferred from each assigned
        /// value. Two calls with different volumes can therefore send different decimal shapes.
        /// </summary>
        public static SqlParameter Volume { get { return new SqlParameter("@Volume", SqlDbType.Decimal); } }
      }
   }
}
