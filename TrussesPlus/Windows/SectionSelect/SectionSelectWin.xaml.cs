/*
 * Window for the section picker. On the first DrawSectionMaterialChartMsg it activates and scrolls
 * to the grid row of the view model's selected section. Grid selection changes are pushed back to
 * the view model. The window closes when a SectionChangedMsg is sent, and closing drops both
 * messenger registrations and closes the chart control.
 */
using GalaSoft.MvvmLight.Messaging;
using TP_Models.Messages;
using TP_Models.Sections;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.SectionSelect
{
    public partial class SectionSelectWin : Window
    {
        #region Construction

        public SectionSelectWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());

            InitializeComponent();

            // Messenger Registrations
            Messenger.Default.Register<SectionChangedMsg>(this, Complete);
            Messenger.Default.Register<DrawSectionMaterialChartMsg>(this, SelectionChanged);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Set after the first chart message, so the grid follows the view model only once; after
        /// that, selection comes from the grid.
        /// </summary>
        private bool init;
        private void SelectionChanged(DrawSectionMaterialChartMsg obj)
        {
            if (init) return;

            Section sect = (DataContext as SectionSelectViewModel).SelectedSection;
            foreach (Record r in theDataGrid.Records)
            {
                // Rows are matched to the selected section by Id, not by reference.
                if (r.IsDataRecord &&
                    ((Section)((r as DataRecord).DataItem)).Id == sect.Id)
                {
                    theDataGrid.ActiveRecord = r;
                    theDataGrid.ActiveRecord.IsSelected = true;
                    theDataGrid.BringRecordIntoView(r);
                }
            }
            init = true;
        }

        /// <summary>
        /// Unregistering here covers every way of closing: OK through Complete, and Cancel.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Messenger.Default.Unregister<SectionChangedMsg>(this, Complete);
            Messenger.Default.Unregister<DrawSectionMaterialChartMsg>(this, SelectionChanged);

            steelChartControl.Close();
        }

        private void Complete(SectionChangedMsg obj)
        {
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void theDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            foreach (Record r in theDataGrid.SelectedItems.Records)
            {
                // Only top-level data records count. If several are selected, the last one in
                // SelectedItems becomes the view model's selection.
                if (r.IsDataRecord && r.ParentRecord == null)
                {
                    Section sect = (Section)(r as DataRecord).DataItem;
                    (DataContext as SectionSelectViewModel).SelectedSection = sect;
                }
            }
        }

        #endregion
    }
}
