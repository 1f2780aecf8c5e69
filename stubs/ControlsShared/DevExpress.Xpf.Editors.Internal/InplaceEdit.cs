// Stand-in for the outside editors library's in-place editor contract: an editor in a grid cell
// takes its look from its owner (the column) again when the owner's settings change.
namespace DevExpress.Xpf.Editors.Internal
{
    public interface IInplaceEdit
    {
        void UpdatePropertiesFromOwner();
    }
}
