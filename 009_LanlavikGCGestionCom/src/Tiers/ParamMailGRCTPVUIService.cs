/*
 * Caches the mail parameters entity at application scope and keeps message bodies, keyed by Guid,
 * in a separate per-instance cache. DonnerCorpsMessage answers from that private cache or loads
 * the body through the comment streaming service via ChargerParamMailGRCTPVCorpsMessage.
 * InvaliderElement clears both caches together, so cached bodies are dropped whenever the entity
 * is invalidated.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System.Runtime.Serialization;
    using Lanlavik.CFGIP.Common;
    using Lanlavik.CFGIP.Common.StreamingSQL;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.IO;

    /// <summary>
    /// UIService des param?tres Mails
    /// </summary>
    public class ParamMailGRCTPVUIService : UIServiceEntityCacheBase<ParamMailGRCTPVUIService, Guid, ParamMailGRCTPV>
    {
        private static CacheDescription<Guid, ParamMailGRCTPV> paramMailGRCCacheDescription = new CacheDescription<Guid, ParamMailGRCTPV>(ObjectScope.Application);

        /// <summary>
        /// Cache privee du corpsMessage pour ?viter d'aller dans le streaming pour chaque envoie de mail
        /// </summary>
        private readonly Cache<Guid, string> _cacheCorpsMessage = new Cache<Guid, string>();

        protected override CacheDescription<Guid, ParamMailGRCTPV> GetCacheDescription()
        {
            return paramMailGRCCacheDescription;
        }

        protected override BusinessResult<ParamMailGRCTPV> ChargerElement()
        {
            return ServiceProviderHelper<IParamMailGRCTPVService>.Instance.Charger();
        }

        public override void InvaliderElement()
        {
            base.InvaliderElement();
            // Base invalidation runs first, then the bodies are cleared. Without this line, bodies
            // loaded before the parameters changed would still be served.
            this._cacheCorpsMessage.Clear();
        }

        /// <summary>
        /// Charge le corpsMessage via le param?tre Id pass? en param?tre
        /// </summary>
        /// <param name="id">identifiant du corpsMessage ? charger</param>
        /// <returns>Busenress result contenant le corpsMessage</returns>
        public BusinessResult<string> DonnerCorpsMessage(Guid id)
        {
            var resultat = new BusinessResult<string>();
            string corpsMessage;

            //Si le corpsMessage existe dans le cache
            if (this._cacheCorpsMessage.TryGetByTechnicalKey(id, out corpsMessage)) 
            {
                resultat.Value = corpsMessage;
            }
            else
            {
                // The loader takes no id. The id serves only as the cache key for the text it
                // returns.
                resultat = ChargerParamMailGRCTPVCorpsMessage();
                // Only a successful result is stored, so the next call for the same id reads it
                // from the cache.
                if (resultat.IsSuccess)
                {
                    this._cacheCorpsMessage.Add(id, resultat.Value);
                }
            }

            return resultat;
        }

        public static BusinessResult<string> ChargerParamMailGRCTPVCorpsMessage()
        {
            var result = new BusinessResult<string>();
            
            // The request is a Commentaires object with one empty entry whose key names the column
            // to read. It is serialized with DataContractSerializer into this memory stream.
            using (var streamCommentsIn = new MemoryStream())
            {
                string nomColonne = "CorpsMessage";
                var commentaires = new Commentaires();
                commentaires.ValeursCommentaires.Add(nomColonne, "");
                var dataContractSerializer = new DataContractSerializer(typeof(Commentaires));
                dataContractSerializer.WriteObject(streamCommentsIn, commentaires);
                // The stream is rewound after writing. Otherwise the service would start reading
                // at the end and see nothing.
                streamCommentsIn.Position = 0;

                var parameters = new CommentaireStreamParameters { NomTable = "ParamGRCTPVCommentaire", SchemaBdd = "GCGestCom", InStream = streamCommentsIn };
                // The StreamResponse is disposed once its stream has been parsed into a
                // Commentaires object.
                using (StreamResponse infosImageRetour = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameters))
                {
                    var valeurs = CommentairesStreamingHelper.LireReponse(infosImageRetour.Stream);
                    // Value stays null when the reply holds no entries or the body is null or
                    // empty, leaving the caller a result without text.
                    if (valeurs.ValeursCommentaires.Count > 0 && !StringHelper.IsNullOrEmpty(valeurs.ValeursCommentaires[nomColonne]))
                    {
                        result.Value = valeurs.ValeursCommentaires[nomColonne];
                    }
                }
            }

            return result;
        }
    }
}
