// Missing from the first commit, written from its caller (ParamCaisseMonnaieService) and its parameters
// (ParametresSQLTPV.ParamCaisseMonnaie, of the function fn_sel_ParamCaisseMonnaie): the coins and notes of a currency in the
// client's country. No file shows the function's schema and columns: chosen after Piece/Billet (EstBillet tells a note).
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV.DAL
{
    public static class ParamCaisseMonnaieDAL
    {
        public static TPVParamCaisseMonnaie ChargerTPVParamCaisseMonnaie(string devise, BusinessResult br)
        {
            var paramCaisseMonnaie = new TPVParamCaisseMonnaie { Id = devise };
            using (var session = new GCDataAccessSession(br, typeof(ParamCaisseMonnaieDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT Libelle, Valeur, Ressource, CodePays, CodeDevise, TypeRessourceId, EstBillet"
                    + " FROM GCGestCom.fn_sel_ParamCaisseMonnaie(" + ParametresSQLTPV.ParamCaisseMonnaie.PaysId.ParameterName + ", "
                    + ParametresSQLTPV.ParamCaisseMonnaie.CodeDevise.ParameterName + ") ORDER BY Valeur"))
                {
                    command.SetParam(ParametresSQLTPV.ParamCaisseMonnaie.PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    command.SetParam(ParametresSQLTPV.ParamCaisseMonnaie.CodeDevise.ParameterName, devise);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            var type = (ReglementCst.TypeRessource)lecteur.GetValue<int>("TypeRessourceId");
                            if (lecteur.GetValue<bool>("EstBillet"))
                            {
                                paramCaisseMonnaie.Billets.Add(new Billet { Libelle = lecteur.GetStringValue("Libelle"), Valeur = lecteur.GetValue<decimal>("Valeur"),
                                    Ressource = lecteur.GetStringValue("Ressource"), CodePays = lecteur.GetStringValue("CodePays"), CodeDevise = lecteur.GetStringValue("CodeDevise"), TypeRessourceId = type });
                            }
                            else
                            {
                                paramCaisseMonnaie.Pieces.Add(new Piece { Libelle = lecteur.GetStringValue("Libelle"), Valeur = lecteur.GetValue<decimal>("Valeur"),
                                    Ressource = lecteur.GetStringValue("Ressource"), CodePays = lecteur.GetStringValue("CodePays"), CodeDevise = lecteur.GetStringValue("CodeDevise"), TypeRessourceId = type });
                            }
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return paramCaisseMonnaie;
        }
    }
}
