/*
 * Persists a SaveData object as JSON in the app's persistent data folder, next to a second file
 * holding the SHA-256 digest of that JSON as lowercase hex. Save writes both files. IsValidSave
 * re-reads the game file, hashes its text the same way and compares the result with the stored
 * digest. Load deserializes the game file without any check. IsSaveExists decides whether
 * validation applies at all, since a check runs only when both files are present.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;
using System.Linq;

public static class SaveManager
{
    public static void Delete()
    {
        var destination = Application.persistentDataPath + "/savedGame.gd"; ;
        // Only the game file is removed and the digest file stays, but IsSaveExists then returns
        // false because it needs both files.
        File.Delete(destination);
    }

    public static void Save(SaveData saveData)
    {
        var json = JsonConvert.SerializeObject(saveData);
        SHA256Managed hashstring = new SHA256Managed();
        string hash = String.Empty;
        // Each of the 32 digest bytes becomes two lowercase hex digits, giving a 64-character
        // string; IsValidSave builds its string the same way and compares it exactly.
        byte[] hashValue = hashstring.ComputeHash(Encoding.UTF8.GetBytes(json), 0, Encoding.UTF8.GetByteCount(json));
        foreach (byte x in hashValue)
        {
            hash += $"{x:x2}";
        }
        var destinationHash = Path.Combine(Application.persistentDataPath, "savedGameHash.gd");
        File.WriteAllText(destinationHash, hash);
        var destination = Path.Combine(Application.persistentDataPath, "savedGame.gd");
        File.WriteAllText(destination, JsonConvert.SerializeObject(saveData));
    }

    /// <summary>
    /// Returns true when either file is missing, so a fresh install counts as valid; false only
    /// when a read or the JSON parse fails or the digests differ.
    /// </summary>
    public static bool IsValidSave()
    {
        if (IsSaveExists())
        {
            string text, textHash;
            try
            {
                var source = Path.Combine(Application.persistentDataPath, "savedGame.gd");
                text = File.ReadAllText(source);

                var sourceHash = Path.Combine(Application.persistentDataPath, "savedGameHash.gd");
                textHash = File.ReadAllText(sourceHash);

                // The result is discarded; deserializing here only makes unparsable JSON land in
                // the catch and count as invalid.
                SaveData saveDataLoad = JsonConvert.DeserializeObject<SaveData>(text); //read from txt file
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
                return false;
            }

            string json = text;
            SHA256Managed hashstring = new SHA256Managed();
            string hash = String.Empty;
            byte[] hashValue = hashstring.ComputeHash(Encoding.UTF8.GetBytes(json), 0, Encoding.UTF8.GetByteCount(json));
            foreach (byte x in hashValue)
            {
                hash += $"{x:x2}";
            }

            if (hash == textHash) //compaire sha256 hash of what we read form test file with hash stored in txt file
            {
                return true;
            }
            else return false;
        }
        else return true;
    }

    public static bool IsSaveExists()
    {
        if (File.Exists(Application.persistentDataPath + "/savedGame.gd") && File.Exists(Application.persistentDataPath + "/savedGameHash.gd"))
        {
            return true;
        }
        return false;
    }

    public static SaveData Load()
    {
        // Only the game file is needed here, and the digest is not compared; a missing game file
        // yields null.
        if(File.Exists(Application.persistentDataPath + "/savedGame.gd"))
        {
            var source = Path.Combine(Application.persistentDataPath, "savedGame.gd");
            string readFromFile = File.ReadAllText(source);
            SaveData saveData = JsonConvert.DeserializeObject<SaveData>(readFromFile);
            return saveData;
        }

        return null;
    }
}
