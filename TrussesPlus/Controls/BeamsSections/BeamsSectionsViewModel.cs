/*
 * Builds the rows of a truss beam-section table from the model's nodes and beams, and passes
 * section-change requests back out through the MVVM Light messenger. SetNodes must run before
 * SetBeamsSections, because the chord grouping looks nodes up by id and SetBeamsSections returns
 * early while no nodes are set. Rows are rebuilt in a fixed order: lower chords, then upper
 * chords, then bracings.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MathLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static TP_Common.Enums.AppTypes;
using TP_Models;
using TP_Models.Messages;
using TP_Models.Structural;
using TP_Services.UI;
using TrussesPlus.ViewModel;

namespace TrussesPlus.Controls.BeamsSections
{
    public class BeamsSectionsViewModel : TrussesPlus.ViewModel.ViewModelBase
    {
        #region members

        List<Node> m_Nodes;
        #endregion members

        #region properties

        public BeamSection SelectedBeam { get; set; }
        public ObservableCollection<BeamSection> StructuralBeams { get; private set; }

        public string BeamsLbl => _resSvc.GetUIString("Beams");
        public string TypeLbl => _resSvc.GetUIString("Type");
        public string SectionLbl => _resSvc.GetUIString("Section");
        
        public RelayCommand<BeamSection> CmdChangeSections { get; private set; }
        #endregion properties

        #region constructors

        public BeamsSectionsViewModel(IWindowService winSvc, IResourcesService resSvc) : base(winSvc, resSvc)
        {
            StructuralBeams = new ObservableCollection<BeamSection>();

            SelectedBeam = null;

            CmdChangeSections = new RelayCommand<BeamSection>(ChangeSection);
        }
        #endregion constructors

        #region methods

        /// <summary>
        /// Bracings get one row per beam. Chord beams are merged into one row per run between
        /// lateral nodes. Example: with nodes 1 and 3 lateral, beams 1→2 and 2→3 give one row 1→3
        /// holding both beam ids and the second beam's section. Chord beams after the last closed
        /// run get no row. An exception returns false, and rows already added stay in the
        /// collection.
        /// </summary>
        private bool GetSectionsOfType(MemberType memType, List<Beam> beams)
        {
            try
            {
                List<Beam> SortedBeams = beams.Where(i => i.Type == memType).ToList();

                if (memType == MemberType.BRACING)
                {
                    foreach (var beam in SortedBeams)
                    {
                        AddBeamSection(beam.Start, beam.End, beam.Type, beam.Section != null ? beam.Section.Id : -1, beam.Section != null ? beam.Section.Name : "-", beam.Section != null && beam.Section.Valid);

                        // AddBeamSection has just appended a row, so this index always points at
                        // that new row.
                        StructuralBeams[StructuralBeams.Count > 0 ? StructuralBeams.Count - 1 : 0].Beams.Add( beam.Id);
                    }

                    return true;
                }

                var nStart = -1;
                var nEnd = -1;
                
                var idxs = new List<int>();

                foreach (var beam in SortedBeams)
                {
                    // Beam ids keep piling up in idxs until a lateral start and a lateral end have
                    // both been seen. A later lateral start overwrites an earlier one.
                    if (GetNode(beam.Start).IsLateral) nStart = beam.Start;

                    if (GetNode(beam.End).IsLateral) nEnd = beam.End;

                    idxs.Add(beam.Id);

                    if (nStart > -1 && nEnd > -1)
                    {
                        AddBeamSection(nStart, nEnd, beam.Type, beam.Section != null ? beam.Section.Id : -1, beam.Section != null ? beam.Section.Name : "-", beam.Section != null && beam.Section.Valid);

                        nStart = -1;
                        nEnd = -1;

                        // Copying the list lets the row keep its own ids while idxs is reset for
                        // the next run.
                        StructuralBeams[StructuralBeams.Count > 0 ? StructuralBeams.Count - 1 : 0].Beams = new List<int>(idxs);

                        idxs= new List<int>();
                    }

                }

                return true;
            }
            catch { return false; }
        }

        private void AddBeamSection(int startNodeId, int endNodeId, MemberType type, int sectionId, string SectionName, bool valid)
        {
            StructuralBeams.Add(new BeamSection()
            {
                Id = StructuralBeams.Count,
                StartNodeId = startNodeId,
                EndNodeId = endNodeId,
                Type = (int)type,
                TypeName = _resSvc.GetUIString(type == MemberType.LOWER_CHORD ? "LowerChordMin" : type == MemberType.UPPER_CHORD ? "UpperChordMin" : "BracingsMin"),
                SectionId = sectionId,
                SectionName =  SectionName,
                Valid = valid
            });
        }

        private Node GetNode(int NodeId) => m_Nodes.FirstOrDefault(i => i.Id == NodeId);

        public void SetNodes(List<Node> nodes) => m_Nodes = nodes;

        public void SetBeamsSections(List<Beam> beams)
        {
            if (m_Nodes == null || m_Nodes.Count == 0) return;

            // The collection is replaced rather than cleared, so the explicit property-change
            // notification below is what makes bindings pick up the new rows.
            StructuralBeams = new ObservableCollection<BeamSection>();

            GetSectionsOfType(MemberType.LOWER_CHORD, beams);

            GetSectionsOfType(MemberType.UPPER_CHORD, beams);

            GetSectionsOfType(MemberType.BRACING, beams);

            RaisePropertyChanged(() => StructuralBeams);
        }
        #endregion methods

        /// <summary>
        /// Sends every beam id grouped under the row together with its current section id.
        /// </summary>
        public void ChangeSection(BeamSection obj) => Messenger.Default.Send(new SectionChangeRequestMsg(obj.Beams, obj.SectionId));
    }
}
