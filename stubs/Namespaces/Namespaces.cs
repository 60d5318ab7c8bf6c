// Namespaces of outside packages that the scripts import and take nothing from; declared empty. An empty
// namespace does not reach another assembly, so Game.csproj compiles this file with the scripts.
namespace GameSystem.GameDataSystem { }
namespace Common { }
namespace JsonData { }
namespace Helper { }
namespace pelbeLix { }
namespace VSUIController { }
namespace UITweenEffect { }
namespace SSTools { }
namespace Polyperfect.Common { }
namespace Ashkatchap.Serializer.Json { }
namespace CartoonFX { }
namespace BayatGames.SaveGameFree { }
namespace NativeNotifications { }
namespace WelbeVel.AdManager { }
namespace ZallalinSDKConfig { }
