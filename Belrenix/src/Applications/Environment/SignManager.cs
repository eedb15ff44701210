/*
 * Loads signing modules from the Addins folder beside the executable and routes certificate
 * selection and XML signing among them. The constructor runs Init first, so an add-in with ID
 * "default" that implements IX509Module replaces the built-in InternalSigner. A super module, once
 * found, takes over CanSign, certificate selection and Sign entirely. SelectCertificate gathers
 * the modules able to sign, lets the user pick a module when more than one qualifies, then a
 * certificate; Sign later routes that certificate to a module. A SignatureException from a module
 * is logged and rethrown as CryptographicException.
 */
using System;
using System.Collections.Generic;
using St.Signature;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.IO;
using Belrenix.Windows.Forms;
using Belrenix.Environment.Certificates;
using System.Xml;
using System.Security.Cryptography;

namespace Belrenix.Applications.Environment
{
	internal class SignManager
	{
		/// <summary>
		/// Fallback X509 signer; it is never null once the constructor has finished.
		/// </summary>
		private IX509Module _default;
		/// <summary>
		/// When set, every public operation is delegated to it and the other modules are ignored.
		/// </summary>
		private ISignatureModule _superModule;
		private List<ISignatureModule> _addins = new List<ISignatureModule>();
		/// <summary>
		/// Cached result of CanSign, computed on first read and never reset, so modules added by a
		/// later Init call do not change it.
		/// </summary>
		private bool? _canSign;

		public SignManager()
		{
			this.Init();
			if (_default == null)
				_default = new InternalSigner();
		}

		public bool CanSign
		{
			get
			{
				if (!_canSign.HasValue)
				{
					if (_superModule != null)
						_canSign = _superModule.CanSign;
					else
					{
						// Without a super module, signing is possible if the default signer or any
						// add-in reports that it can.
						_canSign = _default.CanSign;
						if (!_canSign.Value)
						{
							foreach (ISignatureModule module in _addins)
							{
								if (module.CanSign)
								{
									_canSign = true;
									break;
								}
							}
						}
					}
				}
				return _canSign.Value;
			}
		}

		/// <summary>
		/// Shows the Windows certificate picker over the wrapped certificates and maps the chosen
		/// X509Certificate2 back to its wrapper by Equals; returns null when the user cancels or no
		/// wrapper matches.
		/// </summary>
		private static ICertificate SelectCertificate(IntPtr hwndParent, IEnumerable<IX509Certificate2> certs)
		{
			X509Certificate2Collection coll = new X509Certificate2Collection();
			foreach (IX509Certificate2 cert in certs)
			{
				coll.Add(cert.Certificate);
			}
			X509Certificate2Collection selectedCerts = X509Certificate2UI.SelectFromCollection(coll, "Сертификаты", "Выберите сертификат для подписи", X509SelectionFlag.SingleSelection, hwndParent);
			if (selectedCerts.Count > 0)
			{
				X509Certificate2 selected = selectedCerts[0];
				foreach (IX509Certificate2 cert in certs)
				{
					if (selected.Equals(cert.Certificate))
						return cert;
				}
			}
			return null;
		}

		public ICertificate SelectCertificate(IntPtr hwndParent)
		{
			if (_superModule != null)
			{
				var own = _superModule as IOwnSignatureModule;
				if (own != null)
				{
					return own.SelectCertificate(hwndParent);
				}
				// A super module that is neither kind yields no certificate.
				var internals = _superModule as IX509Module;
				if (internals != null)
				{
					return SelectCertificate(hwndParent, internals.Certificates);
				}
				return null;
			}

			// Own-selection add-ins each become a separate choice, while X509 add-ins only add
			// certificates to one shared pool that is offered as the single choice _default.
			List<IX509Certificate2> certs = new List<IX509Certificate2>();
			List<ISignatureModule> ownList = new List<ISignatureModule>();
			foreach (ISignatureModule module in _addins)
			{
				var own = module as IOwnSignatureModule;
				if (own != null && own.CanSign)
				{
					ownList.Add(own);
				}
				var internals = module as IX509Module;
				if (internals != null && internals.CanSign)
				{
					certs.AddRange(internals.Certificates);
				}
			}
			if (_default.CanSign)
			{
				certs.AddRange(_default.Certificates);
			}
			// For example, one X509 add-in with two certificates and a default that cannot sign
			// give a pool of two, so _default is still offered as a choice.
			if (certs.Count > 0)
			{
				ownList.Add(_default);
			}

			if (ownList.Count == 0)
				return null;

			ISignatureModule selected = null;
			if (ownList.Count == 1)
			{
				selected = ownList[0];
			}
			else
			{
				// A cancelled module dialog yields null, which falls through to the final return
				// null.
				selected = SelectModule(ownList);
			}

			IOwnSignatureModule selectedOwn = selected as IOwnSignatureModule;
			if (selectedOwn != null)
			{
				return selectedOwn.SelectCertificate(hwndParent);
			}
			IX509Module selectedX509 = selected as IX509Module;
			if (selectedX509 != null)
			{
				// Choosing _default shows the whole pool, including add-in certificates, not only
				// those of _default.
				return SelectCertificate(hwndParent, certs);
			}

			return null;
		}

		private ISignatureModule SelectModule(List<ISignatureModule> modules)
		{
			using (var f = new SignAddinSelector(modules))
			{
				if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					return f.SelectedModule;
			}
			return null;
		}

		/// <summary>
		/// Module choice order: the super module, then the module recorded on the certificate, then
		/// the first X509 add-in whose Check accepts it, else _default.
		/// </summary>
		public bool Sign(XmlDocument doc, ICertificate cert)
		{
			if (_superModule != null)
			{
				return InternalSign(_superModule, doc, cert);
			}

			if (cert.Module != null)
				return InternalSign(cert.Module, doc, cert);

			IX509Certificate2 x509 = cert as IX509Certificate2;
			if (x509 != null)
			{
				foreach (ISignatureModule module in _addins)
				{
					IX509Module x509Module = module as IX509Module;
					if (x509Module != null)
					{
						if (x509Module.Check(x509))
						{
							return this.InternalSign(x509Module, doc, x509);
						}
					}
				}
			}
			return this.InternalSign(_default, doc, cert);
		}

		/// <summary>
		/// Only SignatureException is translated; any other exception from the module passes
		/// through unchanged. The lock keeps the log block together when other code locking
		/// Logger.Sync writes too.
		/// </summary>
		private bool InternalSign(ISignatureModule module, XmlDocument doc, ICertificate cert)
		{
			try
			{
				return module.Sign(doc, cert);
			}
			catch (SignatureException ex)
			{
				lock (Logger.Sync)
				{
					Logger.WriteLogLine("--------------------------------------------------------");
					Logger.WriteLogLine("Sign {0} failed at {1}", module.ID, DateTime.Now.ToString("G"));
					Logger.WriteLogLine("Code: {0}", ex.Code);
					Logger.WriteLogLine("Message: {0}", ex.Message);
					Logger.WriteLogLine("Stack: {0}", ex.Stack);
				}
				throw new CryptographicException(ex.Message, ex);
			}
		}

		public void Init()
		{
			// A missing Addins folder leaves every module list empty; other errors from GetFiles
			// are not caught here.
			string addinsPath = System.Windows.Forms.Application.StartupPath + "\\Addins";
			string[] files = null;

			try
			{
				files = System.IO.Directory.GetFiles(addinsPath, "*.dll");
			}
			catch (System.IO.DirectoryNotFoundException)
			{
				return;
			}

			Type moduleType = typeof(ISignatureModule);
			foreach (string fileName in files)
			{
				Assembly assembly = null;
				// Files that fail to load or to list their exported types are skipped, as are
				// types whose construction throws.
				try
				{
					assembly = Assembly.LoadFile(fileName);
				}
				catch
				{
					continue;
				}
				Type[] types;
				try
				{
					types = assembly.GetExportedTypes();
				}
				catch
				{
					continue;
				}
				if (types != null && types.Length > 0)
				{
					foreach (Type t in types)
					{
						if (moduleType.IsAssignableFrom(t))
						{
							ISignatureModule module = null;
							try
							{
								module = (ISignatureModule)Activator.CreateInstance(t);
							}
							catch
							{
								continue;
							}
							// Loading stops at the first super module, so files and types after it
							// are never examined.
							if (module.IsSuperModule)
							{
								_superModule = module;
								return;
							}
							// A later default module overwrites an earlier one; a "default" module
							// that is not an IX509Module is kept as an ordinary add-in.
							if (module.ID == "default" && module is IX509Module)
							{
								_default = module as IX509Module;
							}
							else
							{
								_addins.Add(module);
							}
						}
					}
				}
			}
		}
	}
}
