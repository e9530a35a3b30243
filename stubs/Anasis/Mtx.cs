// Stand-in for the ANASIS analysis engine: its matrix library (ANASIS.Mtx). Allocates 1-based vectors, zeroes them,
// and factors/solves the symmetric stiffness equations of the analysis (Cholesky, 1-based).

namespace ANASIS.Mtx
{
    public static class Arrays
    {
        /// <summary>
        /// Vector of n entries; when oneBased they are [1..n] and entry 0 is spare
        /// </summary>
        public static T[] Array1D<T>(int n, bool oneBased)
        {
            return new T[oneBased ? n + 1 : n];
        }
    }

    public static class MtxLib
    {
        /// <summary>
        /// Zeroes n entries of a, from index first
        /// </summary>
        public static void mtxInt(double[] a, int n, int first)
        {
            for (int i = first; i < first + n; i++)
                a[i] = 0.0;
        }

        /// <summary>
        /// Cholesky factor A = L*Lt in place (lower triangle of a[1..n,1..n]).
        /// False when a pivot falls below 1e-10 of the largest diagonal term (singular matrix).
        /// </summary>
        internal static bool mtxChol(double[,] a, int n)
        {
            int i, j, k;
            double d, tol = 0.0;

            for (i = 1; i <= n; i++)
                tol = System.Math.Max(tol, a[i, i]);
            tol = tol * 1.0E-10;

            for (j = 1; j <= n; j++)
            {
                d = a[j, j];
                for (k = 1; k < j; k++)
                    d = d - a[j, k] * a[j, k];

                if (!(d > tol)) return false;

                a[j, j] = System.Math.Sqrt(d);

                for (i = j + 1; i <= n; i++)
                {
                    d = a[i, j];
                    for (k = 1; k < j; k++)
                        d = d - a[i, k] * a[j, k];
                    a[i, j] = d / a[j, j];
                }
            }
            return true;
        }

        /// <summary>
        /// Solves L*Lt x = b with the factor of mtxChol; x overwrites b[1..n]
        /// </summary>
        internal static void mtxCholSol(double[,] a, int n, double[] b)
        {
            int i, k;

            for (i = 1; i <= n; i++)
            {
                for (k = 1; k < i; k++)
                    b[i] = b[i] - a[i, k] * b[k];
                b[i] = b[i] / a[i, i];
            }

            for (i = n; i >= 1; i--)
            {
                for (k = i + 1; k <= n; k++)
                    b[i] = b[i] - a[k, i] * b[k];
                b[i] = b[i] / a[i, i];
            }
        }
    }
}
