/*
 * Runs the member design stages for a structure in a fixed order. The stages are section
 * classification, creation of physical members from beams and nodes, buckling length generation,
 * and the buckling check under the load combinations. Each stage must succeed before the next
 * starts, and the physical members are built from the classification object. ExecutionStep records
 * the stage reached, so after Run returns false it names the stage that failed or threw.
 */
using System.Collections.Generic;
using Solver.Shared;
using TP_Models.Loads;
using TP_Models.Results.PhysicalMembers;
using TP_Models.Results.Sections;
using TP_Models.Structural;
using TP_Services.Sections;

namespace Solver.MemberDesign
{
    class MemberDesignFacade
    {
        private SafetyFactorsLocator m_FactorLocator;
        private ISectionsService m_secSvc;
        /// <summary>
        /// Set when either the classification or the buckling stage reports RatioG1, and reset at
        /// the start of each Run.
        /// </summary>
        public bool RatioG1 { get; private set; } = false;
        public Step ExecutionStep { get; private set; }
        public List<SectionResult> SectionResults { get; private set; }
        public List<PhMember> PhMembers { get; private set; }

        public enum Step
        {
            SECTION_CLASSIFCATION,
            PH_MEMBERS_DEFINITION,
            BUCKLING_LEN_GENERATION,
            BUCKLING_LEN_CHECK,
            COMPLETE,
        }

        public MemberDesignFacade(ISectionsService _secSvc, SafetyFactorsLocator locator)
        {
            m_FactorLocator = locator;
            m_secSvc = _secSvc;
        }

        public bool Run(Structure model, List<Combination> Combinations)
        {
            // Results are cleared first, so a failed run leaves empty lists or only the
            // classification results, never data from an earlier run.
            SectionResults = new List<SectionResult>();
            PhMembers = new List<PhMember>();
            RatioG1 = false;
            try
            {
                #region section classification
                ExecutionStep = Step.SECTION_CLASSIFCATION;
                var classf = new SectionClassification(m_secSvc, m_FactorLocator);
                if (!classf.RunClassification(model, Combinations)) return false;
                SectionResults = new List<SectionResult>(classf.SectionResults);
                RatioG1 = classf.RatioG1;
                #endregion
                #region physical members creation
                ExecutionStep = Step.PH_MEMBERS_DEFINITION;
                var phMembers = new PhysicalMembers(m_secSvc, m_FactorLocator, classf);
                if (!phMembers.CreatePhMembers(model.Beams, model.Nodes)) return false;
                #endregion
                #region buckling calculation
                ExecutionStep = Step.BUCKLING_LEN_GENERATION;
                if (!phMembers.GenerateBucklingLen(model.Beams, model.Nodes, model.RestrainMidspan)) return false;
                ExecutionStep = Step.BUCKLING_LEN_CHECK;
                if (!phMembers.PhMembersBucklings(model, Combinations)) return false;
                // The list itself is copied, but its PhMember items are the same objects held by
                // phMembers.
                PhMembers = new List<PhMember>(phMembers.PhMembers);
                RatioG1 = RatioG1 || phMembers.RatioG1;
                #endregion

                ExecutionStep = Step.COMPLETE;
                return true;
            }
            catch { return false; }
        }
    }
}
