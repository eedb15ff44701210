/*
 * Wraps an X509Certificate2 so it can be passed where IX509Certificate2 or ICertificate is
 * expected.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using St.Signature;

namespace Belrenix.Environment.Certificates
{
	//Механизм, обертывающий сертификат в требуемый вид
	internal class InternalCertificate : IX509Certificate2, ICertificate
	{
		private readonly X509Certificate2 _certificate;

		internal InternalCertificate(X509Certificate2 cert)
		{
			_certificate = cert;
		}

		public X509Certificate2 Certificate
		{
			get { return _certificate; }
		}

		public ISignatureModule Module
		{
			// No signature module is attached to the wrapped certificate, so this is always null.
			get { return null; }
		}
	}
}
