/*
 * Exposes a single shared IArticleService through a static property, so code in other namespaces
 * can reach article operations without building the service itself. The class has no instance
 * members, and its private constructor keeps it from being created. An ArticleService is built
 * once, when the type's static fields are initialized, and every read of Instance returns that
 * same object. Because that object is shared by every caller, any state it holds is shared as
 * well. UniteVenteUIService below uses it to load the sale-unit list.
 */
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.CFGIP.Common.Entities;
using Lanlavik.CFGIP.Common.Rules;
using Lanlavik.Common.Chargement;
using Lanlavik.Common.Rules.Infos;
using Lanlavik.Common.Transaction;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.EntLib.Logging;
using Lanlavik.EntLib.Security.Cryptography;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Admin.FideliteCarte;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.ArticlesComposition;
using Lanlavik.GC.GestionCom.CaisseDossier;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.EntitiesSpecialisation.Documents;
using Lanlavik.GC.GestionCom.Familles;
using Lanlavik.GC.GestionCom.Familles.Parametrage;
using Lanlavik.GC.GestionCom.GenImpressions;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Parametre.Mail;
using Lanlavik.GC.GestionCom.Parametre.Paiement;
using Lanlavik.GC.GestionCom.Planning;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.References;
using Lanlavik.GC.GestionCom.Tarification;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.StatutTiers;
using Lanlavik.GC.GestionCom.Tiers.Client_Prospect;
using Lanlavik.GC.GestionCom.Vente;
using Lanlavik.GC.GestionCom.Vente.ResumeDevis;
using Lanlavik.GC.GestionCom.Vente.Fidelite;
using Lanlavik.GC.GestionCom.Services.Webservices.Clients;
using IPCS = Lanlavik.GC.GestionCom.Entities.IntegrationPCS;
using Lanlavik.GC.GestionCom.Parametre.Signature;
using Lanlavik.GC.GestionCom.BoutonsTactiles;
using Lanlavik.GC.GestionCom.Remises;
using CO = Lanlavik.GC.GestionCom.Entities.Communs;
using Lanlavik.GC.GestionCom.Paiement;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.GestionCom.GestionAvancee;
using Lanlavik.GC.GestionCom.Vente.PreparationCommande;
using Lanlavik.GC.GestionCom.Entities.Webservices;
using Lanlavik.GC.GestionCom.Tiers.Contact;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe de façade de service pour l'article
    /// </summary>
    public class ArticleInteropServiceProxy
    {
        private ArticleInteropServiceProxy()
        {
        }

        /// <summary>
        /// The static initializer runs once, before the first use of Instance. The field is never
        /// reassigned here, so no locking or lazy creation is needed.
        /// </summary>
        private static IArticleService _instance = new ArticleService();
        /// <summary>
        /// Read-only access: callers get the same object every time and cannot replace it.
        /// </summary>
        public static IArticleService Instance { get { return _instance; } }
    }
}
