/// <summary>
/// Two enums: GameState lists game screens, popups and play phases, and GameIAPstate lists purchase
/// slots, each with explicit values.
/// </summary>
public enum GameState
{
    HomeScene = 0,
    GetReady = 1,
    MainScene = 2,
    SpinGameScene = 3,
    ExitPopup = 4,
    VideoAdsPopup = 5,
    OptionPopup = 6,
    ShopPopup = 7,
    WaitForPopup = 8,
    GameOver = 9,
    Paused = 10,
    Rewarding = 11,
}

public enum GameIAPstate
{
    /// <summary>
    /// NONE is zero, so it is the default for an unset field.
    /// </summary>
    NONE = 0,
    IAP1 = 1,
    IAP2 = 2,
    IAP3 = 3,
    IAP4 = 4,
    IAP5 = 5,
    IAPEVEN1 = 6,
    IAPEVEN2 = 7,
    IAPEVEN3 = 8,
    IAPEVEN4 = 9,
    IAPEVEN5 = 10,
    IAPEVEN6 = 11,
    IAPSALE1 = 12,
    IAPSALE2 = 13,
    IAPSALE3 = 14,
};
