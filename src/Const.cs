/// <summary>
/// Holds notification name strings passed to AppFacade.Notice and command registration, each equal
/// to its field name. LoadGame starts the loading command, and GameManager sends OnEscape and
/// OnApplicationFocus from input and lifecycle events.
/// </summary>
public class Const  {

    public const string LoadGame = "LoadGame";

    public const string LoadingShow = "LoadingShow";
    public const string LoadingHide = "LoadingHide";

    /// <summary>
    /// GameManager sends both focus and pause under this name.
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
