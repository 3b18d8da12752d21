/*
 * Reads and writes a mail body stored as a comment through the comment streaming service. Both
 * protected methods put a single entry into a Commentaires dictionary, keyed by
 * CommentaireContexteUI.NomChampCommentaire. CreerCommentaireStreamParameter serializes that
 * dictionary into a MemoryStream and adds the context's table and schema names. A derived module
 * must set CommentaireContexteUI before calling either method, since both read it directly.
 */
using System.IO;
using System.Runtime.Serialization;

using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Base pour les modules permettant la saisie des paramètres de mail (paramétrage général, TPV et backoffice) mutualisation du CommentaireStreamParameters
    /// </summary>
    /// <typeparam name="TEntity">le type des entités manipulées</typeparam>
    /// <typeparam name="TEntityView">le type de la représentation des entités</typeparam>
    public abstract class SaisieParamGenTiersEnvoiMailModuleBase<TEntity, TEntityView> : UIItemModule<TEntity, TEntityView>
        where TEntity : class where TEntityView : ViewBase<TEntity>
    {
        #region Propriétés
        /// <summary>
        /// Propriété commentaire du contexte sélectionné (sur le form/module tiers cela sera le contexte web)
        /// </summary>
        protected CommentaireContexteUI CommentaireContexteUI { get; set; }
        #endregion Propriétés

        #region Méthodes
        /// <summary>
        /// Writes the commentaires into a stream that the caller owns and disposes, so the returned
        /// parameters are only usable inside the caller's using block.
        /// </summary>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte)
        {
            DataContractSerializer serialiser = new DataContractSerializer(typeof(Commentaires));
            serialiser.WriteObject(stream, commentaires);
            // WriteObject leaves the position at the end of the data; without rewinding, the
            // service would read an empty stream.
            stream.Position = 0;
            var param = new CommentaireStreamParameters
            {
                InStream = stream,
                NomTable = contexte.NomTable,
                SchemaBdd = contexte.SchemaBDD,
            };

            return param;
        }

        /// <summary>
        /// charger le corps du mail
        /// </summary>
        /// <returns></returns>
        protected BusinessResult<string> ChargerCorpsMail()
        {
            var businessResult = new BusinessResult<string>();
            using (MemoryStream stream = new MemoryStream())
            {
                // The request holds only the field name with an empty value, which tells the
                // service which comment field to load.
                var param = CreerCommentaireStreamParameter(new Commentaires { ValeursCommentaires = { { CommentaireContexteUI.NomChampCommentaire, string.Empty } } }, stream, CommentaireContexteUI);
                // The response is disposed at the end of this block, so its stream must be read
                // inside it.
                using (var response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(param))
                {
                    CommentairesResponse reponse = CommentairesStreamingHelper.LireReponse(response.Stream);

                    // The service's business result is merged first, so a failure on its side is
                    // reported even though the reply has already been read.
                    businessResult.Merge(response.Br);

                    // Value is left unset when the call failed, when the reply holds no entry, or
                    // when the stored body is empty.
                    if (businessResult.IsSuccess && reponse.ValeursCommentaires.Count > 0 && !reponse.ValeursCommentaires[CommentaireContexteUI.NomChampCommentaire].IsNullOrEmpty())
                    {
                        businessResult.Value = reponse.ValeursCommentaires[CommentaireContexteUI.NomChampCommentaire];
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// sauver le corps du mail
        /// </summary>
        /// <param name="corpsMessage">Corps du message.</param>
        /// <returns></returns>
        protected BusinessResult SauverCorpsMail(string corpsMessage)
        {
            BusinessResult businessResult = new BusinessResult();
            using (MemoryStream stream = new MemoryStream())
            {
                Commentaires commentaire = new Commentaires();
                ResponseBase response;
                // A null, empty or whitespace-only body counts as a removal: for example "   " is
                // sent as an empty value to SupprimerCommentaire instead of being saved.
                if (!string.IsNullOrWhiteSpace(corpsMessage))
                {
                    commentaire.ValeursCommentaires.Add(CommentaireContexteUI.NomChampCommentaire, corpsMessage);
                    var param = CreerCommentaireStreamParameter(commentaire, stream, CommentaireContexteUI);
                    response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(param);
                }
                else
                {
                    commentaire.ValeursCommentaires.Add(CommentaireContexteUI.NomChampCommentaire, string.Empty);
                    var param = CreerCommentaireStreamParameter(commentaire, stream, CommentaireContexteUI);
                    response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(param);
                }
                // Only the service's result is returned, and callers check it before going on.
                businessResult.Merge(response.Br);
            }
            return businessResult;
        }
        #endregion Méthodes
    }
}
