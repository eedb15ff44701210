// Stand-in for the external COM signer "IBSRosstatXmlSigner" that the program's InternalSigner
// calls (its interop types and server are not available here). It finds the certificate by
// thumbprint in the current user's store named by storeName and signs the XML with an enveloped
// XML-DSig signature (SignedXml) whose key info carries the certificate. Like the COM server it
// throws nothing: a failure is reported through SignGetLastError/Code/Stack.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace IBSRosstatXmlSigner
{
	public interface IMSXmlSigner
	{
		string SignWithCertStore(string xml, string storeName, string thumbprint);
		string SignGetLastError();
		int SignGetLastErrorCode();
		string SignGetLastErrorStack();
	}

	public class CMSXmlSignerClass : IMSXmlSigner
	{
		public const int ErrorCertificateNotFound = 1;
		public const int ErrorNoPrivateKey = 2;

		private string _lastError = string.Empty;
		private int _lastErrorCode;
		private string _lastErrorStack = string.Empty;

		public string SignWithCertStore(string xml, string storeName, string thumbprint)
		{
			SetError(string.Empty, 0, string.Empty);
			try
			{
				X509Certificate2 cert = FindCertificate(storeName, thumbprint);
				if (cert == null)
				{
					SetError("Сертификат " + thumbprint + " не найден в хранилище " + storeName, ErrorCertificateNotFound, string.Empty);
					return null;
				}
				if (!cert.HasPrivateKey)
				{
					SetError("Сертификат " + thumbprint + " не имеет закрытого ключа", ErrorNoPrivateKey, string.Empty);
					return null;
				}

				XmlDocument doc = new XmlDocument();
				doc.PreserveWhitespace = true;
				doc.LoadXml(xml);

				SignedXml signedXml = new SignedXml(doc);
				signedXml.SigningKey = cert.PrivateKey;
				Reference reference = new Reference(string.Empty);
				reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
				signedXml.AddReference(reference);
				KeyInfo keyInfo = new KeyInfo();
				keyInfo.AddClause(new KeyInfoX509Data(cert));
				signedXml.KeyInfo = keyInfo;
				signedXml.ComputeSignature();

				doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
				return doc.OuterXml;
			}
			catch (Exception ex)
			{
				SetError(ex.Message, ex.HResult, ex.ToString());
				return null;
			}
		}

		public string SignGetLastError()
		{
			return _lastError;
		}

		public int SignGetLastErrorCode()
		{
			return _lastErrorCode;
		}

		public string SignGetLastErrorStack()
		{
			return _lastErrorStack;
		}

		private static X509Certificate2 FindCertificate(string storeName, string thumbprint)
		{
			// Windows store names are case-insensitive ("MY" is "My"); Mono keeps each store in a
			// folder named as StoreName spells it, so a known name is mapped onto the enum.
			StoreName known;
			X509Store store = Enum.TryParse(storeName, true, out known)
				? new X509Store(known, StoreLocation.CurrentUser)
				: new X509Store(storeName, StoreLocation.CurrentUser);
			try
			{
				store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
				X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
				return found.Count > 0 ? found[0] : null;
			}
			finally
			{
				store.Close();
			}
		}

		private void SetError(string message, int code, string stack)
		{
			_lastError = message;
			_lastErrorCode = code;
			_lastErrorStack = stack;
		}
	}
}
