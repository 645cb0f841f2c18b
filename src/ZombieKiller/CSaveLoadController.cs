/*
 * Reads and writes the player's save file under Application.persistentDataPath and wipes saved
 * state. Loading opens the file and hands the reader to CSaveVersionConvertor, which upgrades the
 * stored fields to the newest layout before turning them into a CPlayerData. Saving checks free
 * disk space, then lets CPlayerData write itself through a BinaryWriter. ResetGameData tears down
 * singletons, deletes files and clears PlayerPrefs before asking CZombieKiller to reload its data.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZombieKiller
{
    public class CSaveLoadController
    {
        /// <summary>
        /// File names are concatenated directly onto Application.persistentDataPath, so this name
        /// and any caller-supplied name need the leading slash.
        /// </summary>
        private const string C_SAVE_DATA_FILE_DEFAULT = "/save.dat";

        /// <summary>
        /// Free-space threshold used by IsEnoughSpaceOnDisk; the comparison is strictly greater, so
        /// exactly 3000 free bytes counts as too little.
        /// </summary>
        private const int MIN_DISK_SPACE_REQUIRED_BYTES = 3000;

        /// <summary>
        /// Win32 free-space query used on Windows players; SetLastError lets
        /// Marshal.GetLastWin32Error report why a failed call returned false.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Returns null when no save file exists; conversion failures raised by
        /// CSaveVersionConvertor propagate to the caller as exceptions.
        /// </summary>
        public CPlayerData LoadData(string pFileName = null)
        {
            string fileName = pFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = C_SAVE_DATA_FILE_DEFAULT;
            }

            return VersionedLoadDatFromFile(fileName);
        }

        /// <summary>
        /// Returns whether the file was written; pErrorMasage carries text for the player and stays
        /// empty after a successful save with enough disk space.
        /// </summary>
        public bool SaveData(CPlayerData pPlayerData, out string pErrorMasage, string pFileName = null)
        {
            string result = string.Empty;

            // Low space only produces a warning; the save is still attempted afterwards.
            if (!IsEnoughSpaceOnDisk())
            {
                result = CSingleton<CTranslation>.Instance.GetText("Save.LowSpace");
            }

            string fileName = pFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = C_SAVE_DATA_FILE_DEFAULT;
            }

            string exceptionMessage;
            bool savedSuccesfully = VersionedSaveDataToFile(fileName, pPlayerData, out exceptionMessage);

            // The message is built only if something needs reporting. Example: low space and a
            // failed write give the LowSpace text, a blank-line separator, then the SaveFail text
            // followed by " : " and the exception message.
            if (!savedSuccesfully || result.Length > 0)
            {
                result += (result.Length > 0 ? " \n\n " : string.Empty) +
                          (savedSuccesfully && !CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial ?
                          CSingleton<CTranslation>.Instance.GetText("Save.SaveOk") :
                          CSingleton<CTranslation>.Instance.GetText("Save.SaveFail") + " : " + exceptionMessage);
            }

            pErrorMasage = result;

            return savedSuccesfully;
        }

        /// <summary>
        /// Removes the default save file and then the rest of the persistent data folder, so
        /// custom-named saves stored in that folder are removed too.
        /// </summary>
        public static void DeleteSave()
        {
            bool fileExists = File.Exists(Application.persistentDataPath + C_SAVE_DATA_FILE_DEFAULT);
            if (fileExists)
            {
                File.Delete(Application.persistentDataPath + C_SAVE_DATA_FILE_DEFAULT);
            }
            else
            {
                Debug.Log("@ No save created yet.");
            }

            // On mobile, excluding Windows players, the whole persistent data folder is deleted
            // recursively; elsewhere only its contents go and the folder itself stays.
            if (CSolvoTix.Platform.IsMobile() && Application.platform != RuntimePlatform.WindowsPlayer)
            {
                bool directoryExists = Directory.Exists(Application.persistentDataPath);
                if (directoryExists)
                {
                    Directory.Delete(Application.persistentDataPath, true);
                }
                else
                {
                    Debug.Log("@ No directory " + Application.persistentDataPath + " exists.");
                }
            }
            else
            {
                string[] directories = Directory.GetDirectories(Application.persistentDataPath);
                foreach (string dir in directories)
                {
                    Directory.Delete(dir, true);
                }

                string[] files = Directory.GetFiles(Application.persistentDataPath);
                foreach (string file in files)
                {
                    // The log file is kept; this is an exact string match against a
                    // backslash-joined path, so it only matches when GetFiles returns the path in
                    // that exact form.
                    if (!file.Equals(Application.persistentDataPath + "\\output_log.txt"))
                    {
                        File.Delete(file);
                    }
                }
            }
        }

        /// <summary>
        /// Singletons are destroyed before their saved data and PlayerPrefs are wiped, and
        /// ReloadDataGame runs last. GetIncreasedStringForm also calls this when upgrading a 1.0
        /// save.
        /// </summary>
        public static void ResetGameData()
        {
            DestroyAllSingletons();
            DeleteSave();
            PlayerPrefs.DeleteAll();

            CSingleton<CZombieKiller>.Instance.ReloadDataGame();
        }

        /// <summary>
        /// Android asks android.os.StatFs through a Java bridge; Windows queries drive C:
        /// regardless of where persistentDataPath lives; every other platform reports enough space.
        /// </summary>
        private bool IsEnoughSpaceOnDisk()
        {
            if (CSolvoTix.Platform.IsMobile() && Application.platform != RuntimePlatform.WindowsPlayer)
            {
                AndroidJavaObject stat = new AndroidJavaObject("android.os.StatFs", Application.persistentDataPath);
                long bytes_available =  stat.Call<long>("getAvailableBytes");
                stat.Dispose();

                Debug.Log("@ disk space [Bytes]: " + bytes_available);

                return bytes_available > MIN_DISK_SPACE_REQUIRED_BYTES;
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                ulong freeBytesAvailable, totalNumberOfBytes, totalNumberOfFreeBytes;
                // A failed query is treated as not enough space, which makes SaveData add the
                // low-space warning.
                if (!GetDiskFreeSpaceEx(@"C:\", out freeBytesAvailable, out totalNumberOfBytes, out totalNumberOfFreeBytes))
                {
                    Debug.Log("@ Free disk error occurred: " + Marshal.GetExceptionForHR(Marshal.GetLastWin32Error()).Message);
                    return false;
                }
                else
                {
                    return freeBytesAvailable > MIN_DISK_SPACE_REQUIRED_BYTES;
                }
            }
            return true;
        }


        /// <summary>
        /// Destroys the GameObjects of five singletons; Unity delays the actual destruction until
        /// after the current update loop.
        /// </summary>
        private static void DestroyAllSingletons()
        {
            GameObject.Destroy(CSingleton<CPromoManager>.Instance.gameObject);
            GameObject.Destroy(CSingleton<COnlineSettings>.Instance.gameObject);
            GameObject.Destroy(CSingleton<CGoogleAnalyticsZK>.Instance.gameObject);
            GameObject.Destroy(CSingleton<CZombieKiller>.Instance.gameObject);
            GameObject.Destroy(CSingleton<CTranslation>.Instance.gameObject);
        }

        /// <summary>
        /// Opens an existing save, runs it through the version upgrade and builds CPlayerData from
        /// the upgraded fields; the finally block closes the stream even when conversion throws.
        /// </summary>
        private CPlayerData VersionedLoadDatFromFile(string pFileName)
        {
            if (File.Exists(Application.persistentDataPath + pFileName))
            {
                FileStream file = new FileStream(Application.persistentDataPath + pFileName, FileMode.Open);
                BinaryReader br = new BinaryReader(file);
                try
                {
                    string[] stringForm = CSaveVersionConvertor.ConvertToLatestVersionStringForm(br);
                    CPlayerData pd = CSaveVersionConvertor.GetPlayerDataFromStringForm(stringForm);

                    return pd;
                }
                finally
                {
                    file.Close();
                    br.Close();
                }
            }

            // A missing file is expected on first launch, so it is logged as an error only once
            // CZombieKiller reports that the player has played.
            string errorMessage = "Save file " + pFileName + " does not exist. Creating new save.";
            if (CSingleton<CZombieKiller>.Instance.hasPlayed)
            {
                Debug.LogError(errorMessage);
            }
            else
            {
                Debug.Log(errorMessage);
            }
            return null;
        }

        /// <summary>
        /// Each failure point returns false with the exception text in pExceptionMessage.
        /// FileMode.Create creates the file or truncates an existing one before writing.
        /// </summary>
        private bool VersionedSaveDataToFile(string pFileName, CPlayerData pPlayerData, out string pExceptionMessage)
        {
            FileStream file;
            try
            {
                file = new FileStream(Application.persistentDataPath + pFileName, FileMode.Create);
            }
            catch (System.Exception e)
            {
                pExceptionMessage = e.Message;
                return false;
            }
            
            
            BinaryWriter bw;
            try
            {
                bw = new BinaryWriter(file);
            }
            catch (System.Exception e)
            {
                pExceptionMessage = e.Message;
                return false;
            }

            // The loader reads a version string first and then the field layout GetStringForm
            // expects for that version, so WriteToBinaryWriter's output has to follow the same
            // order.
            bool saveOk = pPlayerData.WriteToBinaryWriter(bw, out pExceptionMessage);
            if (!saveOk)
            {
                Debug.LogError("@ Error in method WriteToBinaryWriter!:" + pExceptionMessage);
                file.Close();
                bw.Close();
                return false;
            }
            file.Close();
            bw.Close();

            return true;
        }
    }
}
