using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class GCDataAccessSession
    {
        /// <summary>Une session sur la connexion donnée (celle d'un analyseur de la base), qu'elle laisse ouverte.</summary>
        public GCDataAccessSession(ConnectBase connexion, BusinessResult br, Type appelant) : base(connexion, br)
        {
        }
    }
}
