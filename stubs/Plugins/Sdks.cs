// Stand-in for the SDKs that MainMenuController imports and does not call: empty namespaces.
namespace Soomla { }
namespace Soomla.Iap { }
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
