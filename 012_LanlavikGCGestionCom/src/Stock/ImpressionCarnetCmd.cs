// GC's own entities of the order-book printout (carnet de commandes), written from what ImpressionCarnetCmdDataProvider
// (009), the stock enquiry screen and the printout's report source (015) read and write: the printout's settings, one
// product line with its sort criteria, stock figures and documents, and one order or reservation document of a product.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
    public class ImpressionCarnetCmdParam
    {
        public int NombreDeCriteresAAppliquer { get; set; }

        public ImpressionCarnetCmdModeEdition ImpressionCarnetCmdModeEdition { get; set; }
    }

    public class ImpressionCarnetCmdProduit
    {
        private List<ImpressionCarnetCmdDetailDoc> _documents = new List<ImpressionCarnetCmdDetailDoc>();

        public Guid ProduitId { get; set; }
        public string LibCourt { get; set; }

        public string Critere1 { get; set; }
        public string Critere2 { get; set; }
        public string Critere3 { get; set; }
        public string Critere4 { get; set; }
        public string Critere5 { get; set; }
        public string Critere6 { get; set; }
        public string Critere7 { get; set; }
        public string Critere8 { get; set; }
        public string Critere9 { get; set; }
        public string Critere10 { get; set; }
        public string Critere11 { get; set; }
        public string Critere12 { get; set; }
        public string Critere13 { get; set; }

        public double QteEnStock { get; set; }
        public double QteCommande { get; set; }
        public double QteCommandeAchat { get; set; }
        public double QteReserve { get; set; }

        public List<ImpressionCarnetCmdDetailDoc> Documents
        {
            get { return _documents; }
        }
    }

    public class ImpressionCarnetCmdDetailDoc
    {
        public string NrDoc { get; set; }
        public string TypDoc { get; set; }
        public Guid SocieteId { get; set; }
        public DateTime DtDoc { get; set; }
        public Guid ClientId { get; set; }
        public string ClientNom { get; set; }
        public string ClientPrenom { get; set; }
        public string ClientAdresse { get; set; }
        public float Qte { get; set; }
        public Guid ConditionnementId { get; set; }
        public string UniteStockId { get; set; }
        public Guid ProduitId { get; set; }
    }
}
