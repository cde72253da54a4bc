/*
 * Keeps kiosk settings in memory and persists them through a RegistryManager under the
 * TelneDex\\TelneDex software key. The constructor sets that key and then calls Load, so registry
 * values, or Load's own defaults, replace the field initializers. Property setters change only
 * memory, so a caller must call the matching Save method (hardware, password or kiosk info) to
 * write that group back. The accumulated and to-charge amounts have no cached fields and go
 * straight to the registry on each call.
 */
using System;
using UniLib;

namespace TelneDex
{
    public class Settings
    {
        RegistryManager _reg = Singleton<RegistryManager>.Instance;

        private bool is1000WonEnabled = true;
        private bool is5000WonEnabled = true;
        private bool is10000WonEnabled = true;
        private bool is50000WonEnabled = true;

        private string adminPassword = "0000";
        private string billValidatorPort = "COM1";
        private string rfReaderPort = "COM2";
        private string shopID = "DEFAULT_SHOP";
        private int kioskNumber = 1;

        public Settings()
        {
            // This must run before Load, because every read and write goes through the key set
            // here.
            _reg.SetSoftwareKey("TelneDex\\TelneDex");

            Load();
        }

        public void Load()
        {
            // Each flag is stored as 1 or 0. A missing key reads as enabled, and any stored
            // integer other than 1 reads as disabled.
            is1000WonEnabled = _reg.GetInt("Is1000WonEnabled", 1) == 1;
            is5000WonEnabled = _reg.GetInt("Is5000WonEnabled", 1) == 1;
            is10000WonEnabled = _reg.GetInt("Is10000WonEnabled", 1) == 1;
            is50000WonEnabled = _reg.GetInt("Is50000WonEnabled", 1) == 1;

            // The password is stored as Base64 of its UTF-8 bytes. The default is the encoded form
            // of "0000", so a missing key still decodes to "0000".
            string encodedPassword = _reg.GetString("AdminPassword", ConvertToBase64("0000"));
            adminPassword = DecodeFromBase64(encodedPassword);

            billValidatorPort = _reg.GetString("BillValidatorPort", "COM1");
            rfReaderPort = _reg.GetString("RFReaderPort", "COM2");

            // When these keys are missing, ShopID becomes empty and KioskNumber becomes 0 instead
            // of the field initializers, so IsValidKioskInfo stays false until both are saved.
            shopID = _reg.GetString("ShopID", "");
            kioskNumber = _reg.GetInt("KioskNumber", 0);
        }

        public void SaveHardwareSettings()
        {
            _reg.SetString("BillValidatorPort", billValidatorPort);
            _reg.SetString("RFReaderPort", rfReaderPort);
            _reg.SetInt("Is1000WonEnabled", Is1000WonEnabled ? 1 : 0);
            _reg.SetInt("Is5000WonEnabled", Is5000WonEnabled ? 1 : 0);
            _reg.SetInt("Is10000WonEnabled", Is10000WonEnabled ? 1 : 0);
            _reg.SetInt("Is50000WonEnabled", Is50000WonEnabled ? 1 : 0);
        }

        public void SavePasswordSettings()
        {
            _reg.SetString("AdminPassword", ConvertToBase64(adminPassword));
        }

        public void SaveKioskInfoSettings()
        {
            _reg.SetString("ShopID", shopID);
            _reg.SetInt("KioskNumber", kioskNumber);
        }

        private string ConvertToBase64(string text)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(data);
        }

        private string DecodeFromBase64(string encodedText)
        {
            try
            {
                byte[] data = Convert.FromBase64String(encodedText);
                return System.Text.Encoding.UTF8.GetString(data);
            }
            catch
            {
                // A stored value that is not valid Base64 falls back to "0000" instead of throwing
                // out of Load.
                return "0000";
            }
        }

        public int LoadAccumulatedAmount() { return _reg.GetInt("AccumulatedAmount", 0); }
        public void SaveAccumulatedAmount(int amount) { _reg.SetInt("AccumulatedAmount", amount); }

        public int LoadAmountToCharge() { return _reg.GetInt("AmountToCharge", 0); }
        /// <summary>
        /// Writes the amount, then returns the same value it was given, unchanged.
        /// </summary>
        public int SaveAmountToCharge(int amount) { _reg.SetInt("AmountToCharge", amount); return amount; }

        public bool Is1000WonEnabled { get => is1000WonEnabled; set => is1000WonEnabled = value; }
        public bool Is5000WonEnabled { get => is5000WonEnabled; set => is5000WonEnabled = value; }
        public bool Is10000WonEnabled { get => is10000WonEnabled; set => is10000WonEnabled = value; }
        public bool Is50000WonEnabled { get => is50000WonEnabled; set => is50000WonEnabled = value; }
        public string AdminPassword { get => adminPassword; set => adminPassword = value; }
        public string BillValidatorPort { get => billValidatorPort; set => billValidatorPort = value; }
        public string RFReaderPort { get => rfReaderPort; set => rfReaderPort = value; }
        public string ShopID { get => shopID; set => shopID = value; }
        public int KioskNumber { get => kioskNumber; set => kioskNumber = value; }

        // 정보가 유효한지 검사하는 속성
        public bool IsValidKioskInfo => !string.IsNullOrWhiteSpace(ShopID) && KioskNumber > 0;
    }
}
