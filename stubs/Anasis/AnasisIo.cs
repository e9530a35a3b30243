// Stand-in for the ANASIS analysis engine: AnasisIo holds the input files (FIR0, FIR1, FIR2, FIR4) that the caller
// fills, the result file (RES) that the analysis steps write, and the working storage (FiW) the steps share.
using System.Collections.Generic;
using ANASIS.AnasisIO.RECS;
using ANASIS.Mtx;

namespace ANASIS.AnasisIO
{
    public class AnasisIo
    {
        public DEF_FIR0 Fir0 = new DEF_FIR0();
        public DEF_FIR1 Fir1 = new DEF_FIR1();
        public DEF_FIR2 Fir2 = new DEF_FIR2();
        public DEF_FIR4 Fir4 = new DEF_FIR4();
        public DEF_RES Res = new DEF_RES();

        internal AnasisWork FiW;

        /// <summary>
        /// Empties the input files and the working storage; all: the results too
        /// </summary>
        public void Clear(bool all)
        {
            Finilize_FIR();
            FiW = null;
            if (all) Res = new DEF_RES();
        }

        /// <summary>
        /// Releases the input files (they stay as empty records)
        /// </summary>
        public void Finilize_FIR()
        {
            Fir0 = new DEF_FIR0();
            Fir1 = new DEF_FIR1();
            Fir2 = new DEF_FIR2();
            Fir4 = new DEF_FIR4();
        }

        /// <summary>
        /// Allocates the 1-based records of the input files
        /// </summary>
        public void Initialize_FIR(int NUMB, int NUMS, int NUMSR, int NUML, int NUMN, int nLoads)
        {
            int i;

            Fir0.IADBE = Arrays.Array1D<int>(NUMB, true);
            Fir0.IADS = Arrays.Array1D<int>(System.Math.Max(NUMS, NUMN), true);   //any node may be a support
            Fir1.REC = Arrays.Array1D<DEF_IR1_REC>(NUMN, true);
            Fir2.REC = Arrays.Array1D<DEF_IR2_REC>(NUMB, true);

            Fir4.RECNUML = Arrays.Array1D<DEF_IR4_RECNUML>(NUML, true);
            for (i = 1; i <= NUML; i++)
                Fir4.RECNUML[i] = new DEF_IR4_RECNUML();

            Fir4.RECSNC = Arrays.Array1D<DEF_IR4_RECSNC>(nLoads, true);
            for (i = 1; i <= nLoads; i++)
                Fir4.RECSNC[i] = new DEF_IR4_RECSNC();
        }

        /// <summary>
        /// Prepares an empty working storage for the analysis steps
        /// </summary>
        public void InitFiW()
        {
            FiW = new AnasisWork();
        }
    }

    /// <summary>
    /// Working storage of the analysis steps. Node records, bars and load cases are 1-based; the global
    /// displacements of node record i are 2*i-1 (Ux) and 2*i (Uy).
    /// </summary>
    internal class AnasisWork
    {
        public int NNOD, NBAR, NLC, NEQ, NSUP;
        public Dictionary<int, int> NODR = new Dictionary<int, int>();  //node number -> node record
        public int[] NODN;          //node record -> node number
        public int[] IEQ;           //global displacement -> equation, 0 when it is not free
        public int[] ISUP;          //[1..NSUP] node records of the supports, in node order
        public int[] BNS, BNE;      //bar -> start and end node records
        public double[] BLEN, BCOS, BSIN, BEA;
        public double[,] SK;        //global stiffness of all displacements
        public double[][] FLC, ULC; //[load case] nodal loads and displacements
    }
}
