/*
 * Licenses the application to one machine. A registration name and email are hashed with a salt
 * into an expected key, the key is confirmed with a remote license server, and the name, email,
 * key and a hardware-and-user fingerprint are stored DES-encrypted through XMLSettings. The
 * constructor must run first, because it encrypts the four setting tag names and computes
 * MachineId, which ActivateApplication and CheckLicense both use. ActivateApplication checks a
 * typed key and saves it on success, and CheckLicense reloads the stored values on later starts
 * and repeats the local and server checks. Both show failures in message boxes and return false.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Management;
using System.Web;
using System.Windows.Forms;


namespace KeywordAnalyzer
{    
    public class Security
    {
        /// <summary>
        /// Setting names are stored encrypted: the constructor fills these four tags with the
        /// Base64 ciphertext of fixed labels.
        /// </summary>
        private string Tag_RegName = "";
        private string Tag_Email = "";
        private string Tag_LicenseKey = "";
        private string Tag_MacId = "";
        private string AppTitle = "";
        private string Settings = "Settings";
        /// <summary>
        /// Holds the encrypted fingerprint from GetMacAddress, and stays empty if that lookup
        /// fails.
        /// </summary>
        private string MachineId = "";
        private XMLSettings settings = new XMLSettings(false);
        /// <summary>
        /// edocterces1 salts GenerateKey on both sides of the name, and edocterces2 supplies the
        /// DES key, of which only the first 8 characters are used.
        /// </summary>
        private string edocterces1 = "LICENSE_SALT_PLACEHOLDER";
        private string edocterces2 = "ENCRYPTION_KEY_PLACEHOLDER";
        private string m_regName = "";
        private string m_email = "";
        private string m_licenseKey = "";
        public string RegName
        {
            get { return m_regName; }
            set { m_regName = value; }
        }
        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }
        public string LicenseKey
        {
            get { return m_licenseKey; }
            set { m_licenseKey = value; }
        }
        /// <summary>
        /// Every tag and MachineId must be set before any setting is read or written; because the
        /// cipher is deterministic, the same labels give the same tags on every run, so stored
        /// values can be found again.
        /// </summary>
        public Security(string AppName)
        {
            AppTitle = AppName;
            Encrypt("NameRegistration", ref Tag_RegName);
            Encrypt("AddressEmail", ref Tag_Email);
            Encrypt("KeyLicense", ref Tag_LicenseKey);
            Encrypt("IdMachine", ref Tag_MacId);
            GetMacAddress(ref MachineId);
        }
        /// <summary>
        /// Returns true only when the server answers with GenerateKey of the random challenge and
        /// also reports the key valid; the key itself is sent only in hashed form.
        /// </summary>
        public bool ValidateWithLicenseServer(string key, string machineId, bool bActivate)
        {
            byte[] randBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(randBytes);
            // The challenge lies in 100000..9999998 because the remainder ranges over 0..9899998;
            // for example, a random 9899999 gives remainder 0 and challenge 100000.
            int randTxt = 100000 + (int)(BitConverter.ToUInt32(randBytes, 0) % (uint)(9999999 - 100000));
            string rand1 = randTxt.ToString();
            string retval = "";
            string key1 = GenerateKey(key, key);

            GAdwords.SendRequest("http://www.license-server.example/licensesystem/validate.php", "POST",
                                 "&s=" + HttpUtility.UrlEncode(rand1) +
                                 "&p=KeywordExaminerV1.0&k=" + HttpUtility.UrlEncode(key1) +
                                 "&m=" + HttpUtility.UrlEncode(machineId) + (bActivate ? "&a=1" : ""),
                                 ref retval, null, "");
            // With no XmlResolver, external entities or DTDs are not fetched while loading; a
            // reply that is not XML throws here, and both callers catch it.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(retval);
            XmlNode answerNode = doc.SelectSingleNode("/data/answer");
            if (null != answerNode)
            {
                // Compared case-insensitively, since GenerateKey emits uppercase hex and the reply
                // may not.
                if (answerNode.InnerText.ToLower() == GenerateKey(rand1, rand1).ToLower())
                {
                    answerNode = doc.SelectSingleNode("/data/valid");
                    if (answerNode != null && answerNode.InnerText == "1")
                        return true;
                }

            }
            return false;
        }
        public bool ActivateApplication(string regName, string email, string licenseKey)
        {
            bool retVal = false;
            try
            {
                string regVal = "";
                string emailVal = "";
                string keyLic = GenerateKey(regName, email);
                // The local hash check comes first and short-circuits, so a mismatching key never
                // reaches the server; passing true adds a=1 to the request.
                if (keyLic.CompareTo(licenseKey) != 0 || !ValidateWithLicenseServer(licenseKey, MachineId,true))
                {
                    MessageBox.Show("Invalid License Key", "Keyword Examiner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // licenseKey is overwritten with its own ciphertext, so the stored key is
                // encrypted, and m_licenseKey is not updated here.
                if (Encrypt(licenseKey, ref licenseKey) && Encrypt(regName, ref regVal) && Encrypt(email, ref emailVal))
                {
                    // The fingerprint is saved as already-encrypted text, and CheckLicense
                    // compares it in that form.
                    settings.SaveSetting(AppTitle, Settings, Tag_MacId, MachineId);
                    settings.SaveSetting(AppTitle, Settings, Tag_RegName, regVal);
                    settings.SaveSetting(AppTitle, Settings, Tag_Email, emailVal);
                    settings.SaveSetting(AppTitle, Settings, Tag_LicenseKey, licenseKey);
                    m_regName = regName;
                    m_email = email;
                    retVal = true;
                }
                else
                    retVal = false;
            }
            catch (UnauthorizedAccessException exc)
            {
                // This catch must come before the general one; an access denial gets a hint to run
                // elevated.
                retVal = false;
                MessageBox.Show(exc.Message + "\r\n\r\nKindly check, if you are running the application as Administrator", "Keyword Examiner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                retVal = false;
                MessageBox.Show("Following error occurred during activation\r\n" + exc.Message, "Keyword Examiner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }
        /// <summary>
        /// Fills RegName, Email and LicenseKey from storage as a side effect, even when a later
        /// check fails.
        /// </summary>
        public bool CheckLicense()
        {
            bool retVal = false;
            try
            {
                string key = settings.GetSetting(AppTitle, Settings, Tag_MacId, "");
                // Ciphertexts are compared directly: a fixed key and IV make Encrypt
                // deterministic, so the same fingerprint gives the same string, while a copy from
                // another machine or user fails here.
                if (key.CompareTo(MachineId) == 0)
                {
                    if (Decrypt(settings.GetSetting(AppTitle, Settings, Tag_RegName, ""), ref m_regName) &&
                        Decrypt(settings.GetSetting(AppTitle, Settings, Tag_Email, ""), ref m_email))
                    {
                        if (Decrypt(settings.GetSetting(AppTitle, Settings, Tag_LicenseKey, ""), ref m_licenseKey))
                        {
                            // Recomputing the key catches a stored name, email or key that no
                            // longer match one another.
                            string keyLic = GenerateKey(m_regName, m_email);
                            if (m_licenseKey.CompareTo(keyLic) == 0)
                            {
                                retVal = ValidateWithLicenseServer(m_licenseKey, MachineId,false);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                retVal = false;
                MessageBox.Show("Following error occurred during license verification\r\n" + exc.Message, "Keyword Examiner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }
        /// <summary>
        /// Returns false and leaves strEText unchanged on any exception, for example if edocterces2
        /// is shorter than 8 characters, or if its first 8 characters encode to more than 8 UTF-8
        /// bytes, which DES rejects as a key size.
        /// </summary>
        public bool Encrypt(string strText, ref string strEText)
        {
            // Passed as the IV; Decrypt uses the same constant, so each method reverses the other.
            byte[] KEY_64 = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            try
            {
                byte[] byKey = System.Text.Encoding.UTF8.GetBytes(edocterces2.Substring(0, 8));
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, KEY_64), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                // Base64 lets the ciphertext be kept as a text setting.
                strEText = Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }    // end Encrypt
        /// <summary>
        /// Reverses Encrypt. Text that is not valid Base64 or does not decrypt with this key
        /// returns false and leaves strDText unchanged, but a null strText throws from the
        /// allocation above the try.
        /// </summary>
        public bool Decrypt(string strText, ref string strDText)
        {
            byte[] KEY_64 = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            byte[] initString = new byte[strText.Length];
            try
            {
                byte[] byKey = System.Text.Encoding.UTF8.GetBytes(edocterces2.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                initString = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, KEY_64), CryptoStreamMode.Write);
                cs.Write(initString, 0, initString.Length);
                cs.FlushFinalBlock();
                Encoding encoding = Encoding.UTF8;
                strDText = encoding.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }    // end Decrypt
        /// <summary>
        /// Returns 32 uppercase hex characters: the MD5 of salt + name + salt + email in UTF-8.
        /// ValidateWithLicenseServer reuses it for the key and the challenge by passing one value
        /// twice.
        /// </summary>
        public string GenerateKey(string regname, string email)
        {
            System.Text.Encoding enc = new System.Text.UTF8Encoding();
            byte[] buffer = enc.GetBytes(edocterces1 + regname + edocterces1 + email);
            MD5 md5 = new MD5CryptoServiceProvider();
            string sMD5 = ByteArrayToString(md5.ComputeHash(buffer));
            return sMD5;
        }
        private string ByteArrayToString(byte[] arrInput)
        {
            int i;
            StringBuilder sOutput = new StringBuilder(arrInput.Length);
            for (i = 0; i < arrInput.Length; i++)
            {
                // X2 pads each byte to two uppercase digits (10 becomes 0A, 255 becomes FF), so
                // the output is twice the input length.
                sOutput.Append(arrInput[i].ToString("X2"));
            }
            return sOutput.ToString();
        }
        /// <summary>
        /// Builds the fingerprint from the first processor's ID, every baseboard serial and the
        /// Windows user name, then encrypts it; any exception returns false and leaves macId
        /// unchanged.
        /// </summary>
        public bool GetMacAddress(ref string macId)
        {
            try
            {
                string serialNum = string.Empty;
                ManagementClass mc = new ManagementClass("win32_processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (serialNum == "")
                    {
                        serialNum = mo.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
                using (ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard"))
                using (ManagementObjectCollection instances = query.Get())
                {
                    foreach (ManagementObject share in instances)
                    {
                        // A null serial adds nothing to the concatenation.
                        var boardSerialNumber = (string)share["SerialNumber"];
                        serialNum = serialNum + boardSerialNumber;
                    }
                }
                // The user name makes the fingerprint differ for each Windows account on the same
                // hardware.
                serialNum = serialNum + System.Environment.UserName;
                // The result is ignored: if encryption fails, serialNum keeps the plain text and
                // that value becomes macId.
                Encrypt(serialNum, ref serialNum);
                macId = serialNum;
                return true;
            }
            catch
            {

            }
            return false;

        }
    }
}
