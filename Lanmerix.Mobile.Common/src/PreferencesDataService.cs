using Microsoft.Maui.Storage;

namespace Lanmerix.Mobile.Common;

/// <summary>
/// Flags and numbers kept in the platform's preferences; a key never saved reads as false or 0.
/// </summary>
public class PreferencesDataService : IPreferencesDataService
{
    private readonly IPreferences preferences;

    public PreferencesDataService(IPreferences preferences)
    {
        this.preferences = preferences;
    }

    public void SaveKey(string key, bool value) => preferences.Set(key, value);

    public bool GetKey(string key) => preferences.Get(key, false);

    public void SaveKey(string key, int value) => preferences.Set(key, value);

    public int GetKeyInt(string key) => preferences.Get(key, 0);

    public void RemoveKey(string key) => preferences.Remove(key);

    public bool ContainsKey(string key) => preferences.ContainsKey(key);
}
