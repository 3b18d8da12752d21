using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	/// <summary>
	/// Spécificités du Webservice de Code OnLine
	/// </summary>
	public static class CodeOnLineWebServiceRules
	{
		/// <summary>
		/// Fin de l'url REST POST pour la récupération des secrets
		/// </summary>
		private const string _finUrlRecuperationGLNSecrets = "/api/Secrets?gln={0}";

		/// <summary>
		/// Fin de l'url REST POST pour la récupération des produits
		/// </summary>
		private const string _finUrlRecuperationProduits = "/api/Products?gln={0}&start=0";

		/// <summary>
		/// Fin de l'url REST POST pour l'envoi des produits
		/// </summary>
		private const string _finUrlEvoiProduits = "/api/Products";

		/// <summary>
		/// Fin de l'url REST POST pour la recuperation du schéma json
		/// </summary>
		private const string _finUrlRecuperationProduitsSchema = "/api/Products?schema=synopsis";

		/// <summary>
		/// Identifiant header Authorization
		/// </summary>
		private const string _headerAutorisation = "Authorization";

		/// <summary>
		/// Identifiant header Secret
		/// </summary>
		private const string _headerSecret = "secret";

		/// <summary>
		/// Type d'autorisation de la requête
		/// </summary>
		private const string _typeAutorisationBearer = "Bearer {0}";

		/// <summary>
		/// Déclaration du content-type boundary
		/// </summary>
		private const string _declarationContentTypeBoundary = "multipart/form-data; boundary=";

		/// <summary>
		/// Message retour de l'api CodeOnLine d'un GLN non existant
		/// </summary>
		private const string _erreurGLNNonExistantCodeOnLine = "AccessDenied";

		#region TraitementErreurs

		/// <summary>
		/// Traiter les erreurs d'une reponse html.
		/// </summary>
		/// <param name="erreur"></param>
		/// <returns></returns>
		public static BusinessResult TraiterErreursREST(string erreur)
		{
			BusinessResult results = new BusinessResult();
			
			if (!string.IsNullOrEmpty(erreur))
			{
				// Any non-empty text, even whitespace only, becomes an unexpected web service
				// error carrying the raw text.
				results.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, erreur);

			}

			return results;
		}

		/// <summary>
		/// Traiter les erreurs d'une reponse webservice
		/// </summary>
		/// <param name="erreur"></param>
		/// <returns></returns>
		public static BusinessResult TraiterErreursWebService(ErreurCodeOnLine erreur)
		{
			BusinessResult results = new BusinessResult();

			if (erreur != null)
			{
				// The error code takes precedence; the plain error text is used only when there is
				// no code. When both are empty the result stays successful.
				if (EnumerableHelper.IsNotNullOrEmpty(erreur.CodeErreur))
				{
					Trace.WriteLine("CodeOnline - " + erreur.CodeErreur + "-" + erreur.DetailsErreur);
					results.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService,
					                 BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt,
					                 erreur.CodeErreur);
				}
				else if (EnumerableHelper.IsNotNullOrEmpty(erreur.Erreur))
				{
					Trace.WriteLine("CodeOnline - " + erreur.Erreur);
					results.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService,
					                 BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt,
					                 erreur.Erreur);
				}
			}

			return results;
		}
		#endregion

		/// <summary>
		/// Controler GLNSecret
		/// </summary>
		/// <param name="secret"></param>
		/// <returns></returns>
		public static BusinessResult ControlerGLNSecret(string secret)
		{
			var businessResult = new BusinessResult();
			// The service signals an unknown GLN by returning this word in place of a secret,
			// compared ignoring case.
			if (string.Equals(secret, _erreurGLNNonExistantCodeOnLine, StringComparison.OrdinalIgnoreCase))
			{
				businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.GLNNonReconnu,
										BusinessErrorResGestionCom.CodeOnLineWebService.GLNNonReconnu);
			}
			return businessResult;
		}

		/// <summary>
		/// Transformer un couple de GLN Secret CodeOnLine
		/// </summary>
		/// <param name="listeGLNSecretsCodeOnLine"></param>
		/// <returns></returns>
		public static Dictionary<string, string> TransformerCoupleGLNSecretCodeOnLine(string listeGLNSecretsCodeOnLine)
		{
			// Throws on null or empty input, before any parsing.
			Requires.NotNullOrEmpty(listeGLNSecretsCodeOnLine, "listeGLNSecretsCodeOnLine");

			Dictionary<string, string> results = new Dictionary<string, string>();

			// Format d'entrée {"1111111111111":"secret","2222222222222":""} 
			// On recupère la réponse de l'API qui est sous la forme d'une string sous forme de tableau
			//Il faut enlever les "\" , "\r\n", "[" ,"]" qui sont envoyés afin de traiter la chaîne correctement. 

			var formatdata = listeGLNSecretsCodeOnLine.Replace("\\", "")
				.Replace("\"", "").Replace("{", "").Replace("}", "")
				.Replace("[", "").Replace("]", "").Replace("\r\n", "")
				.Replace(" ", "").Trim();//enleve les espaces et retour à la ligne qui faussent le calcul

			//On sépare ensuite le tableau contenant les couples GLN/Secret avec le caractère ','
			var data = formatdata.Split(new char[] { ',' });


			//On a ensuite des chaînes de caractères GLN:Secret que l'on transforme en couple suivant le caractère ':' avec Split()

			foreach (var datum in data)
			{
				// A secret or GLN containing ':' or ',' splits wrongly; pieces that do not give
				// exactly two parts are skipped silently.
				var couple = datum.Split(':');

				//Ajouter ce couple à notre Dictionnaire retour
				if (couple.Length == 2)
				{
					// Add throws on a GLN seen twice.
					results.Add(couple[0], couple[1]);
				}
			}


			return results;
			
		}

		/// <summary>
		/// Generer une requête de récupération des GLN avec leurs secrets.
		/// </summary>
		/// <param name="gln"></param>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GenererRequeteRecuperationGLNSecretsCodeOnLine(string gln , string url)
		{
			// The url is joined to the format string before formatting, so braces in the url would
			// break string.Format.
			return string.Format(CultureInfo.InvariantCulture, url + _finUrlRecuperationGLNSecrets, gln);
		}

		/// <summary>
		/// Generer une requête de récupération des produits 
		/// </summary>
		/// <returns></returns>
		public static string GenererRequeteRecuperationProduitsCodeOnLine(string gln , string url)
		{
			return string.Format(CultureInfo.InvariantCulture, url + _finUrlRecuperationProduits, gln);
		}

		/// <summary>
		/// Generer une requête d'envoi des produits 
		/// </summary>
		/// <returns></returns>
		public static string GenererRequeteEnvoiProduitsCodeOnLine(string url)
		{
			// The url is passed as an argument here, so braces in it are kept literally, unlike
			// the two GLN builders above.
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}", url, _finUrlEvoiProduits);
		}

		/// <summary>
		/// Générer la requête de récupération des produits schéma
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GenererRequeteRecuperationProduitsSchema(string url)
		{
			return url + _finUrlRecuperationProduitsSchema;
		}

		#region Construction requêtes

		/// <summary>
		/// Initialiser les headers de la requête CodeOnLine
		/// </summary>
		/// <param name="token"></param>
		/// <returns></returns>
		public static Dictionary<string, string> InitialiserHeadersRequetesCodeOnLineSecret(string token)
		{
			Dictionary<string, string> retour = new Dictionary<string, string>();
			// The token is sent in the form "Bearer token".
			retour.Add(_headerAutorisation, string.Format(CultureInfo.InvariantCulture, _typeAutorisationBearer, token));
			return retour;
		}


		/// <summary>
		/// Initialiser les headers de la requête CodeOnLine
		/// </summary>
		/// <param name="token"></param>
		/// <param name="secret"></param>
		/// <returns></returns>
		public static Dictionary<string, string> InitialiserHeadersRequetesCodeOnLine(string token, string secret)
		{
			Dictionary<string, string> retour = new Dictionary<string, string>();
			retour.Add(_headerAutorisation, string.Format(CultureInfo.InvariantCulture, _typeAutorisationBearer, token));
			retour.Add(_headerSecret, secret);
			return retour;
		}

		/// <summary>
		/// Générer le boundary pour la transmission codeOnLine
		/// </summary>
		/// <returns></returns>
		public static string ConstruireBoundaryCodeOnLine()
		{
			// The boundary comes from the current tick count in hexadecimal, so two calls in the
			// same tick give the same boundary.
			return "----------------------------" + DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Générer le contentType  pour le boundary
		/// </summary>
		/// <param name="boundary"></param>
		/// <returns></returns>
		public static string ConstruireContentTypeCodeOnLine(string boundary)
		{
			// The same boundary string must be used in the body, or the parts cannot be separated.
			return _declarationContentTypeBoundary + boundary;
		}

		#endregion

	}
}
