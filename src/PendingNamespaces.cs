// CAbilityITween.cs imports these namespaces; the rope job (G8) fills them. Delete this file when it lands.
namespace PicoGames.QuickRopes { }
namespace VLabGeneralAbility.Rope { }
