/*
 * Reads and writes named values under SOFTWARE, then the software subkey, of a base hive that is
 * the current user unless it is replaced. The subkey name can be set once; until then every getter
 * returns its default and every setter does nothing. Each call opens, or creates, the key path
 * afresh and closes it again, all under the lock inherited from SharedObject.
 */
using System;
using Microsoft.Win32;

namespace UniLib
{
public class RegistryManager : SharedObject
{
    private RegistryKey baseRegistryKey = Registry.CurrentUser;
    private string software = "";
    public RegistryManager() { }
    public bool SetBaseRegistryKey(RegistryKey baseRegistryKey)
    {
        // A null key is refused, and the current base stays.
        if (baseRegistryKey == null) return false;
        this.baseRegistryKey = baseRegistryKey;
        return true;
    }
    public bool SetSoftwareKey(string software)
    {
        // Accepted only while the stored name is empty, so storing an empty string leaves the name
        // open to a later call.
        if (this.software != "") return false;
        this.software = software;
        return true;
    }
    public object GetObject(string key, object def = null)
    {
        object ret = def;
        if (software != "")
        {
            try
            {
                lock (_lockObject)
                {
                    // CreateSubKey opens the key or creates it, so even a read can create the key
                    // path. A missing value yields def.
                    using (RegistryKey soft = baseRegistryKey.CreateSubKey("SOFTWARE"))
                    using (RegistryKey sub = soft.CreateSubKey(software))
                    {
                        if (sub != null)
                        {
                            ret = sub.GetValue(key, def);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any registry error also yields def.
                Console.WriteLine("Error accessing registry: " + ex.Message);
                return def;
            }
        }
        return ret;
    }
    public string GetString(string key, string def = "")
    {
        string ret = def;
        if (software == "") return ret;
        // A DWORD value comes back as its decimal text through ToString.
        ret = GetObject(key, def).ToString();
        return ret;
    }
    public int GetInt(string key, int def = 0)
    {
        int ret = def;
        if (software == "") return ret;
        object obj = GetObject(key, def);
        if (obj == null) return ret;
        // A stored value such as "42" parses to 42. Text that is not a number throws
        // FormatException to the caller, because nothing here catches it.
        ret = int.Parse(obj.ToString());
        return ret;
    }
    public void SetString(string key, string value)
    {
        if (software == "") return;
        // Writes take the same lock as reads: closing a key ends every open handle of it under Mono.
        lock (_lockObject)
        using (RegistryKey soft = baseRegistryKey.CreateSubKey("SOFTWARE"))
        using (RegistryKey sub = soft.CreateSubKey(software))
        {
            if (sub == null) return;
            // A string is stored as REG_SZ; SetInt stores a DWORD. GetInt reads either kind
            // through ToString.
            sub.SetValue(key, value);
        }
    }
    public void SetInt(string key, int value)
    {
        if (software == "") return;
        lock (_lockObject)
        using (RegistryKey soft = baseRegistryKey.CreateSubKey("SOFTWARE"))
        using (RegistryKey sub = soft.CreateSubKey(software))
        {
            if (sub == null) return;
            sub.SetValue(key, value);
        }
    }

}
}
