/*
 * Tests report signing against a real certificate store. MakeCertificate creates a self-signed RSA
 * certificate with openssl and adds it to the current user's My store with Mono's certmgr, either
 * with its private key or without it. ReportXml opens report1001.xml in a new session and writes
 * its data into an XmlDocument, and each test passes that document to SignManager. One test
 * verifies the result with SignedXml and reopens it. The other expects signing to fail without
 * changing the document.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Belrenix.Applications;
using Belrenix.Applications.Environment;
using Belrenix.Environment.Certificates;
using Belrenix.MetaData;
using St.Signature;
using Xunit;

namespace ProgramTests
{
    public class SigningTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        static SigningTests()
        {
            // Mono keeps the current user's certificate store under the config folder: the tests'
            // store lives in the test folder, as the other tests' local copies do.
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
        }

        /// <summary>
        /// The process runs in Dir without the shell and must exit with 0, so a failing openssl or
        /// certmgr call fails the test at that step.
        /// </summary>
        static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = Dir }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>
        /// A self-made certificate put into the current user's personal store with Mono's certmgr,
        /// as the README tells a user to; with its private key, or without it.
        /// </summary>
        static X509Certificate2 MakeCertificate(bool withKey)
        {
            // A fresh random name for each certificate keeps its files and its subject distinct
            // from any certificate already in the store.
            string name = Guid.NewGuid().ToString("N");
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=" + name + " -keyout " + name + ".key -out " + name + ".pem");
            Run("openssl", "x509 -in " + name + ".pem -outform DER -out " + name + ".cer");
            if (withKey)
            {
                // The key and certificate are packed into a PKCS#12 file protected by the password
                // test, which certmgr is then given with -p.
                Run("openssl", "pkcs12 -export -in " + name + ".pem -inkey " + name + ".key -out " + name + ".pfx -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
                Run("certmgr", "-add -c -p test My " + name + ".pfx");
            }
            else
                Run("certmgr", "-add -c My " + name + ".cer");
            // The returned object is loaded from the .cer file and holds only the public part; the
            // first test still expects a signature, which must then use the key held in the store.
            return new X509Certificate2(Path.Combine(Dir, name + ".cer"));
        }

        /// <summary>The report file opened as the program opens it.</summary>
        static UserData Open(string text)
        {
            AppTests.Env();
            InternalSession session = new InternalSession(App.Environment);
            ((InternalXmlContext)session.DefaultContext).Open(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)));
            return (UserData)session["UserData"];
        }

        /// <summary>The report's XML as SignForm builds it for signing.</summary>
        static XmlDocument ReportXml()
        {
            XmlDocument doc = new XmlDocument();
            // Whitespace is kept so the text that is signed and the text that is checked and
            // reopened are identical.
            doc.PreserveWhitespace = true;
            Open(File.ReadAllText(Path.Combine(Dir, "report1001.xml"))).GetXML(doc, true);
            return doc;
        }

        [Fact]
        public void SignedReportVerifiesAgainstItsCertificateAndStillOpens()
        {
            X509Certificate2 cert = MakeCertificate(true);
            XmlDocument doc = ReportXml();

            Assert.True(new SignManager().Sign(doc, new InternalCertificate(cert)));

            SignedXml signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // Passing true checks only the signature value against this certificate's key, not the
            // chain, which a self-signed certificate would not pass.
            Assert.True(signed.CheckSignature(cert, true));
            // Reading 80.5 again shows that the added Signature element does not stop the report
            // from loading.
            Assert.Equal("80.5", ((UserData.SimplyValue)Open(doc.OuterXml).Get(1, 20, 1)).Value);
        }

        [Fact]
        public void CertificateTheSignerCannotUseIsReportedAndLeavesTheReportUnsigned()
        {
            X509Certificate2 cert = MakeCertificate(false);
            XmlDocument doc = ReportXml();
            string before = doc.OuterXml;

            CryptographicException ex = Assert.Throws<CryptographicException>(() => new SignManager().Sign(doc, new InternalCertificate(cert)));

            SignatureException inner = Assert.IsType<SignatureException>(ex.InnerException);
            // The message names the certificate by thumbprint, and the inner SignatureException
            // carries a nonzero code.
            Assert.Contains(cert.Thumbprint, ex.Message);
            Assert.NotEqual(0, inner.Code);
            // A failed signing must leave the document exactly as it was.
            Assert.Equal(before, doc.OuterXml);
        }
    }
}
