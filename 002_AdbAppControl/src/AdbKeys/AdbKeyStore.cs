/*
 * Moves the adb private key between its plain form in the user's .android folder and an
 * AES-encrypted copy. BackupAdbKey reads the plain key and encrypts it with a key derived from the
 * password. It writes the encrypted file and only then deletes both plain key files. RestoreAdbKey
 * decrypts that file, stops running adb processes and writes the plain key back, then keeps the
 * derived key in _password and marks protection on. Both need Settings.LoadedSettings and report
 * failure as false instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace AdbAppControl.AdbKeys
{
    public static class AdbKeyStore
    {
        public static string AdbKeyPath => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) +
                                           "\\.android\\adbkey";

        public static string AdbKeyPubPath => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) +
                                              "\\.android\\adbkey.pub";

        /// <summary>
        /// The saved settings path wins only while a file exists there; otherwise the fallback held
        /// in _adbEncryptedKeyPath is returned. Setting this property changes only that fallback,
        /// not Settings.
        /// </summary>
        public static string AdbEncryptedKeyPath
        {
            get
            {
                if (Settings.EncryptedKeyPath != null && File.Exists(Settings.EncryptedKeyPath))
                {
                    return Settings.EncryptedKeyPath;
                }
                else
                {
                    return _adbEncryptedKeyPath;
                }
            }
            set => _adbEncryptedKeyPath = value;
        }

        private static string AdbEncryptedKeyPubPath { get; set; }

        public static bool ProtectionEnabled
        {
            get => _protectionEnabled;
            set => _protectionEnabled = value;
        }

        public static bool BackupEnabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public static bool BackupAdbKey(string password)
        {
            // A fixed suffix is appended before derivation, so one password always gives the same
            // key bytes; RestoreAdbKey(string) appends the same suffix, which is what lets it
            // decrypt what this wrote.
            return BackupAdbKey(AesEncryptor.AesCipher.DeriveKey(password + "PASSWORD_SALT_PLACEHOLDER"));
        }

        /// <summary>
        /// Returns false when the plain key is missing, settings are not loaded, the key is under
        /// three bytes, or any step throws.
        /// </summary>
        public static bool BackupAdbKey(byte[] password)
        {
            if (File.Exists(AdbKeyPath))
            {
                if (Settings.LoadedSettings == null)
                {
                    return false;
                }
                try
                {
                    var adbkeyData = ReadAdbKeyFile(AdbKeyPath);
                    if (adbkeyData.Length >= 3)
                    {
                        // WriteEncryptedKeyToFile rethrows on failure, so the catch below is
                        // reached before DeleteAdbKeyFiles and the plain key is never removed
                        // without an encrypted copy.
                        WriteEncryptedKeyToFile(Encrypt(adbkeyData, password));
                        DeleteAdbKeyFiles();
                        return true;
                    }
                    return false;
                }
                catch (Exception e)
                {
                    Console.WriteLine("!!! " + e.Message);
                    return false;
                }
            }
            return false;
        }

        public static bool RestoreAdbKey(string password)
        {
            return RestoreAdbKey(
                AesEncryptor.AesCipher.DeriveKey(password + "PASSWORD_SALT_PLACEHOLDER"));
        }

        /// <summary>
        /// A null key or unloaded settings returns false before any file is read.
        /// </summary>
        public static bool RestoreAdbKey(byte[] password)
        {
            if (Settings.LoadedSettings == null || password == null)
            {
                return false;
            }

            try
            {
                var data = ReadEncryptedKeyFromFile(AdbEncryptedKeyPath);
                // Null here means the encrypted file does not exist at the resolved path.
                if (data == null)
                {
                    return false;
                }

                var decryptedData = Decrypt(data, password);
                // Decrypt runs before this, so if it throws, adb keeps running and the plain key
                // file is not written.
                KillAdbProcess();
                if (!WriteAdbKeyFile(AdbKeyPath, decryptedData))
                {
                    return false;
                }
                // The derived key stays in _password for the rest of the process, and the path
                // just read is saved as the settings path.
                _password = password;
                ProtectionEnabled = true;
                AdbIO.KeyRestored = true;
                Settings.EncryptedKeyPath = AdbEncryptedKeyPath;
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("!!! " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Each file is deleted only if present; a failed delete throws to the caller, since
        /// nothing here catches it.
        /// </summary>
        public static void DeleteAdbKeyFiles()
        {
            if (File.Exists(AdbKeyPath))
            {
                File.Delete(AdbKeyPath);
            }
            if (File.Exists(AdbKeyPubPath))
            {
                File.Delete(AdbKeyPubPath);
            }
        }

        public static void DeleteEncryptedAdbKey()
        {
            if (File.Exists(AdbEncryptedKeyPath))
            {
                File.Delete(AdbEncryptedKeyPath);
            }
        }

        /// <summary>
        /// Stops every process named adb. A failed Kill is logged and the others are still stopped.
        /// </summary>
        private static void KillAdbProcess()
        {
            try
            {
                var processes = Process.GetProcessesByName("adb");
                foreach (var p in processes)
                {
                    try
                    {
                        p.Kill();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("!!! " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("!!! " + e.Message);
            }
        }

        /// <summary>
        /// Returns null for a missing file, which both BackupAdbKey and RestoreAdbKey treat as
        /// failure.
        /// </summary>
        private static byte[] ReadAdbKeyFile(string path)
        {
            if (File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }
            return null;
        }

        /// <summary>
        /// Any write failure becomes false instead of an exception.
        /// </summary>
        private static bool WriteAdbKeyFile(string path, byte[] data)
        {
            try
            {
                File.WriteAllBytes(path, data);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static byte[] Encrypt(byte[] data, byte[] password)
        {
            return AesEncryptor.AesCipher.Encrypt(data, password);
        }

        private static byte[] Decrypt(byte[] data, byte[] password)
        {
            return AesEncryptor.AesCipher.Decrypt(data, password);
        }

        private static void WriteEncryptedKeyToFile(byte[] data)
        {
            try
            {
                File.WriteAllBytes(AdbEncryptedKeyPath, data);
            }
            catch (Exception ex)
            {
                Console.WriteLine("!!! " + ex.Message);
                // BackupAdbKey then keeps the plain key files.
                throw;
            }
        }

        private static byte[] ReadEncryptedKeyFromFile(string path)
        {
            return ReadAdbKeyFile(path);
        }

        /// <summary>
        /// Resolves to adb\adb.key under the executable's folder; FormKeyProtector also assigns it
        /// to Settings.EncryptedKeyPath after creating a new key.
        /// </summary>
        public static string _adbEncryptedKeyPathDefault = Path.GetDirectoryName(Application.ExecutablePath) + "\\adb\\adb.key";
        private static string _adbEncryptedKeyPath = _adbEncryptedKeyPathDefault;
        public static byte[] _password = null;
        /// <summary>
        /// Protection starts enabled before any restore has run.
        /// </summary>
        private static bool _protectionEnabled = true;
        private static bool _enabled;
    }
}
