// Stand-in for namespaces of the IDE host and of the product's other libraries that part 001
// imports with `using` but takes nothing from. They are declared empty so that those imports
// resolve; this file is compiled into part 001 itself (an empty namespace exists only inside the
// compilation that declares it).
namespace DevExpress.Text { }
namespace DevExpress.Logs { }
namespace DevExpress.SolriNex.Core { }
namespace DevExpress.SolriNex.Core.Formatting { }
namespace DevExpress.SolriNex.Foundation { }
namespace DevExpress.SolriNex.Formatting.Utils { }
namespace DevExpress.SolriNex.Formatting.Core.Utilities { }
namespace DevExpress.SolriNex.Formatting.Core.Helpers { }
namespace DevExpress.CodeAnalysis.Utils { }
namespace DevExpress.CodeAnalysis.Wrappers { }
namespace DevExpress.CodeAnalysis.Formatting { }
namespace DevExpress.CodeAnalysis.CSharp.Syntax { }
namespace DevExpress.CodeAnalysis.CSharp.Refactoring { }
namespace DevExpress.CodeAnalysis.CSharp.Formatting { }
