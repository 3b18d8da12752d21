/*
 * Reads an Inventaire serialized with DataContractSerializer from the incoming stream and saves it
 * through InventaireServices.Sauver with the ExoComptaNegociant flag. It then copies the business
 * result and the generated piece number and identifiers into the response.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    ///  Service de gestion des inventaires
    ///  Spécialisation du streaming
    /// </summary>
    public class InventaireStreamingService : ServiceBase,IInventaireStreamingService
    {
        public InventaireEnregistrerStreamResponse EnregistrerInventaire(InventaireEnregistrerStreamParameters inventaireParameters)
        {
            InventaireEnregistrerStreamResponse response = new InventaireEnregistrerStreamResponse();
            // With no stream, the response is returned as freshly built, with none of its fields
            // assigned.
            if (inventaireParameters.InStream != null)
            {
                // Acquérir l'inventaire enregistré.
                DataContractSerializer serializer = new DataContractSerializer(typeof(Inventaire));
                Inventaire inventaire = (Inventaire)serializer.ReadObject(inventaireParameters.InStream);
                
                // A null deserialized object also returns the response without assigning Br.
                if (inventaire != null)
                {
                    InventaireServices inventaireService = new InventaireServices();
                    BusinessResult br;
                    int? numPageGenere;
                    Guid? idMvtStock;
                    Guid? idMvtComptaMat;
                    Guid? idInventaireFinCpg;
                    // Sauver reports every outcome through out parameters. Each one is copied to
                    // the response even when br holds errors, so callers must check Br first.
                    inventaireService.Sauver(inventaire, inventaireParameters.ExoComptaNegociant,  out numPageGenere, out idMvtStock, out idMvtComptaMat, out idInventaireFinCpg, out br);
                    response.Br = br;
                    response.NrPieceGenere = numPageGenere;
                    response.IdMvtStock = idMvtStock;
                    response.IdMvtComptaMat = idMvtComptaMat;
                    response.IdInventaireFinCpg = idInventaireFinCpg;
                }
            }
            return response;
        }
    }
}
