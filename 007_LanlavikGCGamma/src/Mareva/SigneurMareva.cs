// GC's own class, missing from the first commit, written from its caller (part 015's movement-title entry, which signs the
// Concerto file before sending it): the signer of the customs (Mareva/Concerto) files with the certificate whose code the
// Concerto settings give, found in the personal certificate store of the user, then of the machine, by its thumbprint or,
// failing that, by its subject name; only a certificate with its private key signs.
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace Lanlavik.GC.Gamma.Mareva
{
    public class SigneurMareva
    {
        public SigneurMareva(string codeCertificat)
        {
            CertificatSignature = ChercherCertificat(codeCertificat, StoreLocation.CurrentUser)
                ?? ChercherCertificat(codeCertificat, StoreLocation.LocalMachine);
        }

        /// <summary>The certificate that signs (null when none of that code with its private key stands in the stores).</summary>
        public X509Certificate2 CertificatSignature { get; private set; }

        /// <summary>The detached PKCS#7 (CMS) signature of the file, made with the certificate; null without a certificate.</summary>
        public Stream Signer(byte[] contenu)
        {
            if (CertificatSignature == null || contenu == null)
            {
                return null;
            }
            var cms = new SignedCms(new ContentInfo(contenu), true);
            cms.ComputeSignature(new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, CertificatSignature));
            return new MemoryStream(cms.Encode());
        }

        private static X509Certificate2 ChercherCertificat(string codeCertificat, StoreLocation emplacement)
        {
            if (string.IsNullOrEmpty(codeCertificat))
            {
                return null;
            }
            var magasin = new X509Store(StoreName.My, emplacement);
            try
            {
                magasin.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                string empreinte = codeCertificat.Replace(" ", string.Empty);
                X509Certificate2Collection trouves = magasin.Certificates.Find(X509FindType.FindByThumbprint, empreinte, false);
                if (trouves.Count == 0)
                {
                    trouves = magasin.Certificates.Find(X509FindType.FindBySubjectName, codeCertificat, false);
                }
                foreach (X509Certificate2 certificat in trouves)
                {
                    if (certificat.HasPrivateKey)
                    {
                        return certificat;
                    }
                }
                return null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // No such store on this machine: no certificate.
                return null;
            }
            finally
            {
                magasin.Close();
            }
        }
    }
}
