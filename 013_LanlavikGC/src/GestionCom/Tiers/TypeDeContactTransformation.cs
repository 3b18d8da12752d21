/*
 * Wraps each contact means in a new TypeDeContact and returns them as a list, one entry per input
 * item, in input order.
 */
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class TypeDeContactTransformation
    {
        #region Conversion

        public static List<TypeDeContact> MoyenContactVersTypeDeContact(IEnumerable<MoyenContact> listMoyenContact)
        {
            var listTypeContact = new List<TypeDeContact>();
            // A null input is rejected by this check before any item is read.
            Requires.NotNull(listMoyenContact, "listMoyenContact");
            foreach (var moyenContact in listMoyenContact)
            {
                var typeContact = new TypeDeContact();
                var moyenconctact = moyenContact;
                typeContact.MoyenContact = moyenconctact;
                listTypeContact.Add(typeContact);
            }
            return listTypeContact;
        }
        #endregion
    }
}
