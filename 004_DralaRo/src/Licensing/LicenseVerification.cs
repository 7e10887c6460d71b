using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DralaRo.Properties;

namespace DralaRo.Licensing
{
    /// <summary>
    /// The licence state: trial until an activation that the activation server accepted is stored,
    /// and accepts again at each start.
    /// The saved-album count and the activation live in a file of their own in the user's
    /// application data, so Options' "Restore Defaults" (Settings.Reset) does not clear them.
    /// </summary>
    public class LicenseVerification
    {
        public enum ActivationResults
        {
            None,
            Banned,
            NoInternet,
            TooManyActivations,
            Unknown,
            ErrorAddingActivationRecord,
            Cancelled
        }

        /// <summary>
        /// Three lines: the trial save count, the registered user and the activation code.
        /// </summary>
        private readonly string _licenseFile = A.H.LocalUserAppDataPath() + "License.dat";

        private int _trialAmountSaved;

        private string _registeredTo = string.Empty;

        private string _activationCode = string.Empty;

        public LicenseVerification()
        {
            if (File.Exists(_licenseFile))
            {
                string[] lines = File.ReadAllLines(_licenseFile);
                int.TryParse(lines[0], out _trialAmountSaved);
                // A stored activation counts only once the activation server accepts it again;
                // otherwise the trial goes on.
                if (lines.Length > 2 && IsValidLicenseKey(lines[2], lines[1]) && Activate(lines[2], lines[1]) == ActivationResults.None)
                {
                    _registeredTo = lines[1];
                    _activationCode = lines[2];
                }
            }
        }

        /// <summary>
        /// The result of the last activation that the server did not accept; None otherwise.
        /// </summary>
        public ActivationResults ActivationResult { get; set; }

        public bool IsTrial
        {
            get { return _registeredTo.Length == 0; }
        }

        /// <summary>
        /// Albums saved in full while in trial. Each change is written at once.
        /// </summary>
        public int TrialAmountSaved
        {
            get { return _trialAmountSaved; }
            set
            {
                _trialAmountSaved = value;
                Save();
            }
        }

        /// <summary>
        /// Empty while in trial (About then shows "Freeware Version").
        /// </summary>
        public string RegisteredToForAboutDialog
        {
            get { return _registeredTo; }
        }

        public bool IsTrialExpired()
        {
            return TrialAmountSaved >= A.H.AlbumArtLimit;
        }

        /// <summary>
        /// The form of a key, checked before the server is asked: a user name and a code in the
        /// Base32 form of Infralution.Licensing.TextEncoding, five groups of five letters or digits
        /// joined by '-' (3MIAI-SPBTZ-G4AJF-EC3ZH-007AL).
        /// </summary>
        public bool IsValidLicenseKey(string activationCode, string username)
        {
            return !string.IsNullOrWhiteSpace(username) && activationCode != null &&
                   Regex.IsMatch(activationCode.Trim(), @"^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Asks the activation server (Settings.ActivationServerUrl) to activate this computer.
        /// It answers "Activated" or the name of the refusal; on "Activated" the activation is
        /// stored and the trial ends, otherwise the refusal is kept in ActivationResult.
        /// </summary>
        public bool IsValidLicenseInformation(string activationCode, string username)
        {
            if (!IsValidLicenseKey(activationCode, username))
            {
                ActivationResult = ActivationResults.Unknown;
                return false;
            }
            ActivationResult = Activate(activationCode.Trim(), username.Trim());
            if (ActivationResult != ActivationResults.None)
                return false;

            _registeredTo = username.Trim();
            _activationCode = activationCode.Trim();
            Save();
            return true;
        }

        private static ActivationResults Activate(string activationCode, string username)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    NameValueCollection form = new NameValueCollection();
                    form.Add("user", username);
                    form.Add("code", activationCode);
                    form.Add("computer", Environment.MachineName);
                    string answer = Encoding.UTF8.GetString(client.UploadValues(Settings.Default.ActivationServerUrl, form)).Trim();
                    if (answer == "Activated")
                        return ActivationResults.None;

                    if (answer != "None" && Enum.IsDefined(typeof(ActivationResults), answer))
                        return (ActivationResults)Enum.Parse(typeof(ActivationResults), answer);
                    return ActivationResults.Unknown;
                }
            }
            catch (WebException ex)
            {
                A.H.LogError("Activation: ", ex);
                if (ex.Status == WebExceptionStatus.RequestCanceled)
                    return ActivationResults.Cancelled;
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    return ActivationResults.Unknown;
                return ActivationResults.NoInternet;
            }
        }

        private void Save()
        {
            File.WriteAllLines(_licenseFile, new string[] { _trialAmountSaved.ToString(), _registeredTo, _activationCode });
        }
    }
}
