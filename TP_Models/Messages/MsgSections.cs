/*
 * Plain data messages about section families, manual section changes and material chart drawing.
 * Each class only stores the values its constructor receives. Two of them nest others:
 * SectionChangeSetMsg carries a SectionChangeRequestMsg together with a SectionFamily, and
 * DrawSectionMaterialChartMsg pairs a Section with a DrawMaterialChartMsg. Lists and objects
 * passed in are stored by reference, so later changes to them by the sender can be seen by the
 * receiver.
 */
using System.Collections.Generic;
using TP_Models.Sections;

namespace TP_Models.Messages
{
    /// <summary>
    /// Eleman tipi için kesit ailesi malzemesini bildirir
    /// </summary>
    public class FamilySectionMaterialMsg
    {
        /// <summary>
        /// MemberType here is a plain int, unlike DLoad's Chord, which uses the MemberType enum.
        /// </summary>
        public int MemberType { get; set; }
        public SectionFamily FamilyData { get; set; }
        public FamilySectionMaterialMsg(int memberType, SectionFamily familyData)
        {
            MemberType = memberType;
            FamilyData = familyData;
        }
    }

    /// <summary>
    /// Tüm eleman kesitlerinin güncellendiğini bildirir
    /// </summary>
    public class FamilySectionsUpdateMsg
    {
        /// <summary>
        /// One family for each of the upper, lower and bracing groups, all delivered in a single
        /// message.
        /// </summary>
        public SectionFamily Upper { get; set; }
        public SectionFamily Lower { get; set; }
        public SectionFamily Bracing { get; set; }

        public FamilySectionsUpdateMsg(SectionFamily upper, SectionFamily lower, SectionFamily bracing)
        {
            this.Upper = upper;
            this.Lower = lower;
            this.Bracing = bracing;
        }
    }

    /// <summary>
    /// Eleman kesitinin elle değiştirldiğini belirtir
    /// </summary>
    public class SectionChangeRequestMsg
    {
        /// <summary>
        /// The ids of the beams whose section should change. The list is kept by reference, not
        /// copied.
        /// </summary>
        public List<int> Beams { get; set; }
        public int SectionId { get; set; }
        public SectionChangeRequestMsg(List<int> beams,int sectionId)
        {
            this.Beams = beams;
            this.SectionId = sectionId;
        }
    }

    /// <summary>
    /// Eleman kesitinin elle değiştirldiğini belirtir
    /// </summary>
    public class SectionChangeSetMsg
    {
        /// <summary>
        /// Keeps the whole original request, so the beam list and section id travel unchanged
        /// alongside the family.
        /// </summary>
        public SectionChangeRequestMsg Request { get; set; }

        public SectionFamily Family { get; set; }

        public SectionChangeSetMsg(SectionChangeRequestMsg req, SectionFamily family)
        {
            Family = family;
            Request = req;
        }
    }

    /// <summary>
    /// Eleman kesitinin değiştiğini bildirir
    /// </summary>
    public class SectionChangedMsg
    {
        /// <summary>
        /// Yeni Kesit Id'si
        /// </summary>
        public int SectionId { get; set; }

        /// <summary>
        /// Kesit değiştirilen elemanlar
        /// </summary>
        public List<int> Beams { get; set; }

        public bool AllMemberTypeBeams { get; set; }

        public bool AllSectionTypeBeams { get; set; }

        /// <summary>
        /// SectionChanged has no constructor parameter, so it stays false unless it is set after
        /// construction.
        /// </summary>
        public bool SectionChanged { get; set; }

        /// <summary>
        /// Callers that pass only the id and the list get both scope flags as false.
        /// </summary>
        public SectionChangedMsg(int sectionId, List<int> beams, bool allMemberType = false, bool allSectionType = false)
        {
            SectionId = sectionId;
            Beams = beams;
            AllMemberTypeBeams = allMemberType;
            AllSectionTypeBeams = allSectionType;
        }
    }

    /// <summary>
    /// Sections' Material Chart Plot
    /// </summary>
    public class DrawMaterialChartMsg
    {
        public int iStandard { get; set; }

        public string Grade { get; set; }

        public string Curve { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// All four values are set by position, so the grade, curve and label strings must be
        /// passed in that order.
        /// </summary>
        public DrawMaterialChartMsg( int istandard,string grade,string curve,string label)
        {
            this.iStandard= istandard;
            this.Grade = grade;
            this.Curve = curve;
            this.Label = label;
        }
    }
    
    /// <summary>
    /// Eleman kesitinin malzeme grafiğinin çizilmesini ister
    /// </summary>
    public class DrawSectionMaterialChartMsg
    {
        /// <summary>
        /// Kesit
        /// </summary>
        public Section Section { get; set; }

        /// <summary>
        /// Chart data reused from a DrawMaterialChartMsg instead of repeating its four fields here.
        /// </summary>
        public DrawMaterialChartMsg MatData { get; set; }

        public DrawSectionMaterialChartMsg(Section section, DrawMaterialChartMsg matData)
        {
            Section = section;
            MatData = matData;
        }
    }
}
