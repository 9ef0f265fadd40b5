namespace Utilities { class TmpPlaceholder {} }
