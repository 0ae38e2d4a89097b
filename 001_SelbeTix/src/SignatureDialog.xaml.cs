using System;
using System.IO.Packaging;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Xps.Packaging;

namespace SelbeTix
{
    /// <summary>
    /// Interaction logic for SignatureDialog.xaml
    /// Lists the signatures of the open XPS document and signs it with a certificate of the
    /// user's personal store that has a private key.
    /// </summary>
    public partial class SignatureDialog : Window
    {
        private XpsDocument _xpsDocument;

        public SignatureDialog(XpsDocument xpsDocument)
        {
            InitializeComponent();
            _xpsDocument = xpsDocument;
            ShowSignatures();

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (cert.HasPrivateKey)
                    certificateList.Items.Add(cert);
            }
            store.Close();
            if (certificateList.Items.Count > 0)
                certificateList.SelectedIndex = 0;
        }

        private void ShowSignatures()
        {
            signatureList.Items.Clear();
            foreach (XpsDigitalSignature sig in _xpsDocument.Signatures)
            {
                string signer = sig.SignerCertificate != null ? sig.SignerCertificate.Subject : "(no certificate)";
                string status = sig.Verify() == VerifyResult.Success ? "valid" : "not valid";
                signatureList.Items.Add(signer + "  -  " + sig.SigningTime.ToString() + "  -  " + status);
            }
        }

        // Errors (a document opened read-only, a key that cannot be used) close the dialog and go
        // on to the editor, which reports a refused access.
        private void SignClick(object sender, RoutedEventArgs e)
        {
            X509Certificate2 cert = certificateList.SelectedItem as X509Certificate2;
            if (cert == null) return;
            try
            {
                _xpsDocument.SignDigitally(cert, true, XpsDigSigPartAlteringRestrictions.None);
            }
            catch
            {
                Close();
                throw;
            }
            ShowSignatures();
        }
    }
}
