/*
 * Gathers the whole outcome of a solve: an error code, a flag, geometric compatibility, analysis
 * records, load combinations, member checks, section checks and beam sections. Serialization uses
 * the key "SolveResultsVersion" at "2.0". Nested objects and lists are written whole with AddValue
 * and read back with GetValue casts. Unlike the section result types, an older stored version does
 * not leave the instance quietly at defaults; it marks it with SolverError.RESULTS_VERSION.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;

using TP_Common.Enums;

namespace TP_Models.Results
{
    [Serializable()]
    public class SolveResults : ISerializable
    {
        /// <summary>
        /// Default = 0;
        /// </summary>
        public AppTypes.SolverError ErrorCode { get; set; }

        public bool RatioG1 { get; set; }

        public Sections.SectionCompatibility GeometryRes { get; set; }

        public Anasis.Res_Rec1 REC1 { get; set; }

        public List<Anasis.Res_Block> RECNUML { get; set; }

        public List<Loads.Combination> Combinations { get; set; }

        public List<PhysicalMembers.PhMember> MemberChecks { get; set; }

        public List<Sections.SectionResult> SectionChecks { get; set; }

        public List<Sections.BeamSection> BeamSections { get; set; }

        private string m_Version = "2.0";

        /// <summary>
        /// The constructor starts from NO_ERROR with empty nested objects and lists, so a solver
        /// can fill them without null checks.
        /// </summary>
        public SolveResults()
        {
            this.ErrorCode = AppTypes.SolverError.NO_ERROR;
            this.RatioG1 = false;
            this.GeometryRes = new Sections.SectionCompatibility();
            this.REC1 = new Anasis.Res_Rec1();
            this.RECNUML = new List<Anasis.Res_Block>();
            this.Combinations = new List<Loads.Combination>();
            this.MemberChecks = new List<PhysicalMembers.PhMember>();
            this.SectionChecks = new List<Sections.SectionResult>();

            this.BeamSections = new List<TP_Models.Results.Sections.BeamSection>();
        }

        #region Serialization
        protected SolveResults(SerializationInfo info, StreamingContext context)
        {
            string strFileVersion = info.GetString("SolveResultsVersion");

            // A stored "2.1" sorts after "2.0" and throws. "2.0" reads everything. "1.0" sorts
            // lower, so only ErrorCode is set below, and every other property stays null or false
            // because the parameterless constructor is not run here.
            if (String.Compare(strFileVersion, m_Version) > 0)
            {
                throw new CustomExceptions.FileVersionException("Invalid file version!");
            }
            else if (String.Compare(strFileVersion, m_Version) >= 0)
            {
                // ErrorCode is stored as the enum value itself, so reading it back needs the enum
                // type in GetValue plus a cast.
                this.ErrorCode = (AppTypes.SolverError)info.GetValue("ErrorCode", typeof(AppTypes.SolverError));
                this.RatioG1 = info.GetBoolean("RatioG1");

                this.GeometryRes = (Sections.SectionCompatibility)info.GetValue("GeometryRes", typeof(Sections.SectionCompatibility));
                this.REC1 = (Anasis.Res_Rec1)info.GetValue("REC1", typeof(Anasis.Res_Rec1));
                this.RECNUML = (List<Anasis.Res_Block>)info.GetValue("RECNUML", typeof(List<Anasis.Res_Block>));
                this.Combinations = (List<Loads.Combination>)info.GetValue("Combinations", typeof(List<Loads.Combination>));
                this.MemberChecks = (List<PhysicalMembers.PhMember>)info.GetValue("MemberChecks", typeof(List<PhysicalMembers.PhMember>));
                this.SectionChecks = (List<TP_Models.Results.Sections.SectionResult>)info.GetValue("SectionChecks", typeof(List<TP_Models.Results.Sections.SectionResult>));
            }
            else
            {
                // Callers can test ErrorCode for RESULTS_VERSION to detect an older layout. In
                // that case the collections and nested objects are null.
                this.ErrorCode = AppTypes.SolverError.RESULTS_VERSION;
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SolveResultsVersion", this.m_Version);

            info.AddValue("ErrorCode", this.ErrorCode);
            info.AddValue("RatioG1", this.RatioG1);

            info.AddValue("GeometryRes", this.GeometryRes);
            info.AddValue("REC1", this.REC1);
            info.AddValue("RECNUML", this.RECNUML);
            info.AddValue("Combinations", this.Combinations);
            info.AddValue("MemberChecks", this.MemberChecks);
            info.AddValue("SectionChecks", this.SectionChecks);
        }
        #endregion
    }
}
