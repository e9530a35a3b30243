// Stand-in for the ANASIS analysis engine: the analysis steps, run in this order over one AnasisIo. Together they
// solve the plane pin-jointed truss of FIR0/FIR1/FIR2 for every load case of FIR4 by the direct stiffness method
// (Ux, Uy per node; rotations and out-of-plane terms are not active) and write node displacements, bar end forces
// and support reactions to RES. The input is in kN and m; displacements are written in mm, the unit the callers
// read, forces in kN. A zero-length bar, a bar without axial stiffness, a load that is not a number and a
// mechanism (singular stiffness) throw.
using System;
using ANASIS.AnasisIO;
using ANASIS.AnasisIO.RECS;
using ANASIS.Mtx;

namespace ANASIS
{
    /// <summary>
    /// Dimensioning: numbers the nodes, their free displacements and the supports, and sizes the result file
    /// </summary>
    public class DIMSCS
    {
        private AnasisIo m_Io;

        public DIMSCS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;
            int i, d, lc, MaxNod = 0, MaxBar = 0;

            W.NNOD = m_Io.Fir0.NUMN;
            W.NBAR = m_Io.Fir0.NUMB;
            W.NLC = m_Io.Fir4.REC1.NUML;
            W.NODN = Arrays.Array1D<int>(W.NNOD, true);
            W.IEQ = Arrays.Array1D<int>(2 * W.NNOD, true);
            W.ISUP = Arrays.Array1D<int>(W.NNOD, true);

            for (i = 1; i <= W.NNOD; i++)
            {
                DEF_IR1_REC Nod = m_Io.Fir1.REC[i];
                bool IsSupport = false;

                W.NODN[i] = int.Parse(Nod.INOD.Substring(1));
                W.NODR.Add(W.NODN[i], i);
                MaxNod = Math.Max(MaxNod, W.NODN[i]);

                for (d = 1; d <= 2; d++)
                {
                    if (Nod.NDDL[d] == 0)
                        W.IEQ[2 * (i - 1) + d] = ++W.NEQ;
                    else if (Nod.NDDL[d] == 1)
                        IsSupport = true;
                }

                if (IsSupport) W.ISUP[++W.NSUP] = i;
            }

            for (i = 1; i <= W.NBAR; i++)
                MaxBar = Math.Max(MaxBar, m_Io.Fir0.IADBE[i]);

            m_Io.Res.RECNUML = Arrays.Array1D<DEF_RES_BLOCK>(W.NLC, true);
            for (lc = 1; lc <= W.NLC; lc++)
            {
                m_Io.Res.RECNUML[lc] = new DEF_RES_BLOCK
                {
                    RECNUMN = Arrays.Array1D<DEF_RES_RECNUMN>(MaxNod, true),
                    RECNUMBE = Arrays.Array1D<DEF_RES_RECNUMBE>(MaxBar, true),
                    RECNUMSP = Arrays.Array1D<DEF_RES_RECNUMSP>(W.NSUP, true)
                };
            }
        }
    }

    /// <summary>
    /// Local beam systems: length, direction cosines and axial stiffness of every bar
    /// </summary>
    public class LOCBCS
    {
        private AnasisIo m_Io;
        private double SMALL = 0.000001;

        public LOCBCS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;

            W.BNS = Arrays.Array1D<int>(W.NBAR, true);
            W.BNE = Arrays.Array1D<int>(W.NBAR, true);
            W.BLEN = Arrays.Array1D<double>(W.NBAR, true);
            W.BCOS = Arrays.Array1D<double>(W.NBAR, true);
            W.BSIN = Arrays.Array1D<double>(W.NBAR, true);
            W.BEA = Arrays.Array1D<double>(W.NBAR, true);

            for (int b = 1; b <= W.NBAR; b++)
            {
                DEF_IR2_REC Bar = m_Io.Fir2.REC[b];

                W.BNS[b] = W.NODR[Bar.INTS];
                W.BNE[b] = W.NODR[Bar.INTE];

                double DX = m_Io.Fir1.REC[W.BNE[b]].X - m_Io.Fir1.REC[W.BNS[b]].X;
                double DY = m_Io.Fir1.REC[W.BNE[b]].Y - m_Io.Fir1.REC[W.BNS[b]].Y;
                double L = Math.Sqrt(DX * DX + DY * DY);

                if (!(L > SMALL))
                    throw new InvalidOperationException("LOCBCS: bar " + Bar.IBAR + " has zero length");
                if (!(Bar.E * Bar.SX > 0))
                    throw new InvalidOperationException("LOCBCS: bar " + Bar.IBAR + " has no axial stiffness");

                W.BLEN[b] = L;
                W.BCOS[b] = DX / L;
                W.BSIN[b] = DY / L;
                W.BEA[b] = Bar.E * Bar.SX;
            }
        }
    }

    /// <summary>
    /// Assembly of the global stiffness matrix: EA/L * g*gt per bar, g = (-c, -s, c, s)
    /// </summary>
    public class ASSECS
    {
        private AnasisIo m_Io;

        public ASSECS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;
            int[] Dof = Arrays.Array1D<int>(4, true);
            double[] G = Arrays.Array1D<double>(4, true);

            W.SK = new double[2 * W.NNOD + 1, 2 * W.NNOD + 1];

            for (int b = 1; b <= W.NBAR; b++)
            {
                double K = W.BEA[b] / W.BLEN[b];

                Dof[1] = 2 * W.BNS[b] - 1;
                Dof[2] = 2 * W.BNS[b];
                Dof[3] = 2 * W.BNE[b] - 1;
                Dof[4] = 2 * W.BNE[b];
                G[1] = -W.BCOS[b];
                G[2] = -W.BSIN[b];
                G[3] = W.BCOS[b];
                G[4] = W.BSIN[b];

                for (int i = 1; i <= 4; i++)
                    for (int j = 1; j <= 4; j++)
                        W.SK[Dof[i], Dof[j]] += K * G[i] * G[j];
            }
        }
    }

    /// <summary>
    /// Static solution: factors the stiffness of the free displacements once and solves every load case
    /// (loads of case lc are RECSNC[sum of NC before lc + 1 .. + NC]); writes the node displacements in mm
    /// </summary>
    public class STATCS
    {
        private AnasisIo m_Io;

        public STATCS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;
            int i, j, g, lc, k = 0;
            int NDOF = 2 * W.NNOD;
            double[,] A = new double[W.NEQ + 1, W.NEQ + 1];

            for (i = 1; i <= NDOF; i++)
                for (j = 1; j <= NDOF; j++)
                    if (W.IEQ[i] > 0 && W.IEQ[j] > 0)
                        A[W.IEQ[i], W.IEQ[j]] = W.SK[i, j];

            if (!MtxLib.mtxChol(A, W.NEQ))
                throw new InvalidOperationException("STATCS: singular stiffness matrix, the structure is a mechanism");

            W.FLC = Arrays.Array1D<double[]>(W.NLC, true);
            W.ULC = Arrays.Array1D<double[]>(W.NLC, true);

            for (lc = 1; lc <= W.NLC; lc++)
            {
                double[] F = Arrays.Array1D<double>(NDOF, true);
                double[] U = Arrays.Array1D<double>(NDOF, true);
                double[] X = Arrays.Array1D<double>(W.NEQ, true);

                for (j = 1; j <= m_Io.Fir4.RECNUML[lc].NC; j++)
                {
                    DEF_IR4_RECSNC Load = m_Io.Fir4.RECSNC[++k];

                    if (!double.IsFinite(Load.F[1]) || !double.IsFinite(Load.F[2]))
                        throw new InvalidOperationException("STATCS: load on node N" + Load.IND + " is not a number");

                    i = W.NODR[Load.IND];
                    F[2 * i - 1] += Load.F[1];
                    F[2 * i] += Load.F[2];
                }

                for (g = 1; g <= NDOF; g++)
                    if (W.IEQ[g] > 0) X[W.IEQ[g]] = F[g];

                MtxLib.mtxCholSol(A, W.NEQ, X);

                for (g = 1; g <= NDOF; g++)
                    if (W.IEQ[g] > 0) U[g] = X[W.IEQ[g]];

                W.FLC[lc] = F;
                W.ULC[lc] = U;

                for (i = 1; i <= W.NNOD; i++)
                {
                    DEF_RES_RECNUMN Rec = new DEF_RES_RECNUMN();
                    Rec.INOD = m_Io.Fir1.REC[i].INOD;
                    Rec.V[1] = U[2 * i - 1] * 1000;
                    Rec.V[2] = U[2 * i] * 1000;
                    m_Io.Res.RECNUML[lc].RECNUMN[W.NODN[i]] = Rec;
                }
            }
        }
    }

    /// <summary>
    /// Reactions: K*u - F at the fixed displacements of every support (the force of the support on the structure)
    /// </summary>
    public class REACCS
    {
        private AnasisIo m_Io;

        public REACCS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;
            int NDOF = 2 * W.NNOD;

            for (int lc = 1; lc <= W.NLC; lc++)
            {
                for (int s = 1; s <= W.NSUP; s++)
                {
                    int i = W.ISUP[s];
                    DEF_RES_RECNUMSP Rec = new DEF_RES_RECNUMSP();
                    Rec.INOD = m_Io.Fir1.REC[i].INOD;

                    for (int d = 1; d <= 2; d++)
                    {
                        if (m_Io.Fir1.REC[i].NDDL[d] != 1) continue;

                        int g = 2 * (i - 1) + d;
                        double R = -W.FLC[lc][g];
                        for (int m = 1; m <= NDOF; m++)
                            R = R + W.SK[g, m] * W.ULC[lc][m];
                        Rec.REAC[d] = R;
                    }

                    m_Io.Res.RECNUML[lc].RECNUMSP[s] = Rec;
                }
            }
        }
    }

    /// <summary>
    /// Beam efforts: axial force T = EA/L * elongation; EFFORE[1] = -T at the start (positive in compression),
    /// EFFORE[7] = T at the end
    /// </summary>
    public class EFFBCS
    {
        private AnasisIo m_Io;

        public EFFBCS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            AnasisWork W = m_Io.FiW;

            for (int lc = 1; lc <= W.NLC; lc++)
            {
                double[] U = W.ULC[lc];

                for (int b = 1; b <= W.NBAR; b++)
                {
                    double DU = U[2 * W.BNE[b] - 1] - U[2 * W.BNS[b] - 1];
                    double DV = U[2 * W.BNE[b]] - U[2 * W.BNS[b]];
                    double T = W.BEA[b] / W.BLEN[b] * (W.BCOS[b] * DU + W.BSIN[b] * DV);

                    DEF_RES_RECNUMBE Rec = new DEF_RES_RECNUMBE();
                    Rec.JBR = m_Io.Fir0.IADBE[b];
                    Rec.EFFORE[1] = -T;
                    Rec.EFFORE[7] = T;
                    m_Io.Res.RECNUML[lc].RECNUMBE[Rec.JBR] = Rec;
                }
            }
        }
    }

    /// <summary>
    /// Output: the result file header
    /// </summary>
    public class TOP2CS
    {
        private AnasisIo m_Io;

        public TOP2CS(AnasisIo Io)
        {
            m_Io = Io;
        }

        public void Run()
        {
            m_Io.Res.REC1.NUML = m_Io.FiW.NLC;
            m_Io.Res.REC1.NCOMB = 0;
            m_Io.Res.REC1.NENV = 0;
            m_Io.Res.REC1.NUMSP = 0;
        }
    }
}
