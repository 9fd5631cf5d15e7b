// PreviewManager.cs imports this namespace; no type of it is used by the add-in.
namespace DevExpress.Garsator.ThemeDesigner.ExternalServices {
}
