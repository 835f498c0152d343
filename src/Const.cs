public class Const  {

    public const string LoadGame = "LoadGame";

    public const string LoadingShow = "LoadingShow";
    public const string LoadingHide = "LoadingHide";

    /// <summary>
    /// GameManager sends this name as a literal string, so that literal and this value must stay
    /// identical.
    /// </summary>
    public const string OnApplicationFocus = "OnApplicationFocus";
    public const string OnEscape = "OnEscape";

    // ios
    public const string ActionIosPayComplete = "ActionIosPayComplete";

    public const string IAPInitOK = "IAPInitOK";             
    public const string IAPInitFailure = "IAPInitFailure";       
    public const string IAPBuyOK = "IAPBuyOK";                     
    public const string IAPBuyFailure = "IAPBuyFailure";            
}
