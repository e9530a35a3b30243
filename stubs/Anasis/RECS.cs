// Stand-in for the ANASIS analysis engine: the records of its input files (FIR0 control data, FIR1 nodes, FIR2 bars,
// FIR4 nodal loads) and of its result file (RES), as AnasisExport writes them and TrussSolver/CombinationsManager
// read them. Units are the caller's (kN, m); node displacements are written in mm. Every array is 1-based: entry 0
// is not used.
using ANASIS.Mtx;

namespace ANASIS.AnasisIO.RECS
{
    #region FIR0 - control data

    public class DEF_FIR0
    {
        public int IPLAN;   //2: plane structure
        public int NUMN;    //number of nodes
        public int NUMB;    //number of bars
        public int NUML;    //number of load cases
        public int NUMLB;
        public int IFLD;
        public int NUMS;    //number of supports
        public int NUMSR;
        public int MDBN;
        public int NUMBE;   //number of bars with efforts
        public int MAXDIM;
        public int MDLN;
        public int[] IADBE; //[1..NUMB] bar numbers
        public int[] IADS;  //[1..] support node numbers
    }

    #endregion

    #region FIR1 - nodes

    public class DEF_FIR1
    {
        public DEF_IR1_REC[] REC;   //[1..NUMN]
    }

    public class DEF_IR1_REC
    {
        public string INOD;         //"N" + node number
        public double X, Y, Z;
        public double TH1, TH2, TH3;
        public int[] NDDL = Arrays.Array1D<int>(6, true);   //Ux,Uy,Uz,Rx,Ry,Rz: -1 not active, 0 free, 1 fixed
    }

    #endregion

    #region FIR2 - bars

    public class DEF_FIR2
    {
        public DEF_IR2_REC[] REC;   //[1..NUMB]
    }

    public class DEF_IR2_REC
    {
        public string IBAR, ISTART, IEND;
        public int INTS, INTE;              //start and end node numbers
        public double XS, YS, ZS, XE, YE, ZE;
        public double E, G, DENS, BETA;
        public double SX, SY, SZ;           //SX: axial area
        public double XI, YI, ZI;
        public int INFL, M;
    }

    #endregion

    #region FIR4 - nodal loads

    public class DEF_FIR4
    {
        public DEF_IR4_REC1 REC1 = new DEF_IR4_REC1();
        public DEF_IR4_RECNUML[] RECNUML;   //[1..NUML]
        public DEF_IR4_RECSNC[] RECSNC;     //[1..] loads grouped by load case, in case order
    }

    public class DEF_IR4_REC1
    {
        public int NUML;
    }

    public class DEF_IR4_RECNUML
    {
        public int LC;  //load case
        public int NC;  //number of its loads in RECSNC
    }

    public class DEF_IR4_RECSNC
    {
        public int IND;                                     //node number
        public double[] F = Arrays.Array1D<double>(6, true); //Fx,Fy,Fz,Mx,My,Mz global
    }

    #endregion

    #region RES - results

    public class DEF_RES
    {
        public DEF_RES_REC1 REC1 = new DEF_RES_REC1();
        public DEF_RES_BLOCK[] RECNUML;     //[1..NUML] one block per load case
    }

    public class DEF_RES_REC1
    {
        public int NUML, NCOMB, NENV;
        public int NUMSP;   //0: reactions of all supports
    }

    public class DEF_RES_BLOCK
    {
        public DEF_RES_RECNUMN[] RECNUMN;   //[node number]
        public DEF_RES_RECNUMBE[] RECNUMBE; //[bar number]
        public DEF_RES_RECNUMSP[] RECNUMSP; //[1..] supports in node order
    }

    public class DEF_RES_RECNUMN
    {
        public string INOD;
        public double[] V = Arrays.Array1D<double>(6, true);        //Ux,Uy,Uz (mm),Rx,Ry,Rz
    }

    public class DEF_RES_RECNUMBE
    {
        public int JBR;
        public double[] EFFORE = Arrays.Array1D<double>(12, true);  //[1..6] start, [7..12] end; [1] > 0: compression
    }

    public class DEF_RES_RECNUMSP
    {
        public string INOD;
        public double[] REAC = Arrays.Array1D<double>(6, true);     //Rx,Ry,Rz,Mx,My,Mz on the structure
    }

    #endregion
}
