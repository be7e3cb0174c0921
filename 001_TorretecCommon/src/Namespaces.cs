// Namespaces that 001's files import and that hold nothing they use.
namespace Torretec.Common.Common { }
namespace Torretec.Common.FormBuilder.Commands { }
namespace Torretec.Common.FormBuilder.Customs { }
namespace Torretec.Common.FormBuilder.ViewModels { }
namespace Torretec.Common.Interfaces { }
namespace Torretec.Common.SqlModels { }
