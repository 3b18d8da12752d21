/*
 * Builds the fixed set of RG field descriptors for the Docen table under a given alias. The
 * constructor fills the inherited Champs list in a set order. Each entry links a
 * DocenBaseRGChampCst identifier, a .NET value type and a column name on one shared TableDocen.
 * Two private helpers create the entries; they differ only in whether the column's TypeParadox is
 * recorded. The carrier foreign key is built by DonnerCleEtrangere and inserted midway through the
 * list. Nom always returns the fixed name held in NomStandard.
 */
using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocenBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Static, so the name can be read without building an instance; the Nom override returns
        /// this same value.
        /// </summary>
        public static readonly string NomStandard = "Docen";
        public override string Nom
        {
            get { return NomStandard; }
        }
        
        /// <summary>
        /// Creates one field, attaches it to column nomChampBDD of table, records typeChampParadox
        /// on that column and appends it to Champs. Entries keep call order, and nothing checks for
        /// a repeated nomRGId. The constructor always passes the same type for both type arguments,
        /// for example DateTime with DateTime for "Dt".
        /// </summary>
        private void AjouterParadox(string nomRGId, Type typeValeurRG, string nomChampBDD, TableDocen table, System.Type typeChampParadox)
        {
            RGChampBase nouveauRGChampId =
                new RGChampBase()
                {
                    NomId = nomRGId,
                    TypeValeur = typeValeurRG
                };
            nouveauRGChampId.ChampBDD = new FieldDescription(nomChampBDD,table);
            // ChampBDD has to be assigned first, because TypeParadox is set on that
            // FieldDescription object.
            nouveauRGChampId.ChampBDD.TypeParadox = typeChampParadox;
            Champs.Add(nouveauRGChampId);
        }

        /// <summary>
        /// Same as AjouterParadox, except TypeParadox is not set, so the column keeps whatever
        /// FieldDescription gives it by default. The constructor uses this helper for the string
        /// columns.
        /// </summary>
        private void Ajouter(string nomRGId, Type typeValeurRG, string nomChampBDD, TableDocen table)
        {
            RGChampBase nouveauRGChampId =
                new RGChampBase()
                {
                    NomId = nomRGId,
                    TypeValeur = typeValeurRG
                };
            nouveauRGChampId.ChampBDD = new FieldDescription(nomChampBDD, table);
            Champs.Add(nouveauRGChampId);
        }


        /// <summary>
        /// The alias is used only to build the TableDocen. Every field then receives that same
        /// table object, so all columns are described against one alias.
        /// </summary>
        public DocenBaseRGIteration(string alias)
        {

            // Created once and handed to every helper call. DonnerCleEtrangere can later find it
            // again through the first entry of Champs.
            TableDocen docenParadox = new TableDocen(alias);

            // Being added first, this field's table is the one DonnerCleEtrangere inspects when it
            // looks for a table to reuse.
            AjouterParadox(DocenBaseRGChampCst.Dt, typeof(DateTime), "Dt", docenParadox, typeof(DateTime));
            AjouterParadox(DocenBaseRGChampCst.DtLiv, typeof(DateTime), "DtLiv", docenParadox, typeof(DateTime));
            Ajouter(DocenBaseRGChampCst.Reference, typeof(string), "Ref", docenParadox);
            Ajouter(DocenBaseRGChampCst.HtTTc, typeof(string), "HtTtc", docenParadox);
            Ajouter(DocenBaseRGChampCst.STva, typeof(string), "STva", docenParadox);
            AjouterParadox(DocenBaseRGChampCst.NbColis, typeof(Int32), "NbColis", docenParadox, typeof(Int32));
            Ajouter(DocenBaseRGChampCst.ZAlpha, typeof(string), "ZAlpha", docenParadox);
            Ajouter(DocenBaseRGChampCst.ZlListe, typeof(string), "ZlListe", docenParadox);
            Ajouter(DocenBaseRGChampCst.ZlListeLib, typeof(string), "ZlListeLib", docenParadox);
            // Identifier and column name can differ. CategorieTarifaire, for example, maps to the
            // column "Catar".
            Ajouter(DocenBaseRGChampCst.CategorieTarifaire, typeof(string), "Catar", docenParadox);

            // Champs is not empty here, so DonnerCleEtrangere first tries Champs[0]'s table before
            // building a new one from alias. The identifier passed always matches its
            // TransporteurId test, so it returns a field rather than null.
            RGChampBase champEtranger = DonnerCleEtrangere(DocenBaseRGChampCst.TransporteurId, alias);
            Champs.Add(champEtranger);

            Ajouter(DocenBaseRGChampCst.PaysTaxation, typeof(string), "PaysTx", docenParadox);
            Ajouter(DocenBaseRGChampCst.Commentaire, typeof(string), "Commentaire", docenParadox);
            Ajouter(DocenBaseRGChampCst.ArticleCommentaire, typeof(string), "ArticRmqClient", docenParadox);
            Ajouter(DocenBaseRGChampCst.CommentaireInterne, typeof(string), "RmqInt", docenParadox);
            Ajouter(DocenBaseRGChampCst.CodeDelaiRglt, typeof(string), "DelRg", docenParadox);
            // The discount and agios amounts are declared as double on both the value side and the
            // Paradox side, unlike the string columns added above.
            AjouterParadox(DocenBaseRGChampCst.TauxEscompte, typeof(double), "TxEsc", docenParadox, typeof(double));
            AjouterParadox(DocenBaseRGChampCst.DateEscompte, typeof(DateTime), "DtEsc", docenParadox, typeof(DateTime));
            AjouterParadox(DocenBaseRGChampCst.MontantEscompteAccorde, typeof(double), "MtEscAcc", docenParadox, typeof(double));
            AjouterParadox(DocenBaseRGChampCst.MontantEscompteTtc, typeof(double), "MtTtcEsc", docenParadox, typeof(double));
            AjouterParadox(DocenBaseRGChampCst.MontantAgiosReclames, typeof(double), "AgiosRec", docenParadox, typeof(double));
            AjouterParadox(DocenBaseRGChampCst.MontantAgiosFactures, typeof(double), "AgiosFac", docenParadox, typeof(double));
            AjouterParadox(DocenBaseRGChampCst.MontantTTC, typeof(double), "MontantTTC", docenParadox, typeof(double));
            // This run describes the delivery address (AdrLiv prefix). Each identifier maps to a
            // column of the same name.
            Ajouter(DocenBaseRGChampCst.AdrLivTitre, typeof(string), "AdrLivTitre", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivNom, typeof(string), "AdrLivNom", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivPrenom, typeof(string), "AdrLivPrenom", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivLibelle, typeof(string), "AdrLivLibelle", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivCodePostal, typeof(string), "AdrLivCodePostal", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivVille, typeof(string), "AdrLivVille", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivPays, typeof(string), "AdrLivPays", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTelephone1, typeof(string), "AdrLivTelephone1", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTelephone2, typeof(string), "AdrLivTelephone2", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTelephone3, typeof(string), "AdrLivTelephone3", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivFax1, typeof(string), "AdrLivFax1", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivFax2, typeof(string), "AdrLivFax2", docenParadox);
            Ajouter(DocenBaseRGChampCst.RemarqueLivraison, typeof(string), "RemarqueLivraison", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTiers, typeof(string), "AdrLivTiers", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTitreLibelle, typeof(string), "AdrLivTitreLibelle", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivPaysLibelle, typeof(string), "AdrLivPaysLibelle", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTypePort, typeof(string), "AdrLivTypePort", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivTypePortLibelle, typeof(string), "AdrLivTypePortLibelle", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivAdresseComplete, typeof(string), "AdrLivAdresseComplete", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivAdresseListe, typeof(string), "AdrLivAdresseListe", docenParadox);
            Ajouter(DocenBaseRGChampCst.SocieteAdresseSansLeNom, typeof(string), "SocieteAdresseSansLeNom", docenParadox);
            // This run describes the billing address (AdrFac prefix). Each identifier maps to a
            // column of the same name.
            Ajouter(DocenBaseRGChampCst.AdrFacAdresseComplete, typeof(string), "AdrFacAdresseComplete", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTitreLib, typeof(string), "AdrFacTitreLib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTiers, typeof(string), "AdrFacTiers", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTitre, typeof(string), "AdrFacTitre", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacNom, typeof(string), "AdrFacNom", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacPrenom, typeof(string), "AdrFacPrenom", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacLib, typeof(string), "AdrFacLib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacCp, typeof(string), "AdrFacCp", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacCommu, typeof(string), "AdrFacCommu", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacPays, typeof(string), "AdrFacPays", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacPaysLibelle, typeof(string), "AdrFacPaysLibelle", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTelephone1, typeof(string), "AdrFacTelephone1", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTelephone2, typeof(string), "AdrFacTelephone2", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacTelephone3, typeof(string), "AdrFacTelephone3", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacFax1, typeof(string), "AdrFacFax1", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacFax2, typeof(string), "AdrFacFax2", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacAdresseListe, typeof(string), "AdrFacAdresseListe", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacEmail, typeof(string), "AdrFacEmail", docenParadox);
            Ajouter(DocenBaseRGChampCst.ConsignePreparation, typeof(string), "ConsignesPreparation", docenParadox);
            // Detailed address parts sometimes use shorter column names: AdrLivBoitePostale maps
            // to "AdrLivBP", and AdrLivComplement maps to "AdrLivAdresseComplementSeul".
            Ajouter(DocenBaseRGChampCst.AdrLivAdresseSeule, typeof(string), "AdrLivAdresseSeule", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivComplement, typeof(string), "AdrLivAdresseComplementSeul", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivCPDistribution, typeof(string), "AdrLivCPDistrib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivCommuneDistribution, typeof(string), "AdrLivCommuneDistrib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivCedex, typeof(string), "AdrLivCedex", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivBoitePostale, typeof(string), "AdrLivBP", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacAdresseSeule, typeof(string), "AdrFacAdresseSeule", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacComplement, typeof(string), "AdrFacAdresseComplementSeul", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacCPDistribution, typeof(string), "AdrFacCPDistrib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacCommuneDistribution, typeof(string), "AdrFacCommuneDistrib", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacCedex, typeof(string), "AdrFacCedex", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacBoitePostale, typeof(string), "AdrFacBP", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacProvince, typeof(string), "AdrFacProvince", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivProvince, typeof(string), "AdrLivProvince", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrFacNrIdentification, typeof(string), "AdrFacNrIdentification", docenParadox);
            Ajouter(DocenBaseRGChampCst.AdrLivNrIdentification, typeof(string), "AdrLivNrIdentification", docenParadox);

        }

        /// <summary>
        /// Returns a foreign-key field for nomId, or null when nomId is not recognised. Only
        /// TransporteurId is recognised, compared ordinally and ignoring case, so "transporteurid"
        /// also matches.
        /// </summary>
        public  RGChampBase DonnerCleEtrangere(string nomId, string aliasDocen)
        {
            RGChampBase champCleEtrangere = null;

            TableDocen tableDocen;
            // The checks run in order, so an empty list or a null ChampBDD falls through to the
            // else branch instead of failing on Champs[0].
            if (Champs.Count > 0 && Champs[0].ChampBDD != null && Champs[0].ChampBDD.Table is TableDocen)
            {
                tableDocen = (TableDocen)Champs[0].ChampBDD.Table;
            }
            else
            {
                // Used when no existing Docen table can be reused, for example when the method
                // runs before any field has been added.
                tableDocen = new TableDocen(aliasDocen);
            }

            if (string.Equals(nomId, DocenBaseRGChampCst.TransporteurId, StringComparison.OrdinalIgnoreCase))
            {
                champCleEtrangere = new RGChampBase();
                // The stored NomId is the constant, not nomId. An input of "TRANSPORTEURID"
                // therefore still yields the constant's exact spelling.
                champCleEtrangere.NomId = DocenBaseRGChampCst.TransporteurId;
                champCleEtrangere.TypeValeur = typeof(Guid);
                // The key is a Guid on both the value side and the Paradox side, stored in column
                // "TransporteurId".
                champCleEtrangere.ChampBDD = new FieldDescription("TransporteurId", tableDocen);
                champCleEtrangere.ChampBDD.TypeParadox = typeof(Guid);
               
            }
            // Stays null for any nomId other than TransporteurId.
            return champCleEtrangere;
        }
    }
}
