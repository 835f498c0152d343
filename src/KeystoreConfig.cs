/// <summary>
/// Serializable holder of a bundle identifier and keystore file and password fields.
/// </summary>
[System.Serializable]
public class KeystoreConfig  {
    public string bundleIdentifier;
    public string keypass;
    public string keyaliname;
    public string keyalipass;
    public string keystore;
}
