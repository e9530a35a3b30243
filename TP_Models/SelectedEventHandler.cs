namespace TP_Models
{
    /// <summary>
    /// Kesit onay işareti için event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="selected"></param>
    public delegate void SelectedEventHandler(object sender, bool selected);
}
