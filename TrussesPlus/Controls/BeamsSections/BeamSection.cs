/*
 * Holds one row of a beams-sections table: a pair of node ids, the beam ids grouped under them, a
 * type and a section (each as an id plus display text), and a validity flag. The constructor fills
 * placeholders so that an unset row shows dashes.
 */
using System;
using System.Collections.Generic;

using TP_Models;
using TP_Models.Structural;
using TrussesPlus.ViewModel;

namespace TrussesPlus.Controls.BeamsSections
{
    public class BeamSection : ModelBase
    {
        public int StartNodeId { get; set; }
        public int EndNodeId { get; set; }
        public List<int> Beams { get; set; }
        public string Name
        {
            // This is computed on every read and has no setter, so it always follows the node ids;
            // a new row reads "-1 - -1" until both ids are set.
            get { return string.Format("{0} - {1}", StartNodeId, EndNodeId); }
        }
        public int Type { get; set; }
        public string TypeName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public bool Valid { get; set; }

        public BeamSection()
        {
            StartNodeId = -1;
            EndNodeId = -1;
            Beams = new List<int>();
            Type = 0;
            TypeName = "-";
            SectionId = -1;
            SectionName = "-";
            Valid = true;
        }
    }
}
