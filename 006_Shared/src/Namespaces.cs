// Namespaces that 006's files import and that hold nothing they use.
namespace Torretec.Interfaces.Entities.Auth { }
namespace Torretec.Interfaces.Entities.System { }
namespace MobileRepo { }
