// Namespaces that the files import but that hold nothing of their own.
namespace Engine.Utility { }
namespace Engine.Audio { }
namespace XNet { }
namespace SimpleFramework { }
namespace Boid { }
namespace Debugger { }
namespace game.modules.battle.common { }
