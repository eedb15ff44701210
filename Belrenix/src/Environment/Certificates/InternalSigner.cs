/*
 * Offers the current user's personal certificates that have private keys and signs XML documents
 * with them. The list is read from the current user's My store on the first use of CanSign or
 * Certificates and kept for the object's lifetime. Sign passes the document's XML text and the
 * chosen certificate's thumbprint to the IBSRosstatXmlSigner COM signer. Any error that signer
 * reports becomes a SignatureException; on success the document content is replaced with the
 * signed XML.
 */
using System;
using System.Collections.Generic;
using Belrenix.Environment.Certificates;

using Belrenix.Common;
using Belrenix.Common.Xml;
using Belrenix.MetaData;
using St.Signature;
using Belrenix.Applications.Environment;

namespace Belrenix.Environment.Certificates
{
    internal class InternalSigner : IX509Module, ISignatureModule
    {
        List<IX509Certificate2> _certificates = null;

        private object _certificatesSync = new object();

        /// <summary>
        /// The outer check skips locking once the list exists; the inner check stops a second
        /// thread that waited for the lock from loading again.
        /// </summary>
        List<IX509Certificate2> InternalCertificates
        {
            get
            {
                if (_certificates == null)
                {
                    lock (_certificatesSync)
                    {
                        if (_certificates == null)
                        {
                            System.Security.Cryptography.X509Certificates.X509Store store = null;
                            try
                            {
                                _certificates = new List<IX509Certificate2>();
                                store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                                // The list is assigned before the store opens, so if Open throws,
                                // later calls return an empty list without retrying; the finally
                                // still closes the store.
                                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
                                foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 cer in store.Certificates)
                                {
                                    // Certificates without a private key are left out because they
                                    // cannot sign.
                                    if (cer.HasPrivateKey)
                                    {
                                        _certificates.Add(new InternalCertificate(cer));
                                    }
                                }
                            }
                            finally
                            {
                                if (store != null)
                                {
                                    store.Close();
                                }
                            }
                        }
                    }
                }
                return _certificates;
            }
        }

        #region ICryptographicModule Members

        public bool CanSign
        {
            get { return InternalCertificates.Count > 0; }
        }

        public IEnumerable<IX509Certificate2> Certificates
        {
            get { return InternalCertificates; }
        }

        /// <summary>
        /// Accepts every certificate.
        /// </summary>
        public bool Check(IX509Certificate2 certificate)
        {
            return true;
        }

        public string ID
        {
            get { return "default"; }
        }

        public string Name
        {
            get { return "Стандартная ЭЦП"; }
        }

        public bool IsSuperModule { get { return false; } }

        /// <summary>
        /// Only IX509Certificate2 instances are accepted; any other ICertificate, or null, throws a
        /// CryptographicException.
        /// </summary>
        public bool Sign(System.Xml.XmlDocument doc, ICertificate cert)
        {
            IX509Certificate2 certificate = cert as IX509Certificate2;
            if (certificate == null)
                throw new System.Security.Cryptography.CryptographicException("Указанный сертификат не может быть использован");

            IBSRosstatXmlSigner.IMSXmlSigner signer = new IBSRosstatXmlSigner.CMSXmlSignerClass();
            // The signer finds the certificate again by thumbprint in the "MY" store rather than
            // using the object passed in.
            string signedxml = signer.SignWithCertStore(doc.OuterXml, "MY", certificate.Certificate.Thumbprint);

            // A non-empty last-error string counts as failure even if signedxml came back; its
            // error code and stack go into the exception.
            string err = signer.SignGetLastError();
            if (!string.IsNullOrEmpty(err))
            {
                throw new SignatureException(err, signer.SignGetLastErrorCode(), signer.SignGetLastErrorStack());
            }

            // The document is changed in place; failure surfaces only as an exception, never as a
            // false result.
            doc.LoadXml(signedxml);
            return true;
        }
        #endregion
    }
}
