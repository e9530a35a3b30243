/*
 * Combines per-load-case analysis results into factored load combinations. Definitions are read
 * once from an XML file through CombinationsReader and cached, and their factor keys are turned
 * into numbers by the safety-factor locator. For each definition, CreateCombinations scales and
 * sums the G, Q, W and Sn result blocks into beam efforts, node displacements and support
 * reactions, and names each combination with ComposeCombName. Failures come back as a null result,
 * with the inherited Error property set when an exception was caught.
 */
using ANASIS.AnasisIO.RECS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TP_Common.Enums;
using static TP_Common.Enums.AppTypes;
using TP_Common.Tools;
using TP_Models.Loads;
using TP_Models.Results;
using TP_Models.Results.Combinations;
using TP_Models.Results.Sections;
using TP_Models.Structural;

namespace Solver.Combinations
{
    public class CombinationsManager : ErrorBase
    {
        /// <summary>
        /// Path of the XML definitions file; it is only read when ReadDefinitions finds no cached
        /// definitions.
        /// </summary>
        private string m_CombsFile;
        /// <summary>
        /// Cached definitions; once non-empty they are reused and never reloaded.
        /// </summary>
        private List<CombinationsReader.CombintionDefinition> m_Definitions;
        private Shared.SafetyFactorsLocator m_FactorLocator;

        public CombinationsManager(string CombsFile,Shared.SafetyFactorsLocator locator)
        {
            this.m_CombsFile = CombsFile;
            this.m_FactorLocator = locator;
        }

        /// <summary>
        /// Builds a formula text such as "1.35*G+1.5*Q". A factor of exactly 1 gives the bare
        /// letter, and a factor of 0 or less drops the term. Q, W and Sn are also dropped when
        /// their has-flag is false.
        /// </summary>
        private string ComposeCombName(string type, int count, double sfG, double sfQ, double sfW, double sfSn, bool hasQ, bool hasW, bool hasSn, bool onlyFacts)
        {
            StringBuilder sb = new StringBuilder();
            string part = string.Empty;
            int idx = 1;
            // idx is the length the builder must exceed before a "+" is written; with onlyFacts it
            // is 0, so a "+" only follows a term already added.
            if (!onlyFacts) { sb.Append(type + count.ToString() + ": "); } else { idx = 0; }

            part = sfG > 0 ? sfG == 1 ? "G" : sfG.ToString() + "*G" : "";
            if (part.Length > 0) { sb.Append(part); }
            part = sfQ > 0 & hasQ ? sfQ == 1 ? "Q" : sfQ.ToString() + "*Q" : "";
            if (part.Length > 0) { if (sb.Length > idx) { sb.Append("+"); } sb.Append(part); }
            part = sfW > 0 & hasW ? sfW == 1 ? "W" : sfW.ToString() + "*W" : "";
            if (part.Length > 0) { if (sb.Length > idx) { sb.Append("+"); } sb.Append(part); }
            part = sfSn > 0 & hasSn ? sfSn == 1 ? "Sn" : sfSn.ToString() + "*Sn" : "";
            if (part.Length > 0) { if (sb.Length > idx) { sb.Append("+"); } sb.Append(part); }
            return sb.ToString();
        }

        public bool ReadDefinitions()
        {
            // An empty cached list counts as no list and triggers another read.
            if (m_Definitions != null && m_Definitions.Count > 0) { return true; }

            this.m_Definitions = CombinationsReader.Read(this.m_CombsFile);
            // Returns false when the reader gives null (missing or unreadable file) or finds no
            // Combination elements.
            if (m_Definitions != null && m_Definitions.Count > 0) { return true; }
            return false;
        }

        /// <summary>
        /// anaRes is indexed by load case from 1: block 1 is G, 2 is Q, 3 is W and 4 is Sn. Each
        /// block keeps its position even when its has-flag is false. Returns one Combination per
        /// definition, or null when anaRes is null or empty or the definitions can't be read.
        /// </summary>
        public List<Combination> CreateCombinations(DEF_RES_BLOCK[] anaRes, bool hasQ, bool hasW, bool hasSn,
                                                    List<Beam> ModelBeams, List<Node> ModelNodes)
        {
            try
            {
                this.Error = string.Empty;
                List<Combination> combinations = new List<Combination>();

                double[] arrBeam, arrNode;
                Combination comb = null;
                string[] parts;
                int i,j=0,nCount=0; 
                int count = 1;
                if (anaRes == null || anaRes.Length == 0) { return null; }

                double sfG = 1, sfQ = 1, sfW = 1, sfSn = 1;
                
                if (!ReadDefinitions())
                { return null; }


                
                for (int r = 0; r < m_Definitions.Count; r++)
                {
                    comb = new Combination();
                    comb.Id = r;
                    comb.Type = m_Definitions[r].Type.ToLower();
                    comb.Flag = m_Definitions[r].Flag;

                    // G takes a single factor key, while Q, W and Sn each hold comma-separated
                    // keys whose factors are multiplied; for example, keys giving 1.5 and 0.7 make
                    // 1.05.
                    sfG = m_FactorLocator.Get(m_Definitions[r].G);
                    sfQ = sfW = sfSn = 1;
                    parts = m_Definitions[r].Q.Split(',');
                    for (i = 0; i < parts.Length; i++) { sfQ *= m_FactorLocator.Get(parts[i]); }
                    parts = m_Definitions[r].W.Split(',');
                    for (i = 0; i < parts.Length; i++) { sfW *= m_FactorLocator.Get(parts[i]); }
                    parts = m_Definitions[r].Sn.Split(',');
                    for (i = 0; i < parts.Length; i++) { sfSn *= m_FactorLocator.Get(parts[i]); }

                    // Rounds the products to two decimals through a format-and-parse round trip.
                    // For example, 1.5 × 0.7 computes as 1.0499999999999998 and is stored as 1.05
                    // in both the factors and the names. sfG is not rounded.
                    sfQ = double.Parse(sfQ.ToString("#.00"));
                    sfW = double.Parse(sfW.ToString("#.00"));
                    sfSn = double.Parse(sfSn.ToString("#.00"));

                    // Name uses the definition's type as read (upper-cased by the reader), while
                    // comb.Type is lower-cased for the SLS comparison below; FactorsName holds the
                    // formula alone.
                    comb.Name = ComposeCombName(m_Definitions[r].Type, comb.Flag, sfG, sfQ, sfW, sfSn, hasQ, hasW, hasSn, false);
                    comb.G = sfG;
                    comb.Q = sfQ;
                    comb.W = sfW;
                    comb.Sn = sfSn;
                    comb.FactorsName = ComposeCombName("", comb.Flag, sfG, sfQ, sfW, sfSn, hasQ, hasW, hasSn, true);
                    comb.IdName = m_Definitions[r].Type + comb.Flag.ToString();

                    // A beam is used only when the G block's record at index Id carries that same
                    // beam number, so records must sit at their beam id. Only effort components 1
                    // and 7 are combined.
                    for (i = 0; i < ModelBeams.Count; i++)
                    {
                        j = ModelBeams[i].Id;
                        if (anaRes[1].RECNUMBE[j].JBR == j)
                        {
                            arrBeam = ANASIS.Mtx.Arrays.Array1D<double>(12,true);
                            count = 1;
                            arrBeam[1] = sfG * anaRes[1].RECNUMBE[j].EFFORE[1];
                            arrBeam[7] = sfG * anaRes[1].RECNUMBE[j].EFFORE[7];
                            // count advances even when a load case is absent, which keeps Q, W and
                            // Sn on blocks 2, 3 and 4.
                            count++;
                            if (hasQ) { arrBeam[1] += sfQ * anaRes[count].RECNUMBE[j].EFFORE[1]; arrBeam[7] += sfQ * anaRes[count].RECNUMBE[j].EFFORE[7]; }
                            count++;
                            if (hasW) { arrBeam[1] += sfW * anaRes[count].RECNUMBE[j].EFFORE[1]; arrBeam[7] += sfW * anaRes[count].RECNUMBE[j].EFFORE[7]; }
                            count++;
                            if (hasSn) { arrBeam[1] += sfSn * anaRes[count].RECNUMBE[j].EFFORE[1]; arrBeam[7] += sfSn * anaRes[count].RECNUMBE[j].EFFORE[7]; }
                            comb.Efforts.Add(new Effort(j,arrBeam));
                        }
                    }

                    // nCount numbers supports from 1 in ModelNodes order, so the k-th support
                    // reads RECNUMSP[k] and result records must follow that order.
                    nCount = 0;
                    for (i = 0; i < ModelNodes.Count; i++)
                    {
                        j = ModelNodes[i].Id;

                        // Displacements are combined only for SLS combinations, and only for nodes
                        // whose G record at index Id is named "N" plus the id. Components 1 and 2
                        // of V are summed.
                        if (comb.Type.Equals(Defaults.ST_COMB_SLS))
                        {
                            arrNode = ANASIS.Mtx.Arrays.Array1D<double>(3,true);
                            if (anaRes[1].RECNUMN[j].INOD.Equals("N"+j.ToString()))
                            {
                                count = 1;
                                arrNode[1] = sfG * anaRes[1].RECNUMN[j].V[1];
                                arrNode[2] = sfG * anaRes[1].RECNUMN[j].V[2];

                                count++;
                                if (hasQ) { arrNode[1] += sfQ * anaRes[count].RECNUMN[j].V[1]; arrNode[2] += sfQ * anaRes[count].RECNUMN[j].V[2]; }
                                count++;
                                if (hasW) { arrNode[1] += sfW * anaRes[count].RECNUMN[j].V[1]; arrNode[2] += sfW * anaRes[count].RECNUMN[j].V[2]; }
                                count++;
                                if (hasSn) { arrNode[1] += sfSn * anaRes[count].RECNUMN[j].V[1]; arrNode[2] += sfSn * anaRes[count].RECNUMN[j].V[2]; }

                                comb.Disps.Add(new Displacement(j, arrNode));
                            }
                        }

                        // Reactions are built for every combination type, summing REAC components
                        // 1 and 2.
                        if (ModelNodes[i].IsSupport)
                        {
                            arrNode = ANASIS.Mtx.Arrays.Array1D<double>(3, true);

                            count = 1;
                            nCount++;
                            arrNode[1] = sfG * anaRes[1].RECNUMSP[nCount].REAC[1];
                            arrNode[2] = sfG * anaRes[1].RECNUMSP[nCount].REAC[2];

                            count++;
                            if (hasQ) { arrNode[1] += sfQ * anaRes[count].RECNUMSP[nCount].REAC[1]; arrNode[2] += sfQ * anaRes[count].RECNUMSP[nCount].REAC[2]; }
                            count++;
                            if (hasW) { arrNode[1] += sfW * anaRes[count].RECNUMSP[nCount].REAC[1]; arrNode[2] += sfW * anaRes[count].RECNUMSP[nCount].REAC[2]; }
                            count++;
                            if (hasSn) { arrNode[1] += sfSn * anaRes[count].RECNUMSP[nCount].REAC[1]; arrNode[2] += sfSn * anaRes[count].RECNUMSP[nCount].REAC[2]; }

                            comb.Reactions.Add(new Reaction(j,arrNode));
                        }

                    }
                    combinations.Add(comb);
                }
                
                return combinations;
            }
            catch (Exception ex)
            {
                // Any exception, such as an index beyond a result block, discards all combinations
                // built so far.
                this.Error = Errors.GetError(ex, false, false);
                return null;
            }
        }
    }
}
