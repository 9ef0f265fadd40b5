// Namespaces the files import (using directives) whose libraries hold nothing these files use.
namespace Viewer3dCtrlGui { }
namespace DrawingGui { }
namespace ContainersGui { }
namespace UtilitiesCli { }
namespace SystemConstants { }
namespace ProcessGui.InstalledFeatures { }
