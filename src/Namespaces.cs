// Namespaces that files of the game import but that hold nothing the game uses.
namespace FengBao_StaticData { }
namespace FengBao_CardLogic.Message { }
namespace FengBao_CardLogic.Protocol { }
namespace TDTools { }
namespace StormSDK { }
namespace StormFile { }
namespace StormBQGame.NetCommon { }
namespace Telrinia.CombatClient { }
namespace CallaTor.PX { }
namespace DataTable { }
namespace CodeStage.AntiCheat.ObscuredTypes { }
