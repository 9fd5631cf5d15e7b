namespace DevExpress.Garsator.Dialogs.Controls {
    public delegate void BreadCrumbBreadCrumbsChangedEventHandler(object sender, BreadCrumbBreadCrumbsChangedEventArgs e);
    public delegate void BreadCrumbCurrentItemChangedEventHandler(object sender, BreadCrumbCurrentItemChangedEventArgs e);
    public delegate void BreadCrumbNodeCollapsedEventHandler(object sender, BreadCrumbNodeCollapsedEventArgs e);
    public delegate void BreadCrumbNodeExpandedEventHandler(object sender, BreadCrumbNodeExpandedEventArgs e);
    public delegate void BreadCrumbPathBoxSourceItemChangedEventHandler(object sender, BreadCrumbPathBoxSourceItemChangedEventArgs args);
    public delegate void BreadCrumbWrongPathEventHandler(object sender, BreadCrumbWrongPathEventArgs e);
    /// <summary>
    /// Whether the box shows clickable crumbs or an editable path text.
    /// </summary>
    public enum BreadCrumbsBoxState {
        Crumbs,
        Path
    }
}
