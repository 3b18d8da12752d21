/*
 * Walks an object graph by reflection and checks properties marked with DonneeRefGammaAttribute
 * against the reference table the attribute names, reporting unknown codes as errors on the
 * BusinessResult. Non-enum properties whose type comes from the Gamma or Concerto namespaces are
 * either checked through their ValeurStr value, for EnumType types, or descended into. Generic
 * List-like properties are iterated item by item, and other attributed properties are checked
 * directly. Each check goes through VerifierValeur, which loads the table's full code list from
 * DonneesReferenceDAL.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

using Lanlavik.Data;

using Lanlavik.GC.Gamma;
using Lanlavik.GC.Gamma.DAL;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.Entities;
using Lanlavik.GC.Gamma.Messages;

namespace Lanlavik.GC.Gamma.DonneesReference
{
    public class VerificationDonneesRef
    {
        public void VerifierDonneesRef(Object entite, BusinessResult br)
        {
            foreach (PropertyInfo p in entite.GetType().GetProperties())
            {
                // A non-enum property in these namespaces always ends with continue, so it never
                // reaches the list or attribute branches below; enum properties fall through to
                // them.
                if (p.PropertyType.Namespace.Contains(@"Lanlavik.GC.Gamma") || p.PropertyType.Namespace.Contains(@"Lanlavik.GC.GestionCom.Concerto"))
                {
                    PropertyInfo pi;
                    Object o;
                    if (p.PropertyType.IsEnum == false)
                    {
                        o = p.GetValue(entite, null);

                        if (o == null)
                            continue;

                        // Types whose full name contains EnumType are checked only when the
                        // property carries exactly one DonneeRefGammaAttribute with a non-empty
                        // NomTable and the value has a ValeurStr property. Otherwise the property
                        // is skipped, without recursion.
                        if (p.PropertyType.FullName.Contains("EnumType"))
                        {
                            String nomTable = "";
                            object[] au = p.GetCustomAttributes(typeof(DonneeRefGammaAttribute), true);
                            if (au.Length != 1)
                                continue;
                            nomTable = ((DonneeRefGammaAttribute)au.GetValue(0)).NomTable;
                            pi = o.GetType().GetProperty("ValeurStr");
                            if (!String.IsNullOrEmpty(nomTable) && pi != null)
                                VerifierValeur(nomTable, pi.GetValue(o, null), br);
                            continue;
                        }
                        VerifierDonneesRef(o, br);
                        continue;
                    }
                }

                // Matched by type name, so any generic type whose name contains List takes this
                // path. Count and the indexer are reached through their accessor methods get_Count
                // and get_Item.
                if (p.PropertyType.IsGenericType && p.PropertyType.Name.Contains("List")) //Pour gérer les listes
                {
                    Object o = p.GetValue(entite, null);
                    if (o != null)
                    {
                        String nomTable = "";
                        object[] au = p.GetCustomAttributes(typeof(DonneeRefGammaAttribute), true);
                        if (au.Length == 1)
                        {
                            nomTable = ((DonneeRefGammaAttribute)au.GetValue(0)).NomTable;
                        }

                        int count = (int)o.GetType().GetMethod("get_Count").Invoke(o, null);
                        MethodInfo nom = o.GetType().GetMethod("get_Item");
                        for (int i = 0; i < count; i++)
                        {
                            // With a table name, each item is itself a code to check; without one,
                            // each item is treated as an entity and walked recursively.
                            if (!String.IsNullOrEmpty(nomTable))
                                VerifierValeur(nomTable, nom.Invoke(o, new Object[] { i }), br);
                            else
                                VerifierDonneesRef(nom.Invoke(o, new Object[] { i }), br);
                        }
                    }
                }
                else
                {
                    object[] au = p.GetCustomAttributes(typeof(DonneeRefGammaAttribute), true);
                    if (au.Length == 1)
                    {
                        string nomTable = ((DonneeRefGammaAttribute)au.GetValue(0)).NomTable;

                        if (!string.IsNullOrEmpty(nomTable))
                        {
                            // A CNCode on a LigneDAE whose CodeProduitAccise is S500 is not
                            // checked against its table.
                            bool utiliser = true;
                            if (p.Name == "CNCode" && entite is LigneDAE
                                && ((LigneDAE)entite).CodeProduitAccise == "S500")
                                utiliser = false;

                            if (utiliser)
                                VerifierValeur(nomTable, p.GetValue(entite, null), br);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A table name that does not parse to TypeDonneeReference is ignored without any
        /// violation. The whole table is loaded on every call. A failed load leaves the map empty
        /// or partial, so valid codes may also be reported as missing. Null values and values whose
        /// ToString is empty pass.
        /// </summary>
        private void VerifierValeur(String nomTableRef, Object valeur, BusinessResult br)
        {
            TypeDonneeReference outValue;
            if (EnumHelper.Parse<TypeDonneeReference>(nomTableRef, out outValue))
            {
                Dictionary<string, string> lstDonnees;
                lstDonnees = DonneesReferenceDAL.Instance.ChargerListe(outValue, br);
                if (valeur != null)
                {
                    // Codes are compared as strings with the dictionary's default comparer: an
                    // integer 12 is looked up as the key "12", and case matters.
                    String key = valeur.ToString();
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (!lstDonnees.ContainsKey(key))
	                        br.Violations.Add(BusinessErrorKindsGamma.ErreursCommunes.DonneeReferenceExistePas, 
                                BusinessViolationLevel.ERREUR, 
                                @"Le code '{0}' de la table '{1}' n'existe pas",
                                key,
                                nomTableRef + @" (" + EnumHelper.GetResourceId<TypeDonneeReference>(outValue) + @")");
                    }
                }
            }
        }
    }
}
