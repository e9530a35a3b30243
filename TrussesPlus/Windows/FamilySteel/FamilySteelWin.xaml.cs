/*
 * Backs the material selection window. It closes when the view model reports completion and keeps
 * the grid in step with the view model's selected material. It also opens a mail client for the
 * address shown on a button. The messenger registrations made in the constructor are removed when
 * the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using TP_Models;
using TP_Models.Sections;
using TP_Models.Messages;
using GalaSoft.MvvmLight.Messaging;
using TrussesPlus.UIServices;

namespace TrussesPlus.Windows.FamilySteel
{
    /// <summary>
    /// Interaction logic for FamilySteelwin.xaml
    /// </summary>
    public partial class FamilySteelWin : Window
    {
        bool init = false;
        #region Constructor
        public FamilySteelWin()
        {
            Resources.MergedDictionaries.Add(UIResourcer.GetUILanguageDictionary());
            InitializeComponent();
            Messenger.Default.Register<FamilySectionChangedMsg>(this, Complete);
            Messenger.Default.Register<DrawMaterialChartMsg>(this, SelectionChanged);
        }
        #endregion

        #region Private functions

        private void SelectionChanged(DrawMaterialChartMsg obj)
        {
            // Only the first chart message syncs the grid to the preselected material. Later
            // selections come from the grid itself, so this runs once.
            if (init) { return; }

            Material temp = (DataContext as FamilySteelViewModel).SelectedMaterial;
            foreach (Record rec in theDataGrid.Records)
            {
                if (rec.IsDataRecord)
                {
                    Material dr = (Material)(rec as DataRecord).DataItem;
                    // Records that match the standard and name become active and selected; with
                    // several matches, the last one stays active.
                    if (dr.iStandard == temp.iStandard
                        && dr.Name.Equals(temp.Name))
                    {
                        theDataGrid.ActiveRecord = rec;
                        theDataGrid.ActiveRecord.IsSelected = true;
                        theDataGrid.BringRecordIntoView(rec);
                    }
                }
            }
            init = true;
        }

        /// <summary>
        /// Both a changed family and a null one close the window.
        /// </summary>
        private void Complete(FamilySectionChangedMsg obj)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unregistering keeps the messenger from calling into this window after it closes.
            Messenger.Default.Unregister<FamilySectionChangedMsg>(this, Complete);
            Messenger.Default.Unregister<DrawMaterialChartMsg>(this, SelectionChanged);
            steelChartControl.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void XamDataGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // With several selected records, the last top-level one becomes the view model's
            // selection.
            foreach (Record rec in theDataGrid.SelectedItems.Records)
            {
                if (rec.IsDataRecord && rec.ParentRecord == null) //only first level of nested records
                {
                    Material dr = (Material)(rec as DataRecord).DataItem;
                    (DataContext as FamilySteelViewModel).SelectedMaterial = dr;
                }
            }
        }

        #endregion

        #region Private event handlers

        private void btnAmEmail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                object email = (e.Source as Button).Content;
                // The button's content is used as the address for a mailto link opened through the
                // shell; any failure is ignored.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(string.Format("mailto:{0}", email)) { UseShellExecute = true });
            }
            catch { }
        }


        #endregion
    }
}
