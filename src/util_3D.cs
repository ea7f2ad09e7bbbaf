/*
 * Copies single planes between a three-dimensional float cube and a two-dimensional matrix, and
 * finds the largest absolute value in the cube. Each load and its matching store are inverse
 * copies over the same indices. In both, the matrix is transposed relative to the cube: the cube's
 * first index becomes the matrix's second. XY routines fix the cube's third index at plane, and XZ
 * routines fix its second.
 */
namespace SpinWorks
{
    using System;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Runtime.Serialization.Formatters.Binary;
    // three dimensional matrix handling
    // move z planes to matrices and back

    class util_3D
    {
		/// <summary>
		/// The caller must supply a matrix of at least ymax by xmax; for example, cube[3,5,plane]
		/// goes to matrix[5,3].
		/// </summary>
		public static void load_XY_plane (int plane, float[ , , ] cube, float[ , ] matrix, int xmax, int ymax)
		// assumes matrix is the right size
		{
			int i, j;

			for (i = 0; i < xmax; i++)
				for (j = 0; j < ymax; j++)
					matrix[j,i] = cube[i,j,plane];
			return;
		}

		public static void load_XZ_plane(int plane, float[,,] cube, float[,] matrix, int xmax, int zmax)
		// assumes matrix is the right size
		{
			int i, j;

			for (i = 0; i < xmax; i++)
				for (j = 0; j < zmax; j++)
					matrix[j, i] = cube[i, plane, j];
			return;
		}

		public static void store_XY_plane (int plane, float[ , , ] cube, float[ , ] matrix, int xmax, int ymax)
		// assumes matrix is the right size
		{
			int i, j;

			for (i = 0; i < xmax; i++)
				for (j = 0; j < ymax; j++)
					cube[i,j,plane] = matrix[j,i];
			return;
		}

		public static void store_XZ_plane(int plane, float[,,] cube, float[,] matrix, int xsize, int ysize)
		// assumes matrix is the right size
		{
			int i, j;

			for (i = 0; i < xsize; i++)
				for (j = 0; j < ysize; j++)
					cube[i, plane, j] = matrix[j, i];
			return;
		}

        /// <summary>
        /// Returns the largest absolute value in the first xmax by ymax by zmax elements, or 0 when
        /// the range is empty.
        /// </summary>
        public static double max_3D (float[ , , ] cube, int xmax, int ymax, int zmax)
        {
            int i, j, k;
            double max = 0.0;
            try
            {
                for (i = 0; i < xmax; i++)
                    for (j = 0; j < ymax; j++)
                        for (k = 0; k < zmax; k++)
                            if (Math.Abs((cube[i, j, k])) > max)
                                max = Math.Abs((cube[i, j, k]));
            }
            catch (Exception e1)
            {
                util.log_error("max_3D(): " + e1.Message);
                // On any exception, such as an index out of range, the error is logged and 10000
                // is returned in place of a maximum.
                return (10000.0);
            }
            return (max);
        }
    }
}
