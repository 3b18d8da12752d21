/*
 * Feeds the report engine the data for an order book print: products and, under each, the
 * documents that reference them. At construction the product list is read from
 * ImpressionCarnetCmdDataProvider and sorted on its criteria. The engine then calls NeedIteration
 * to move through the PRODUITS iteration and the nested DOCUMENTS iteration, which set
 * _produitEnEdition and _documentEnEdition. NeedFieldData reads fields from whichever product and
 * document are current, so PRODUITS must have produced an occurrence before any product field is
 * asked for, and DOCUMENTS before any document field. Header fields come from the print parameters
 * rather than from the current rows.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    /// <summary>
    /// Implémentation des méthodes d'échanges avec l'infoview.
    /// </summary>
    public class ImpressionCarnetCmdRG : ImpressionRGBase
    {
        #region Attributs prives

        /// <summary>
        /// Liste des produits retournés par le requêteur RG, avec leurs documents associés.
        /// </summary>
        private List<ImpressionCarnetCmdProduit> _listeProduits;

        /// <summary>
        /// Produit actuellement traité par le moteur RG.
        /// </summary>
        private ImpressionCarnetCmdProduit _produitEnEdition;

        /// <summary>
        /// Document actuellement traité par le moteur RG.
        /// </summary>
        private ImpressionCarnetCmdDetailDoc _documentEnEdition;

        #endregion

        /// <summary>
        /// Provider de données pour l'impression du carnet de commande.
        /// </summary>
        private ImpressionCarnetCmdDataProvider ImpressionCarnetCmdDataProvider
        {
            get
            {
                // The provider is resolved through InstanceFor with its default description on
                // every access. The product list, the parameters and the unique-field info all
                // come from it.
                return
                    this.InstanceFor<ImpressionCarnetCmdDataProvider>(ImpressionCarnetCmdDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Raccourci vers les paramètres de l'impression.
        /// </summary>
        private ImpressionCarnetCmdParam Parametrage
        {
            get
            {
                // Every ZZVISIBLETRI header field reads NombreDeCriteresAAppliquer through this
                // shortcut.
                return this.ImpressionCarnetCmdDataProvider.ImpressionCarnetCmdParam;
            }
        }


        /// <summary>
        /// Sorting runs here, so the provider's product list has to be available when the object is
        /// built. Later changes to that list are not seen, because _listeProduits is a separate
        /// list filled from a copy.
        /// </summary>
        public ImpressionCarnetCmdRG()
            : base()
        {
            _produitEnEdition = null;
            _listeProduits = new List<ImpressionCarnetCmdProduit>();
            TrierLesDonnees();
        }

        /// <summary>
        /// Cette méthode est appelée par le moteur RG pour lui donner une valeur de donnée à rendre. 
        /// Elle sera appelée à chaque fois que le moteur veut une donnée d'une section. 
        /// </summary>
        /// <param name="args">Les arguments.</param>
        /// <returns>Vrai, si les données peuvent être renvoyées tout de suite.
        /// Dans le cas contraire (par ex si l'appel du service se fait de manière asycnhrone), on renvoie faux, et l'InfoView saura qu'il 
        /// n'a rien à afficher.
        /// </returns>
        protected override bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            // When AssignedUniqueField returns true for the provider's InfoChampUniqueRG, the
            // field counts as served and none of the cases below run.
            if (AssignedUniqueField(this.ImpressionCarnetCmdDataProvider.InfoChampUniqueRG, args))
            {
                return true;
            }
            // The matching case fills this value in place, and it is written back at the end. A
            // field that matches no case goes back as it came.
            DataValue data = args.DataValue;

            #region Section Entete

            //Section Entete
            if (args.Field.Kind == FieldKind.DataField)
            {
                switch (args.Field.Name)
                {
                    case "ZZDATE":
                        {
                            data.DateTimeData = System.DateTime.Today;
                        }
                        break;
                    case "ZZVISIBLETRI1":
                        {
                            // Each ZZVISIBLETRIn gives "O" when at least n criteria apply. For
                            // example, with NombreDeCriteresAAppliquer = 3, TRI1 to TRI3 give "O"
                            // and TRI4 to TRI12 give "N". With 0, all twelve give "N".
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 0 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI2":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 1 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI3":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 2 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI4":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 3 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI5":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 4 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI6":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 5 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI7":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 6 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI8":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 7 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI9":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 8 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI10":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 9 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI11":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 10 ? "O" : "N";
                        }
                        break;
                    case "ZZVISIBLETRI12":
                        {
                            data.AlphanumericData = Parametrage.NombreDeCriteresAAppliquer > 11 ? "O" : "N";
                        }
                        break;
                }
            }
            #endregion

            #region section requete

            if (args.Field.Kind == FieldKind.CalculatedField)
            {
                switch (args.Field.Name)
                {
                    // Product fields read _produitEnEdition, which stays null until the PRODUITS
                    // iteration has produced an occurrence. The twelve sort labels map one to one
                    // onto Critere1 to Critere12. Critere13 takes part in sorting but has no field
                    // in this switch.
                    case "LIB_TRI_1":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere1;

                        }
                        break;
                    case "LIB_TRI_2":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere2;

                        }
                        break;
                    case "LIB_TRI_3":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere3;

                        }
                        break;
                    case "LIB_TRI_4":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere4;

                        }
                        break;
                    case "LIB_TRI_5":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere5;

                        }
                        break;
                    case "LIB_TRI_6":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere6;

                        }
                        break;
                    case "LIB_TRI_7":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere7;

                        }
                        break;
                    case "LIB_TRI_8":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere8;

                        }
                        break;
                    case "LIB_TRI_9":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere9;

                        }
                        break;
                    case "LIB_TRI_10":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere10;

                        }
                        break;
                    case "LIB_TRI_11":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere11;

                        }
                        break;
                    case "LIB_TRI_12":
                        {
                            data.AlphanumericData = this._produitEnEdition.Critere12;

                        }
                        break;
                    case "LIB_PRODUIT":
                        {
                            data.AlphanumericData = this._produitEnEdition.LibCourt;

                        }
                        break;
                    case "QTE_EN_STOCK":
                        {
                            data.NumericData = this._produitEnEdition.QteEnStock;

                        }
                        break;
                    case "QTE_COMMANDE":
                        {
                            data.NumericData = this._produitEnEdition.QteCommande;

                        }
                        break;
                    case "QTE_RESERVATION":
                        {
                            data.NumericData = this._produitEnEdition.QteReserve;

                        }
                        break;
                    case "QTE_COMMANDE_AC":
                        {
                            data.NumericData = this._produitEnEdition.QteCommandeAchat;
                        }
                        break;
                    case "DATEDOC":
                        {
                            // Document fields read _documentEnEdition, which the DOCUMENTS
                            // iteration sets. It is null before the first occurrence and once the
                            // iteration has run past the last document.
                            data.DateTimeData = this._documentEnEdition.DtDoc;
                        }
                        break;
                    case "NRDOC":
                        {
                            data.AlphanumericData = this._documentEnEdition.NrDoc;
                        }
                        break;
                    case "TYPEDOC":
                        {
                            data.AlphanumericData = this._documentEnEdition.TypDoc;
                        }
                        break;
                    case "SOCIE":
                        {
                            // The billing company is looked up by the current document's SocieteId
                            // through the common provider's service, and its Dossier code is
                            // printed.
                            var serviceSociete = ((CommonDataProvider)InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription)).EntrepriseFacturanteUIService;
                            EntrepriseFacturante entrepriseFacturante;
                            BusinessResult businessResult;

                            // businessResult is not examined. When no company is returned, the
                            // field keeps its incoming value.
                            entrepriseFacturante = serviceSociete.DonnerElement(this._documentEnEdition.SocieteId, out businessResult);
                            if (entrepriseFacturante != null)
                            {
                                data.AlphanumericData = entrepriseFacturante.Dossier.Code;
                            }
                        }
                        break;
                    case "PRENOMCLIENT":
                        {
                            data.AlphanumericData = this._documentEnEdition.ClientPrenom;
                        }
                        break;
                    case "NOMCLIENT":
                        {
                            data.AlphanumericData = this._documentEnEdition.ClientNom;
                        }
                        break;
                    case "ADRCLIENT":
                        {
                            data.AlphanumericData = this._documentEnEdition.ClientAdresse;
                        }
                        break;
                    case "QANTITE":
                        {
                            data.NumericData = this._documentEnEdition.Qte;
                        }
                        break;
                    case "CLIENTID":
                        {
                            // The client id is printed as text through ToString.
                            data.AlphanumericData = this._documentEnEdition.ClientId.ToString();
                        }
                        break;
                    case "TOTAL_QANTITE_CLIENT":
                        {
                            // Sums Qte over every document of the current product whose ClientId
                            // matches the current document's, so each line of that client shows
                            // the same total. For example, two documents for one client with Qte 2
                            // and 5 both print 7. Documents under other products are not counted.
                            IEnumerable<ImpressionCarnetCmdDetailDoc> enumerableClient = from doc in this._produitEnEdition.Documents
                                                                                         where doc.ClientId == _documentEnEdition.ClientId
                                                                                         select doc;
                            data.NumericData = enumerableClient.Sum(d => d.Qte);
                        }
                        break;
                }
            }


            #endregion

            args.DataValue = data;
            // Always reports the data as ready, including for fields that no case handled.
            return true;
        }

        /// <summary>
        /// Walks two nested iterations by keeping the current item in a field and moving it one
        /// step on each later occurrence. Any other iteration name leaves args untouched and still
        /// returns true.
        /// </summary>
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            if (args.Iteration.Name.Equals("PRODUITS"))
            {
                // The first occurrence restarts at the head of the sorted list, so running the
                // iteration again starts over from the first product.
                if (args.OccurrenceNumber == 1)
                {
                    if (_listeProduits.Count > 0)
                    {
                        _produitEnEdition = _listeProduits[0];
                        args.IsOccurrenceExist = true;
                    }
                    else
                    {
                        args.IsOccurrenceExist = false;
                    }
                }
                else
                {
                    // The position is found again with IndexOf on the current product, so stepping
                    // depends on that product still being in _listeProduits. With an empty list,
                    // _produitEnEdition stays null and IndexOf gives -1, which equals Count - 1,
                    // so the iteration ends.
                    int index = _listeProduits.IndexOf(_produitEnEdition);
                    if (index == _listeProduits.Count - 1)
                    {
                        args.IsOccurrenceExist = false;
                    }
                    else
                    {
                        _produitEnEdition = _listeProduits[index + 1]; ;
                        args.IsOccurrenceExist = true;
                    }
                }

                // Tri des documents
                if (args.IsOccurrenceExist && _produitEnEdition != null)
                {
                    // A product's documents are reordered by client name, first name, document
                    // type and date when the product becomes current, so the DOCUMENTS iteration
                    // lists them grouped by client.
                    List<ImpressionCarnetCmdDetailDoc> listeDocs = (from doc in this._produitEnEdition.Documents
                                                                    orderby doc.ClientNom, doc.ClientPrenom, doc.TypDoc, doc.DtDoc
                                                                    select doc).ToList();
                    // ToList above builds the sorted copy first. The query reads this same list,
                    // so it has to be materialised before Clear runs or nothing would be added
                    // back. The product's own Documents list is rewritten in place.
                    _produitEnEdition.Documents.Clear();
                    _produitEnEdition.Documents.AddRange(listeDocs);
                }

            }

            if (args.Iteration.Name.Equals("DOCUMENTS"))
            {
                if (args.OccurrenceNumber == 1)
                {
                    // A product without documents gives null here, which ends the DOCUMENTS
                    // iteration at once.
                    _documentEnEdition = this._produitEnEdition.Documents.Count > 0 ? _produitEnEdition.Documents[0] : null;
                }
                else
                {
                    // Stepping works as for products. The >= test also ends the walk when the list
                    // is empty and the current document is therefore not found.
                    int index = _produitEnEdition.Documents.IndexOf(_documentEnEdition);
                    if (index >= _produitEnEdition.Documents.Count - 1)
                    {
                        _documentEnEdition = null;
                    }
                    else
                    {
                        _documentEnEdition = _produitEnEdition.Documents[index + 1]; ;
                    }
                }

                if ((_documentEnEdition != null))
                {
                    args.IsOccurrenceExist = true;

                }
                else
                {
                    args.IsOccurrenceExist = false;
                }

            }

            return true;
        }

        /// <summary>
        /// Trier les données à afficher.
        /// </summary>
        private void TrierLesDonnees()
        {
            // Copies the provider's products and sorts them on Critere1 to Critere13 in that
            // order, each later criterion only breaking ties left by the earlier ones. LINQ
            // orderby is stable, so products equal on all thirteen keep the provider's order.
            List<ImpressionCarnetCmdProduit> listePdt = this.ImpressionCarnetCmdDataProvider.ListeProduitsAImprimer.ToList();
            listePdt = (from pdt in listePdt
                        orderby pdt.Critere1, pdt.Critere2, pdt.Critere3, pdt.Critere4,
                        pdt.Critere5, pdt.Critere6, pdt.Critere7, pdt.Critere8,
                        pdt.Critere9, pdt.Critere10, pdt.Critere11, pdt.Critere12,
                        pdt.Critere13
                        select pdt).ToList();

            // The list is emptied before it is refilled, so calling this again does not duplicate
            // products.
            this._listeProduits.Clear();
            _listeProduits.AddRange(listePdt);
        }
    }
}
