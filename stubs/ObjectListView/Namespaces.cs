// Stand-in for ObjectListView under its two other namespace names in src: Paravit (the main form's
// designer creates Paravit.FastObjectListView and Paravit.OLVColumn) and BrightIdeasSoftware (only
// named in `using` lines). Each type here derives from the Welbelix one in ObjectListView.cs, so a
// Paravit object can be stored in a field declared with the Welbelix type.
namespace Paravit
{
    public class ObjectListView : Welbelix.ObjectListView
    {
    }

    public class FastObjectListView : Welbelix.FastObjectListView
    {
    }

    public class OLVColumn : Welbelix.OLVColumn
    {
    }
}

namespace BrightIdeasSoftware
{
    /// <summary>src names no type of this namespace; this one keeps `using BrightIdeasSoftware;` valid.</summary>
    public class ObjectListView : Welbelix.ObjectListView
    {
    }
}
