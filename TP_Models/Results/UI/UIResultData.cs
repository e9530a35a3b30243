/*
 * Flat row types for result lists and tables. One is a list entry with id, name and type. The
 * other is a base row with id, loading case and a failed flag, which each result kind extends with
 * its own columns. Several rows keep a value next to an _Orig counterpart. The types carry no
 * logic and no serialization.
 */
using System;
using System.Collections.Generic;

namespace TP_Models.Results.UI
{
    public class UIResultListItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Type { get; set; }
    }

    public class UIResultDataItem
    {
        public int Id { get; set; }

        public string LoadingCase { get; set; }

        public bool Failed { get; set; }
    }

    public class UIDeflectionResItem : UIResultDataItem
    {
        public int Node { get; set; }

        public double DX_Orig { get; set; }
        public double DX { get; set; }

        public double W_Orig { get; set; }
        public double W { get; set; }
    }

    public class UIReactionResItem : UIResultDataItem
    {
        public int Node { get; set; }

        public double R { get; set; }

        public double R_Orig { get; set; }

    }

    public class UIAxialResItem : UIResultDataItem
    {
        public int BeamId { get; set; }

        public string Beam { get; set; }

        public double N_Orig { get; set; }
        public double N { get; set; }
    }

    public class UISLSResItem : UIResultDataItem
    {
        public double W { get; set; }
        public double W_Orig { get; set; }

        public string WLN1 { get; set; }

        public double W3 { get; set; }
        public double W3_Orig { get; set; }

        public string W3LN2 { get; set; }
    }

    public class UIULSResItem : UIResultDataItem
    {
        public int PhMemberId { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until it is assigned.
        /// </summary>
        public List<int> Beams { get; set; }

        public string PhMember { get; set; }

        public string Section { get; set; }

        public double MaxValue { get; set; }


        /// <summary>
        /// Class and MemberCheck are nullable so a row can leave them empty. ClassName and
        /// MemberCheckValue carry text alongside them.
        /// </summary>
        public int? Class { get; set; }

        public string ClassName { get; set; }

        public double SectionCheck { get; set; }

        public double? MemberCheck { get; set; }

        public string MemberCheckValue { get; set; }

    }
}
