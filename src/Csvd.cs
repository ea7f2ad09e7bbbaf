/*
 * Computes the complex singular value decomposition X = U·diag(s)·V^H of an n-by-p matrix, then
 * offers helpers that use the result. csvdc_cs works in place on Complex arrays. csvdc_cs_split
 * runs the same steps on separate real and imaginary double copies and writes results back only
 * when every value converges. Both first reduce X to an upper bidiagonal form with Householder
 * reflections, build U and V from the stored reflectors as job asks, and make the bidiagonal real.
 * They then run shifted QR sweeps with Givens rotations until each singular value is isolated,
 * made non-negative and sorted descending. csvd_refine zeroes small values, csvd_fit solves with
 * the rest, and c4mat_uniform_01 feeds the two test drivers.
 */
using System;
using System.Linq;

namespace SpinWorks
{
    /// <summary>
    /// All members are static and keep no fields, so calls share data only through the arrays
    /// passed in.
    /// </summary>
    class Csvd
    {

     /// <summary>
     /// x (n by p) is overwritten. s and e must hold at least p entries. u needs n rows and ncu
     /// columns, v is p by p. tol is an absolute threshold. Returns true when all singular values
     /// converge, with s non-negative and descending and e zeroed. Returns false as soon as one
     /// value takes maxit QR steps.
     /// </summary>
     public static Boolean csvdc_cs ( Complex[,]x, Int32 n, Int32 p, Complex[] s, Complex[] e, Complex[,] u, Complex[,] v, Int32 job, Double tol)
     {

      Complex t, r;
      Double b, c, d, f, g;
      Double[] rot = new Double[4];
      Complex[] work = new Complex[n];
       
      // Limit of QR steps per singular value. The counter is reset to zero each time a value
      // converges in case 4, so this is not a total.
      Int32 maxit = 30;        
      Int32 l, lu, lm1, lp1, ls, lls, ll;
      Int32 lend = 0;
      Int32 m, mm, mm1, mmax, iter, kase;
      Int32 nct, nrt;
      Boolean wantu,wantv;
      
      wantu = false;
      wantv = false;
      // job is read as decimal digits. For job = 21, jobu = 2, so U is wanted with only min(n,p)
      // columns, and the units digit 1 asks for V. For job = 11, U gets all n columns. For job =
      // 0, neither U nor V is formed.
      Int32 jobu = (job % 100) / 10;
      Int32 ncu = n;
      if (jobu > 1)
      {
       ncu = Math.Min(n,p);
      }
      if (jobu != 0)
      {
       wantu = true;
      }
      if (job % 10 != 0)
      {
      wantv = true;
      }
      // nct is the number of column reflections and nrt the number of row reflections. For n = 6,
      // p = 4: nct = min(5,4) = 4, nrt = max(0,min(2,6)) = 2, so the reduction loop runs lu = 4
      // times.
      nct = Math.Min(n-1,p);
      nrt = Math.Max(0,Math.Min(p-2,n));
      lu = Math.Max(nct,nrt);

    // Step l (1-based) zeroes column l-1 below the diagonal with a left reflection. While l <= nrt
    // it also zeroes row l-1 to the right of the superdiagonal with a right reflection. The two
    // are interleaved because each row reflection must see the columns already updated by this
    // step's column reflection.
    for (l = 1; l <= lu; l++)
    {
    lm1 = l - 1;
    lp1 = l + 1;
    if (l <= nct)
    {
     // Norm of the n-l+1 entries of column lm1 from the diagonal down. A zero norm means the
     // column is already reduced and the reflection is skipped.
     s[lm1].r = Blas.colnrm2(n-l+1,x,lm1,lm1);
     s[lm1].i = 0;
     if (Blas.cabs1(s[lm1]) != 0.0)
     {
      if (Blas.cabs1(x[lm1,lm1]) != 0.0)
      {
       s[lm1] = Blas.csign(s[lm1],x[lm1,lm1]);
      }
      // After scaling by 1/s and adding 1 on the diagonal, the column holds the reflector vector,
      // with its pivot entry at least 1 in magnitude.
      Blas.colscal(n-l+1,(1.0)/(s[lm1]),x,lm1,lm1);
      x[lm1,lm1]= x[lm1,lm1]+Complex.cmplx((1.0),(0.0));
     }
     // The reduced diagonal entry is minus the signed norm. When the norm was zero it stays zero.
     s[lm1]= -s[lm1];
    }
    // Every later column gets the reflection applied as x_col += r·v, where r = -(v^H·x_col)/v0.
    // Then e takes the conjugated top entry of the column, which gathers row lm1 for the row
    // reflection below.
    for (ls = lp1; ls-1 < p; ls++)
    {
     if (l <= nct)
     {
      if (Blas.cabs1(s[lm1]) != 0.0)
      {
       r = -Blas.coldot(n-l+1,x,lm1,lm1,ls-1)/x[lm1,lm1];
       Blas.colaxpy(n-l+1,r,x,lm1,lm1,ls-1);
      }
     }
     e[ls-1] = Complex.conjf(x[lm1,ls-1]);
    }
    // The reflector vector is copied into U now, because x's column lm1 is not touched again and U
    // is later rebuilt from these vectors.
    if (wantu && l <= nct)
    {
    for (lls = lm1; lls <= n-1; lls ++)
    {
     u[lls,lm1] = x[lls,lm1];
    }
    }
    // Row reflection on e[l..p-1]. Here e serves as the scratch vector, and e[lm1] ends as the
    // superdiagonal element.
    if (l <= nrt)
    {

     // Norm of the p-l entries of e starting at index l.
     e[lm1].r = Blas.cnrm2p(p-l,e,l);
     e[lm1].i = 0.0;
     if (Blas.cabs1(e[lm1]) != 0.0)
     {
      if (Blas.cabs1(e[l]) != 0.0)
      {
       e[lm1] = Blas.csign(e[lm1],e[l]);
      }
      // Scales the vector by 1/e[lm1] so the following +1 on e[l] forms the reflector with a pivot
      // of magnitude at least 1, as with the column case.
      Blas.dscalp(p-l,(1.0)/e[lm1],e,l);
      e[l] = e[l] + new Complex(1f,0f);
     }
     /*
          Complex Conjg here
     */
     e[lm1] = -Complex.conjf(e[lm1]);
     // Applies the row reflection to rows l..n-1 of the trailing columns. work first collects the
     // sum over columns of e[ls-1]·x_col, then each column receives conj(-e[ls-1]/e[l])·work. This
     // is skipped when no rows lie below (lp1 > n) or the reflection is empty.
     if (lp1 <= n && Blas.cabs1(e[lm1]) != 0.0)
     {
      for (lls = l; lls < n; lls++)
      {
       work[lls]=Complex.cmplx((0.0),(0.0));
      }
      for (ls = lp1; ls-1 < p; ls++)
      {
       Blas.colvaxpy(n-l,e[ls-1],x,work,l,ls-1);
      }

      for (ls = lp1; ls-1 < p; ls++)
      {
       Complex num, den;

       num = new Complex(e[ls-1].r,e[ls-1].i);
       den = new Complex(e[l].r,e[l].i);

       Blas.colvraxpy(n-l,Complex.conjf(-num/den),work,x,l,ls-1);
      }
     }
     // Stores the row reflector in V column lm1, rows l..p-1. Row lm1 is left alone because the
     // row reflection never touches column lm1.
     if (wantv)
     {
      for (lls = lp1; lls-1 < p; lls ++)
      {
       v[lls-1,lm1] = Complex.cmplx(e[lls-1].r, e[lls-1].i);
      }
     }
    }
    }
    mm = Math.Min (p,n+1);
    if (nct < p)
    {
     // When fewer column reflections than columns were done, the last diagonal entry is read
     // straight from x. For n = 4, p = 6, nct = 3, so s[3] = x[3,3]. For n = 6, p = 4 it is
     // skipped.
     s[nct]= x[nct,nct];
    }
    if (n < mm)
    {
     s[mm-1]= Complex.cmplx((0.0),(0.0));
    }
    // The last superdiagonal entry not produced by a row reflection comes from x. For n = 6, p =
    // 4: nrt = 2 < 3, so e[2] = x[2,3].
    if (nrt+1 < mm)
    {
     e[nrt] = x[nrt,mm-1];
    }
    // e[mm-1] lies past the bidiagonal and must be zero so the sweeps below treat s[mm-1] as the
    // last row.
    e[mm-1] = Complex.cmplx((0.0),(0.0));
    if (wantu)
    {
    // U columns from nct up to ncu-1 had no reflector and start as unit vectors.
    for (ls = nct; ls < ncu; ls ++)
    {

     for (lls = 0; lls < n; lls ++)
     {
      u[lls,ls] = Complex.cmplx((0.0),(0.0));
     }
     u[ls,ls] = Complex.cmplx((1.0),(0.0));
    }
     // Reflectors are applied from the last to the first. Each one acts only on rows lm1..n-1 of
     // columns l..ncu-1, which already hold the product of the later reflectors. Then its own
     // stored vector is turned into the column by negating it and adding 1 on the diagonal.
     for (ll = 1; ll <= nct; ll++)
     {
     l = nct - ll + 1;
     lm1 = l - 1;
     if (Blas.cabs1(s[lm1]) != 0.0)
     {
      for (ls = l; ls < ncu; ls ++)
      {
       t = -Blas.coldot(n-l+1,u,lm1,lm1,ls)/u[lm1,lm1];
       Blas.colaxpy(n-l+1,t,u,lm1,lm1,ls);
      }
      Blas.colscal(n-l+1,new Complex(-1f,0f),u,lm1,lm1);
      u[lm1,lm1]= u[lm1,lm1]  + new Complex(1f,0f);
      // Rows above lm1 in this column are zeroed, since the reflector never touched them.
      for (lls = 0; lls < lm1; lls ++)
      {
       u[lls,lm1] = Complex.cmplx((0.0),(0.0));
      }
     }
     else
     {
      // A zero s means no reflection was made at this step, so the column is a plain unit vector.
      for (lls = 0; lls < n; lls ++)
      {
       u[lls,lm1] = Complex.cmplx((0.0),(0.0));
      }
      u[lm1,lm1]= Complex.cmplx((1.0),(0.0));
     }
    }
    }
    // V is built the same way, last column first. Row reflectors start one row below their column,
    // at lm1+1. For p = 4, nrt = 2, columns 3 and 2 become unit vectors directly, while columns 1
    // and 0 first apply their reflectors to the columns to their right.
    if (wantv)
    {
    for (l = 1; l <= p; l++)
    {
     lm1 = p - l;
     if (lm1+1 <= nrt && Blas.cabs1(e[lm1]) != 0.0)
     {
      for (ls = lm1+2; ls-1 < p; ls ++)
      {
       t = -Blas.coldot(p-(lm1+1),v,lm1+1,lm1,ls-1)/(v)[lm1+1,lm1];//m+1,m
       Blas.colaxpy(p-(lm1+1),t,v,lm1+1,lm1,ls-1);//all m+1
      }
     }
     for (lls = 0; lls < p; lls ++)
     {
      v[lls,lm1] = Complex.cmplx((0.0),(0.0));
     }
     v[lm1,lm1]= Complex.cmplx((1.0),(0.0));
    }
    }
    // Makes the bidiagonal real and non-negative. For s = 3+4i: t = 5, r = 0.6+0.8i, s becomes 5,
    // e is divided by r, and U's column is multiplied by r, so the product U·B·V^H is unchanged.
    for (lls = 1; lls <= mm; lls ++)
    {
     int lms = lls - 1;
     if (Blas.cabs1(s[lms]) != 0.0)
     {
      t = Complex.cmplx(Blas.cabs(s[lms]),(0.0));
      r = s[lms]/t;
      s[lms]=Complex.cmplx((t.r),(t.i));
      if (lls < mm)
      {
       e[lms] = e[lms]/r;
      }
      if (wantu)
      {
       Blas.colscal(n,r,u,0,lls-1);
      }
     }
     // The last diagonal has no superdiagonal to its right, and s[lls] would lie past the
     // bidiagonal.
     if (lls == mm)
     { 
      break; 
     }
     // A non-zero e is made real with r = |e|/e. The next diagonal and V's next column absorb r.
     // For e = -2i: r = i, e becomes 2, and s[lls] is multiplied by i.
     if (Blas.cabs1(e[lms]) != 0.0)
     {
      t = new Complex(Blas.cabs(e[lms]),0f);//r
      r = t/e[lms];
      e[lms]=Complex.cmplx((t.r),(t.i));
      s[lls]= s[lls]*r;
      if (wantv)
      {
       Blas.colscal(p,r,v,0,lls);
      }
     }
    }

    // mmax keeps the full order so the sort in case 4 never moves past the original bidiagonal.
    mmax = mm;
    iter = 0;

    // Each pass picks one case for the trailing unreduced block and acts on it. mm shrinks by one
    // each time the bottom value converges, and the loop ends when mm reaches zero.
    for ( ; ; )
    {
     if (mm == 0)
     {
      return true;
     }
     if (iter >= maxit)
     {
      return false;
     }
     // Scans upward for a negligible superdiagonal e[l-1], which is zeroed. With tol = 1e-6, b =
     // 3.0 and |e| = 1e-8, c - b is about 1e-8 < tol. If nothing qualifies, l ends at 0, meaning
     // the block starts at the top.
     for (ls = 1; ls <= mm; ls++)
     {
      l = mm - ls;
      lm1 = l - 1;
      if (l == 0)
      {
       break;
      }
      b = Blas.cabs(s[lm1])+Blas.cabs(s[l]);
      c = b + Blas.cabs(e[lm1]);
      if (Math.Abs(c-b)<tol)
      {
       e[lm1] = Complex.cmplx((0.0),(0.0));
       break;
      }
     }
     // A negligible e[mm-2] (or mm = 1) leaves s[mm-1] isolated, so it has converged.
     if (l == mm-1)
     {
      kase = 4;
     }
     else
     {
      lp1 = l+1;
      // Scans diagonal entries from the bottom of the block upward. b sums only the superdiagonals
      // that lie inside the block, which is why the end rows test lend != mm and lend != l+1. lend
      // falls back to l when no diagonal is negligible.
      for (lls = lp1; lls <= mm+1; lls++)
      {
          lend = mm - lls + lp1;
          if (lend == l)
          {
              break;
          }

          b = 0.0;
          if (lend != mm)
          {
           b = b + Blas.cabs(e[lend - 1]);
          }
          if (lend != l+1)
          {
           b = b + Blas.cabs(e[lend - 2]);
          }
          c = b + Blas.cabs(s[lend-1]);
          if (Math.Abs(c-b)<tol)
          {
              s[lend-1] = new Complex((0.0),(0.0));
              break;
          }
      }

      // No small diagonal gives a shifted QR step (3). A zero bottom diagonal gives deflation from
      // the right (1). A zero diagonal inside the block gives a split (2), and the block then
      // starts after it.
      if (lend == l)
      {
       kase = 3;
      }
      else if (lend == mm)
      {
       kase = 1;
      }
      else
      {
       kase = 2;
       l = lend;
      }
     }
     // l becomes the 1-based first row of the active block, so lm1 is its 0-based index. mm1 is
     // the 0-based last row.
     l++;
     lm1 = l - 1;
     mm1 = mm - 1;
     switch (kase)
     {
      // s[mm-1] is zero, so e[mm-2] is chased upward to the block top. Each rotation mixes column
      // mcv with the last column. Only V changes because these are rotations from the right.
      case 1:

       f =  e[mm-2].r;
       e[mm-2] =  Complex.cmplx((0.0),(0.0));
       for (m = l; m <= mm1; m++)
       {
         int mcv;
         mcv = mm1 - m + l;
         int mcvm1 = mcv - 1;
         g = s[mcvm1].r;

         rot[0]=g;
         rot[1]=f;
         // rotg takes the pair (a, b) in rot[0..1]. It returns the rotated values there, and the
         // cosine and sine in rot[2] and rot[3].
         Blas.rotg(rot);
         g = rot[0];
         f = rot[1];
         c = rot[2];
         b = rot[3];

         s[mcvm1]=new Complex(g,(0.0));
        if (mcv != l)
        {
         // The rotation spills into the superdiagonal above. f carries that fill-in to the next
         // rotation, and the loop ends at the block top.
         f = -b * e[mcv - 2].r;
         e[mcv - 2] = c * e[mcv - 2];
        }
        if (wantv)
        {
            Blas.colrot(p,v,mcvm1,mm1,c,b);
        }
       }
      break;


      // s[l-2] is zero, so e[l-2] has no diagonal partner. It is chased to the right across rows
      // l-1..mm-1 by rotations from the left, and each rotation updates U columns km1 and l-2.
      case 2:

       f = e[l-1-1].r;
       e[l-1-1] = Complex.cmplx((0.0),(0.0));
       for (m = l; m <= mm; ++m)
       {
         int km1 = m - 1;
         g = s[km1].r;
         rot[0]=g;
         rot[1]=f;
         Blas.rotg(rot);
         g = rot[0];
         f = rot[1];
         c = rot[2];
         b = rot[3];

         s[km1]=new Complex(g,(0.0));
        // The rotation pushes fill-in into the next superdiagonal position. f carries it forward
        // while e keeps the cosine-scaled part.
        f = -b * e[km1].r;
        e[km1] = c * e[km1];
        if (wantu)
        {
            Blas.colrot(n,u,km1,l-2,c,b);

        }
       }

      break;

      case 3:

       // d is the largest magnitude used by the shift. Dividing by d keeps the squares and fourth
       // powers below from overflowing or underflowing.
       d = Math.Max(Math.Max(Math.Max(Math.Max(Blas.cabs(s[mm1]),Blas.cabs(s[mm-2]))
               ,Blas.cabs(e[mm-2])),Blas.cabs(s[lm1])),Blas.cabs(e[lm1]));
       // f and c describe the trailing 2-by-2 of B^H·B. For s[mm-2] = 2, s[mm1] = 1, e[mm-2] = 1
       // (d = 2): f = (3·1+1)/8 = 0.5 and c = 1/16.
       f = ((s[mm-2].r + s[mm1].r)*(s[mm-2].r-s[mm1].r)+e[mm-2].r*e[mm-2].r)/(2.0*d*d);
       c = (s[mm1].r*e[mm-2].r )*(s[mm1].r*e[mm-2].r)/(d*d*d*d);
           b = 0.0;
       // With f and c both zero the shift stays zero, which avoids dividing zero by zero.
       if (f != 0.0 || c != 0.0)
       {
        b = Math.Sqrt(f*f+c);
        if (f < 0.0)
        {
         b = -b;
        }
        // b is the smaller-magnitude root of b² + 2fb − c = 0, formed without cancellation. With f
        // = 0.5, c = 0.0625: sqrt(0.3125) ≈ 0.559, so b ≈ 0.0625/1.059 ≈ 0.059.
        b = c/(f+b);
       }
       // These are the first column entries of the shifted B^H·B for the top of the block. They
       // seed the first rotation of the chase.
       f = (s[lm1].r+s[mm1].r)*(s[lm1].r-s[mm1].r)/(d*d) + b;
       g = s[lm1].r*e[lm1].r/(d*d);

       // Bulge chase. Each step applies a right rotation on V columns lm1 and lls, then a left
       // rotation on U columns lm1 and lls. This moves the fill-in g one place down until it
       // leaves at the bottom.
       for (lls = l; lls <= mm1; lls++)
       {
        lm1 = lls-1;
        rot[0] = f;
        rot[1] = g;
        Blas.rotg(rot);
        f = rot[0]; g = rot[1]; c = rot[2]; b = rot[3];
        if (lls != l)
        {
         // The rotation just built zeroes the bulge beside the previous superdiagonal, so that
         // element is finalised here. The first step has no previous element.
         e[lm1-1] = Complex.cmplx(f,(0.0));
        }
        f = c*s[lm1].r+b*e[lm1].r;
        e[lm1] = c*e[lm1]-b*s[lm1];
        g = b*s[lls].r;
        s[lls] = c*s[lls];
        if (wantv)
        {
            Blas.colrot(p,v,lm1,lls,c,b);
        }
       rot[0] = f;
       rot[1] = g;
       Blas.rotg(rot);
       f = rot[0]; g = rot[1]; c = rot[2]; b = rot[3];
       s[lm1] = Complex.cmplx(f,(0.0));
        f = c*e[lm1].r+b*s[lls].r;
        s[lls] = -b*e[lm1]+c*s[lls];
        g = b*e[lls].r;
        e[lls] = c*e[lls];
        // lls < n keeps the rotation within U's columns when the bidiagonal has more rows than U
        // has columns.
        if (wantu && lls < n)
        {
            Blas.colrot(n,u,lm1,lls,c,b);
        }
       }
       // The last f is the new bottom superdiagonal. Only this case counts toward maxit.
       e[mm-2] = Complex.cmplx(f,(0.0));

       iter = iter + 1;
       break;

      case 4:
       // The isolated value is made non-negative. V's column is flipped to match, so the product
       // is unchanged.
       if (s[lm1].r < 0.0)
       {
        s[lm1] = -s[lm1];
        if(wantv)
        {
            Blas.colscal(p,new Complex(-1f,0f),v,0,lm1);
        }
       }

       // Bubbles the new value down past smaller converged ones, swapping U and V columns with it,
       // so s stays descending. For s[lm1] = 1 and s[l] = 2 they swap. Then, for example, 2 ≥ 1.5
       // stops the loop.
       while (l!=mmax)
       {
        if (s[lm1].r >= s[l].r)
        {
         break;
        }
        t = Complex.cmplx(s[lm1].r,s[lm1].i);
        s[lm1] = s[l];
        s[l] = t;
        if (wantv && l < p)
        {
            Blas.colswap(p,v,lm1,l);
        }
        if (wantu && l < n)
        {
            Blas.colswap(n,u,lm1,l);
        }
        ++l;
        lm1 = l - 1;
       }
       // A converged value restarts the step count for the next one.
       iter = 0;
       --mm;

       break;
      default:
         break;
     }
    }

    }

     /// <summary>
     /// Gives the same result as csvdc_cs but works on double arrays. The caller's x, s, e, u and v
     /// are written only when all values converge. On a false return, from allocation failure, an
     /// index error while building U, or the step limit, they are left as given. s and e must hold
     /// at least p entries because all p are copied back.
     /// </summary>
     public static Boolean csvdc_cs_split(Complex[,] x, Int32 n, Int32 p, Complex[] s, Complex[] e, Complex[,] u, Complex[,] v, Int32 job, Double tol)
     {
         // When logging is on, notes the start and the current column before any work.
         if (SW_main.gp.log_on)
         {
             string s1 = string.Format(" {0} ", SW_main.current_column);
             util.log_error("*** starting csvdc_cs_split, col = " + s1);
         }

         double b, c, d, f, i, j, m, q;
         Complex Q, Z;
         Complex work = new Complex(0.0, 0.0);
         double work1, work2, work3;

         double[] work_array = new double[4];
         int MAXIT;
         int l, lu, lm1, lp1, ls, lls, ll;
         int lend = 0;
         int mm, mm1, mmax, mcv, kase;
         int iterations;
         int nct, nrt;
         Boolean wantu, wantv;
         double [,] Xr_Array , Xi_Array;
         int ii, jj, k1, k2;

         try
         {
         // These copies are n-by-p. u is copied back for its first ncu columns, so the caller's u
         // must have at least ncu columns.
         Xr_Array = new double[n, p]; // Real and Imaginary parts of input X
         Xi_Array = new double[n, p];

         }
         catch (Exception ex)
         {

             util.log_error(ex.Message + "xr, ir", SW_main.gp.scratch_folder);
             return false;
         }
         // Splits the input into real and imaginary copies. All later work touches only these
         // copies.
         for (ii = 0; ii < n; ++ii)
         {
             for (jj = 0; jj < p; ++jj)
             {
                 Xr_Array[ii, jj] = x[ii, jj].r;
                 Xi_Array[ii, jj] = x[ii, jj].i;
             }
         }
               
        // s and e copies hold p+n entries, though the indices used here stay below p. U's copy has
        // max(n,p) columns, enough for ncu.
        double[] sr_Array = new double[p + n];
    	double[] si_Array = new double[p + n];
    	double[] er_Array = new double[p + n];
    	double[] ei_Array = new double[p + n];
        // The U copy holds ncu columns at most, and only those ncu columns are written back at
        // convergence.
        double[,] Ur_Array = new double[n, Math.Max(n, p)];
    	double[,] Ui_Array = new double[n, Math.Max(n, p)];
    	double[,] Vr_Array = new double[p, p];
    	double[,] Vi_Array = new double[p, p];
        double[] work_r_array = new double[n];
        double[] work_i_array = new double[n];
       
               MAXIT = 30;
               wantu = false;
               wantv = false;
               int jobu = (job % 100) / 10;
               int ncu = n;
               if (jobu > 1)
               {
                   ncu = Math.Min(n, p);
               }
               if (jobu != 0)
               {
                   wantu = true;
               }
               if (job % 10 != 0)
               {
                   wantv = true;
               }
               nct = Math.Min(n - 1, p);
               nrt = Math.Max(0, Math.Min(p - 2, n));
               lu = Math.Max(nct, nrt);

               for (l = 1; l <= lu; l++)
               {
                   lm1 = l - 1;
                   lp1 = l + 1;
                   if (l <= nct)
                   {
                       // BLAS routine 
                       //CABS1 computes modulus of a complex number avoiding overflow
                       sr_Array[lm1] = Blas.colnrm2(n - l + 1, Xr_Array, Xi_Array, lm1, lm1);
                       si_Array[lm1] = 0.00;
                       if (Blas.cabs1(sr_Array[lm1], si_Array[lm1]) != 0)
                       {
                           if (Blas.cabs1(Xr_Array[lm1, lm1], Xi_Array[lm1, lm1]) != 0)
                           {
                               // If ABS(S(L)) .NE. 0.0D0) S(L) = SIGN(S(L), X(L,L))
                               // BLAS routine
                               Complex v1 = new Complex(sr_Array[lm1], si_Array[lm1]);
                               Complex v2 = new Complex(Xr_Array[lm1, lm1], Xi_Array[lm1, lm1]);
                               work = Blas.csign(v1, v2);
                               sr_Array[lm1] = work.r;
                               si_Array[lm1] = work.i;
                           }
                           // Forms 1/s as conj(s)/|s|². For s = 3+4i: work3 = 25, work1 = 0.12,
                           // work2 = -0.16.
                           work3 = sr_Array[lm1]*sr_Array[lm1] + si_Array[lm1]* si_Array[lm1];
                           work1 = sr_Array[lm1]/work3;
                           work2 = -si_Array[lm1]/work3;
                           // BLAS routine
                           Blas.colscal(n - l + 1, work1, work2, Xr_Array, Xi_Array, lm1, lm1);
                           Xr_Array[lm1, lm1] = Xr_Array[lm1, lm1] + 1.00;
                       }

                       // Both parts are negated, matching -s in csvdc_cs.
                       sr_Array[lm1] = -sr_Array[lm1];
                       si_Array[lm1] = -si_Array[lm1];
                       
                   }
                   for (ls = lp1; ls-1 < p; ls++)
                   {
                       if (l <= nct)
                       {

                           if (Blas.cabs1(sr_Array[lm1], si_Array[lm1]) != 0.00)
                           {
                               Complex v1;
                                // Projection coefficient r = -(v^H·x_col)/v0. It is applied below
                                // to the same rows lm1..n-1 of column ls-1.
                                v1 = -Blas.coldot(n - l + 1, Xr_Array, Xi_Array, lm1, lm1, ls-1);
                               Complex v2 = new Complex(Xr_Array[lm1, lm1],Xi_Array[lm1, lm1]);

                               Complex v3 = v1 / v2;
                                
                               work1 = v3.r;
                               work2 = v3.i;
                               

                               Blas.colaxpy(n - l + 1, work1, work2, Xr_Array, Xi_Array, lm1, lm1, ls-1);
                           }

                       }
                       // The conjugate of x[lm1, ls-1] is stored by negating the imaginary part.
                       er_Array[ls-1] = Xr_Array[lm1, ls-1];
                       ei_Array[ls-1] = -Xi_Array[lm1, ls-1];
                   }
                   if (wantu && l <= nct)
                   {
                       k1 = lm1;
                       for (k2 = k1; k2 <= n - 1; k2++)
                       {
                           
                               Ur_Array[k2, lm1] = Xr_Array[k2, lm1];
                               Ui_Array[k2, lm1] = Xi_Array[k2, lm1];
                           
                       }

                   }
                   if (l <= nrt)
                   {


                       // Norm of er/ei from index l, over p-l entries. It becomes the
                       // superdiagonal before sign and scaling.
                       er_Array[lm1] = Blas.cnrm2p(p - l, er_Array,ei_Array, l);
                       ei_Array[lm1] = 0.00;
                       if (Blas.cabs1(er_Array[lm1], ei_Array[lm1]) != 0.00)
                       {
                           if (Blas.cabs1(er_Array[l], ei_Array[l]) != 0.00)
                           {

                               work = new Complex(0.0, 0.0);
                               // need to do this for complex sign                               
                               work = Blas.csign(new Complex(er_Array[lm1], ei_Array[lm1]), new Complex(er_Array[l], ei_Array[l]));
                               er_Array[lm1] = work.r;
                               ei_Array[lm1] = work.i;
                           }

                           // Reciprocal of e[lm1] as conj(e)/|e|², used to scale the row
                           // reflector.
                           work1 = er_Array[lm1] * er_Array[lm1] + ei_Array[lm1] * ei_Array[lm1];
                           work2 = er_Array[lm1] / work1;
                           work3 = - ei_Array[lm1]/ work1;

                           Blas.dscalp(p - l, work2, work3, er_Array, ei_Array,l);

                           er_Array[l] = er_Array[l] + 1;

                       }

                       //e(L) = -conjg( e(L) )
                       er_Array[lm1] = -er_Array[lm1];
                       // Same row update as csvdc_cs. work collects the combination of the
                       // trailing columns, then each column gets conj(-e[ls-1]/e[l])·work.
                       if (lp1 <= n && Blas.cabs1(er_Array[lm1],ei_Array[lm1]) != 0.00)
                       {
                           for (lls = l; lls < n; lls++)
                           {
                               work_r_array[lls] = 0.0;
                               work_i_array[lls] = 0.0;
                           }

                           for (ls = lp1; ls-1 < p; ls++)
                           {
                               Blas.colvaxpy(n - l, er_Array[ls-1], ei_Array[ls-1],Xr_Array, Xi_Array, work_r_array, work_i_array, l, ls-1);
                           }
                           for (ls = lp1; ls-1 < p; ls++)
                           {
                               Complex num, den, ratio;

                               num = new Complex(er_Array[ls-1], ei_Array[ls-1]);
                               den = new Complex(er_Array[l], ei_Array[l]);
                                 
                                ratio = Complex.conjf(-num / den);

                               Blas.colvraxpy(n - l, ratio.r, ratio.i, work_r_array, work_i_array, Xr_Array, Xi_Array, l, ls-1);
                           }
                       }
                       if (wantv)
                       {
                           k1 = l;
                           for (k2 = k1; k2 <= p - 1; k2++)
                           {

                                   // Row reflector saved into V column lm1 from row l down.
                                   Vr_Array[k2, lm1] = er_Array[k2];
                                   Vi_Array[k2, lm1] = ei_Array[k2];
                             
                           }
                       }
                   }

               }
               // mm, the trailing diagonal and the trailing superdiagonal follow the same rules as
               // csvdc_cs. For n = 6, p = 4: mm = 4 and e[2] = x[2,3].
               mm = Math.Min(p, n + 1);
               if (nct < p)
               {
                   sr_Array[nct] = Xr_Array[nct, nct];
                   si_Array[nct] = Xi_Array[nct, nct];
               }
               if (n < mm)
               {
                   sr_Array[mm - 1] = 0.00;
                   si_Array[mm - 1] = 0.00;
               }
               if (nrt + 1 < mm)
               {
                   er_Array[nrt] = Xr_Array[nrt, mm - 1];
                   ei_Array[nrt] = Xi_Array[nrt, mm - 1];
               }
               er_Array[mm - 1] = 0.0;
               ei_Array[mm - 1] = 0.00;
               if (wantu)
               {
                   k1 = nct;
                   for (k2 = k1; k2 <= ncu-1; k2++)
                   {
                       // An index fault while filling the extra U columns is logged and ends the
                       // call with false, leaving the caller's arrays unchanged.
                       try
                       {
                           for (ii = 0; ii < n; ii++)
                           {

                               Ur_Array[ii, k2] = 0.0;
                               Ui_Array[ii, k2] = 0.0;

                           }
                           Ur_Array[k2, k2] = 1.0;
                           Ui_Array[k2, k2] = 0.0;
                       }
                       catch (Exception ex)
                       {
                           util.log_error(ex.Message + "generating u", SW_main.gp.scratch_folder);
                           return false;
                       }
                   }
                   // Back-accumulation of the column reflectors, last first, as in csvdc_cs.
                   for (ll = 1; ll <= nct; ll++)
                   {
                       l = nct - ll + 1;
                       lm1 = l - 1;
                       if (Blas.cabs1(sr_Array[lm1], si_Array[lm1]) != 0.0)
                       {
                           k1 = l;
                           for (k2 = k1; k2 <= ncu-1; k2++)
                           {
   

                               work = -Blas.coldot(n - l + 1, Ur_Array, Ui_Array, lm1, lm1, k2)/ new Complex(Ur_Array[lm1,lm1],Ui_Array[lm1,lm1]);
                               Blas.colaxpy(n - l + 1, work.r, work.i, Ur_Array, Ui_Array, lm1, lm1, k2);



                           }

                           // Negating the stored vector and adding 1 on the diagonal turns it into
                           // the first column of its reflection.
                           Blas.colscal(n - l + 1, -1.00, 0.0, Ur_Array, Ui_Array, lm1, lm1);
                           
                           
                           Ur_Array[lm1, lm1] = Ur_Array[lm1, lm1] + 1;

                           // k2 runs 1-based here, so row k2-1 covers rows 0..lm1-1 above the
                           // diagonal.
                           k1 = 1;
                           for (k2 = k1; k2 <= lm1; k2++)
                           {

                               Ur_Array[k2-1, lm1] = 0.0;
                               Ui_Array[k2-1, lm1] = 0.0;

                           }
                       }
                       else
                       {
                           k1 = 1;
                           for (k2 = k1; k2 <= n; k2++)
                           {

                               Ur_Array[k2-1, lm1] = 0.0;
                               Ui_Array[k2-1, lm1] = 0.0;
                               
                           }
                           Ur_Array[lm1, lm1] = 1.0;
                           Ui_Array[lm1, lm1] = 0.0;
                       }
                   }
               }
               if (wantv)
               {
                   for (l = 1; l <= p; l++)
                   {
                       lm1 = p - l;
                       // Only columns with a stored row reflector, with lm1+1 <= nrt and non-zero
                       // e, first apply it to the columns to their right.
                       if (lm1 + 1 <= nrt && Blas.cabs1(er_Array[lm1], ei_Array[lm1]) != 0.0)
                       {
                           k1 = lm1 + 2;
                           for (k2 = k1; k2 <= p; k2++)
                           {
                               
                               work = -Blas.coldot(p - (lm1 + 1), Vr_Array, Vi_Array, lm1 + 1, lm1, k2 - 1)/ new Complex(Vr_Array[lm1+1,lm1],Vi_Array[lm1+1,lm1]);
                               Blas.colaxpy(p - (lm1 + 1), work.r, work.i, Vr_Array, Vi_Array, lm1 + 1, lm1, k2 - 1);
                           }
                       }
                       k1 = 1;
                       for (k2 = k1; k2 <= (p); k2++)
                       {
                           
                               Vr_Array[k2-1, lm1] = 0.0;
                               Vi_Array[k2-1, lm1] = 0.0;
                       }
                       Vr_Array[lm1, lm1] = 1.0;
                       Vi_Array[lm1, lm1] = 0.0;
                   }

               }
               // Phase normalisation as in csvdc_cs. Z = s/|s| is a unit complex number. e is
               // divided by Z and U's column multiplied by it, so U·B·V^H is unchanged.
               for (lls = 1; lls <= mm; lls++)
               {
                   int lms = lls - 1;
                   if (Blas.cabs1(sr_Array[lms], si_Array[lms]) != 0.0)
                   {
                       Q = Complex.cmplx(Blas.cabs(sr_Array[lms], si_Array[lms]), 0.0);
                       Z = Complex.cmplx(sr_Array[lms], si_Array[lms]) / Q;

                       sr_Array[lms] = Q.r;
                       si_Array[lms] = Q.i;
                       if (lls < mm)
                       {
                           /*
                            * e(lms) = e(lms) / Z;
                            */
                           work = new Complex(er_Array[lms], ei_Array[lms]) / Z;
                           er_Array[lms] = work.r;
                           ei_Array[lms] = work.i;
                           
                           
                       }
                       if (wantu)
                       {
                           Blas.colscal(n, Z.r, Z.i, Ur_Array, Ui_Array, 0, lls-1);
                       }
                   }
                   if (lls == mm)
                   {
                       break;
                   }
                   if (Blas.cabs1(er_Array[lms],ei_Array[lms]) != 0.0)
                   {
                       Q = Complex.cmplx(Blas.cabs(er_Array[lms],ei_Array[lms]), 0.0);
                       // Z = |e|/e makes e real. The next diagonal and V's next column absorb Z.
                       Z = Q / Complex.cmplx(er_Array[lms],ei_Array[lms]);
                       er_Array[lms] = Q.r;
                       ei_Array[lms] = Q.i;
                       /*
                        * s[lls] = s[lls] * Z;
                        */
                       work =  new Complex(sr_Array[lls],si_Array[lls]) * Z;
                       sr_Array[lls] = work.r;
                       si_Array[lls] = work.i;
                       if (wantv)
                       {
                           Blas.colscal(p, Z.r, Z.i, Vr_Array, Vi_Array, 0, lls);
                       }
                   }
               }
               




               // mmax bounds the sort in case 4, and iterations counts QR steps for the current
               // bottom value.
               mmax = mm;
               iterations = 0;

               for (; ; )
               {

                   // Convergence. The results are copied into the caller's arrays only here: the
                   // reduced x, ncu columns of U, all of V, and p entries of s and e.
                   if (mm == 0)
                   {
                       for (ii = 0; ii < n; ii++)
                       {
                           for (jj = 0; jj < p; jj++)
                           {
                               x[ii, jj].r = Xr_Array[ii, jj];
                               x[ii,jj].i = Xi_Array[ii,jj];
                           }
                       }

                       for (ii = 0; ii < n; ii++)
                       {
                           for (jj = 0; jj < ncu; jj++)
                           {
                               u[ii, jj].r = Ur_Array[ii, jj];
                               u[ii, jj].i = Ui_Array[ii, jj];
                           }
                       }

                       for (ii = 0; ii < p; ii++)
                       {
                           for (jj = 0; jj < p; jj++)
                           {
                               v[ii, jj].r = Vr_Array[ii, jj];
                               v[ii, jj].i = Vi_Array[ii, jj];
                           }
                       }

                       for (ii = 0; ii < p; ii++)
                       {
                           s[ii].r = sr_Array[ii];
                           s[ii].i = si_Array[ii];

                       }

                       for (ii = 0; ii < p; ii++)
                       {
                           e[ii].r = er_Array[ii];
                           e[ii].i = ei_Array[ii]; 

                       }
                      return(true);

                   }
                   // Leaving here returns false without writing any output array.
                   if (iterations >= MAXIT)
                   {
                       return(false);
                   }

                   //	     Look for a small sub-diagonal element.

                   for (ls = 1; ls <= mm; ls++)
                   {
                       l = mm - ls;
                       lm1 = l - 1;
                       if (l == 0)
                       {
                           break;
                       }
                       b = Blas.cabs(sr_Array[lm1],si_Array[lm1]) +Blas.cabs(sr_Array[l],si_Array[l]);


                       c = b + Blas.cabs(er_Array[lm1],ei_Array[lm1]);


                       if (Math.Abs(c - b) < tol)
                       {
                           er_Array[lm1] = 0.00;
                           ei_Array[lm1] = 0.00;
                           break;
                       }
                   }
                   // Zero e[mm-2] isolates the bottom diagonal.
                   if (l == mm - 1)
                   {
		//	     1 by 1 block, singular pair already converged 
                       kase = 4;
                   }
                   else
                   {
                       lp1 = l + 1;
                       // lend walks from mm down to l+1. A diagonal whose neighbouring
                       // superdiagonals swamp it within tol is zeroed.
                       for (lls = lp1; lls <= mm + 1; lls++)
                       {
                           lend = mm - lls + lp1;

                           if (lend == l)
                           {
                               break;
                           }


			                // Look for a small diagonal element. 
			
                           b = 0.0;
                           if (lend != mm)
                           {
                               b += Blas.cabs(er_Array[lend - 1],ei_Array[lend-1]);
                           }
                           if (lend != l + 1)
                           {
                               b += Blas.cabs(er_Array[lend-2],ei_Array[lend-2]);
                           }
                           c = b + Blas.cabs(sr_Array[lend-1],si_Array[lend-1]);

                           if (Math.Abs(c-b)< tol)
                           {
                               sr_Array[lend-1] = 0.0;
                               si_Array[lend-1] = 0.0;
                               break;
                           }
			
		               }
                   
                       if (lend == l)
                       {
                           kase = 3;
                       }
                       else if (lend == mm)
                       {
                           //bottom 2 by 2 block 
                           kase = 1;
                       }
                       else
                       {
		// split in the middle 
                           kase = 2;
                           l = lend;
                       }

                   }

                   // l becomes the 1-based block start, and mm1 is the 0-based last row.
                   l = l + 1;
                   lm1 = l - 1;
                   mm1 = mm - 1;

                   switch (kase)
                   {
                       case 1:

                           // Case 1. q holds the diagonal, and d, m are the rotation cosine and
                           // sine. Only the real part of e seeds f because e is real after
                           // normalisation.
                           f = er_Array[mm-2];
                           er_Array[mm-2] = 0;
                           ei_Array[mm-2] = 0;

                           for (k1 = l; k1 <= mm1; k1++)
                           {
                               k2 = mm1 - k1 + l;
                               mcv = k2 - 1;
                               q = sr_Array[mcv];

                               work_array[0]= (q);
                               work_array[1]= (f);
                               Blas.rotg(work_array);
                               q = work_array[0];
                               f = work_array[1];

                               d = work_array[2];
                               m = work_array[3];

                               sr_Array[mcv] = q;
                               si_Array[mcv] = 0.00;
                               // Fill-in passes to the superdiagonal above. Both parts are scaled
                               // by the cosine.
                               if (k2 != l)
                               {
                                   f = -m * er_Array[k2 - 2];
                                   er_Array[k2 - 2] = d * er_Array[k2 - 2];
                                   ei_Array[k2 - 2] = d * ei_Array[k2 - 2];
                               }
                               if (wantv)
                               {
                                   Blas.colrot(p, Vr_Array, Vi_Array, mcv, mm1, d, m);

                               }
                           }
                           break;


                       case 2:

                           // Case 2. The lone e[l-2] is chased right along row l-2, and each left
                           // rotation updates U columns mcv and l-2.
                           f = er_Array[l - 1 - 1];
                           er_Array[l - 1 - 1] = 0.0;
                           ei_Array[l - 1 - 1] = 0.0;
                           k1 = l;
                           for (k2 = k1; k2 <= mm; ++k2)
                           {
                               mcv = k2 - 1;
                               q = sr_Array[mcv];

                               work_array[0]= q;
                               work_array[1] =f;
                               Blas.rotg(work_array);
                               q = work_array[0];
                               f = work_array[1];
                               d = work_array[2];
                               m = work_array[3];

                               sr_Array[mcv] = q;
                               si_Array[mcv] = 0.00;
                               f = -m * er_Array[mcv];
                               er_Array[mcv] = d * er_Array[mcv];
                               ei_Array[mcv] = d * ei_Array[mcv];


                               if (wantu)
                               {
                                   Blas.colrot(n, Ur_Array, Ui_Array, mcv, l - 2, d, m);

                               }
                           }
                           break;



                       case 3:

                           // j is the scale, b takes the role of c in csvdc_cs, and c becomes the
                           // shift. The formulas are the same.
                           j = Math.Max(Math.Max(Math.Max(Math.Max(Blas.cabs(sr_Array[mm1],si_Array[mm1]), Blas.cabs(sr_Array[mm-2],si_Array[mm-2]))
                                        , Blas.cabs(er_Array[mm-2],ei_Array[mm-2])), Blas.cabs(sr_Array[lm1],si_Array[lm1])), 
                                        Blas.cabs(er_Array[lm1],ei_Array[lm1]));
                           f = ((sr_Array[mm-2] + sr_Array[mm1]) * (sr_Array[mm-2] - sr_Array[mm1]) + er_Array[mm-2] * er_Array[mm-2]) / (2.0 * j * j);
                           b = (sr_Array[mm1] * er_Array[mm-2]) * (sr_Array[mm1] * er_Array[mm-2]) / (j * j * j * j);
                           c = 0.0;
                           if (f != 0.0 || b != 0.0)
                           {
                               c = Math.Sqrt(f * f + b);
                               if (f < 0.0)
                               {
                                   c = -c;
                               }
                               c = b / (f + c);
                           }
                           f = (sr_Array[lm1] + sr_Array[mm1]) * (sr_Array[lm1] - sr_Array[mm1]) / (j * j) + c;
                           i = sr_Array[lm1] * er_Array[lm1] / (j * j);

                           // Same bulge chase as csvdc_cs. A right rotation on V columns mcv and
                           // k2, then a left rotation on U columns mcv and k2, with i carrying the
                           // fill-in.
                           k1 = l;
                           for (k2 = k1; k2 <= mm1; k2++)
                           {
                               mcv = k2-1;
                               work_array[0] = (f);
                               work_array[1] = (i);
                               Blas.rotg(work_array);
                               f = work_array[0];
                               i = work_array[1];

                               d = work_array[2];
                               m = work_array[3];
 
                               if (k2 != l)
                               {
                                   er_Array[k2-2] = f;
                                   ei_Array[k2 - 2] = 0.0;
                               }
                               f = d * sr_Array[mcv] + m * er_Array[mcv];
                               er_Array[mcv] = d * er_Array[mcv] - m * sr_Array[mcv];
                               ei_Array[mcv] = d * ei_Array[mcv] - m * si_Array[mcv];


                               i = m * sr_Array[k2];

                               sr_Array[k2] = d * sr_Array[k2];
                               si_Array[k2] = d * si_Array[k2];



                               if (wantv)
                               {
                                   Blas.colrot(p, Vr_Array, Vi_Array, mcv, k2, d, m);

                               }
                               

                               work_array[0] = (f);
                               work_array[1] = (i);
                               Blas.rotg(work_array);
                               f = work_array[0];
                               i = work_array[1];
                               d = work_array[2];
                               m = work_array[3];

                               sr_Array[mcv] = f;
                               si_Array[mcv] = 0.0;



                               f = d * er_Array[mcv] + m * sr_Array[k2];
                               sr_Array[k2] = -m * er_Array[mcv] + d * sr_Array[k2];
                               si_Array[k2] = -m * ei_Array[mcv] + d * si_Array[k2];

                                i = m * er_Array[k2];


                               er_Array[k2] = d * er_Array[k2];
                               ei_Array[k2] = d * ei_Array[k2];

                               // U's columns stop at n, so the last left rotation is skipped when
                               // k2 would pass them.
                               if (wantu && k2 < n)

                               {


                                   Blas.colrot(n, Ur_Array, Ui_Array, mcv, k2, d, m);

                               }
                           }
                           // The final f becomes the bottom superdiagonal. Only this case advances
                           // the step count.
                           er_Array[mm-2] = f;
                           ei_Array[mm-2] = 0;
                           iterations = iterations + 1;
                           break;
                       
                       case 4:

                           // Sign flip of the converged value, mirrored in V's column.
                           if (sr_Array[lm1] < 0.0)
                           {
                               sr_Array[lm1] = -sr_Array[lm1];
                               si_Array[lm1] = -si_Array[lm1];
                               if (wantv)
                               {
                                   Blas.colscal(p, -1.00, 0.0, Vr_Array, Vi_Array, 0, lm1);

                               }
                           }
                    	
                           // Keeps s descending by bubbling the new value past smaller converged
                           // ones, up to the original order mmax, with matching column swaps.
                           while (l != mmax)
                           {
                               if (sr_Array[lm1] >= sr_Array[l])
                               {
                                   break;
                               }
                               Q = new Complex(sr_Array[lm1], si_Array[lm1]);
                               sr_Array[lm1] = sr_Array[l];
                               si_Array[lm1] = si_Array[l];
                               sr_Array[l] = Q.r;
                               si_Array[l] = Q.i;
                           
                               if (wantv && l < p)
                               {
                                   Blas.colswap(p, Vr_Array,Vi_Array, lm1, l);
                               }
                               if (wantu && l < n)
                               {
                                   Blas.colswap(n, Ur_Array, Ui_Array,lm1, l);
                               }
                               ++l;
                               lm1 = l - 1;
                           }
                           // The step counter restarts for the next value, and the active block
                           // shrinks by one.
                           iterations = 0;
                           --mm;
                           break;
                       default:
                           break;
                   }


               }

     }
    



    
/*
c     ------------------------------------------------------------------
c     subroutine csvd6
c     ------------------------------------------------------------------

c     this subroutine solves a b vector for a given db  u s v cplx svd
c     only columns with a non-zero singular value are treated.
*/

        public static void csvd_fit(Complex[,] u, Complex[,] v, Complex[] w, Complex[] x, Complex[] d, int m, int n, int offset )
        {

            // Computes x = V·diag(1/w)·U^H·d[offset..offset+m-1], using m rows of u, n columns of
            // u and v, and n entries of x. Columns whose w real part is zero add nothing, so
            // values zeroed by csvd_refine are left out of the solution.
            int i, j;

            double b;
            Complex work = new Complex(0.0,0.0);
            // Qc[j] holds (u_j^H·d)/w_j, or zero for skipped columns.
            Complex[] Qc = new Complex[n + 1];
            for (i = 0; i < (n + 1); i++)
            {
                Qc[i] = new Complex(0.0, 0.0);
            }
            for (j = 0; j < n; j++)
            {
                // work is reused for every column. Resetting it means a skipped column stores zero
                // in Qc[j].
                work.zero();


                if (w[j].r != 0.0)
                {
                    for (i = 0; i < m; i++)
                    {

                        // Conjugating a fresh copy leaves u itself unchanged.
                        Complex c = new Complex(u[i,j].r,u[i,j].i);
                        c.conj();
                        Complex modu = c * d[i + offset];

                        work.r = work.r + modu.r;
                        work.i = work.i + modu.i;

                    }

                    // Only the real part of w is used. For w = 4 and a sum of 2+2i, Qc[j] =
                    // 0.5+0.5i.
                    b = 1.0 / w[j].r;
                    work.r = work.r * (b);
                    work.i = work.i * (b);

                }

                Qc[j].r = work.r;
                Qc[j].i = work.i;


            }

            // Multiplies V by the coefficient vector: x[i] = Σ_j v[i,j]·Qc[j].
            for (i = 0; i < n; i++)
            {

                work.zero();
                for (j = 0; j < n; j++)
                {
                    Complex c1 = v[i,j] * Qc[j];
                    work.r = work.r + c1.r;
                    work.i = work.i + c1.i;

                }
                x[i].r = work.r;
                x[i].i = work.i; 

            }

        }

      public static void csvd_refine (Complex[] w, double cutoff, int n)
      {

    int i;
    double maxnm;

    // maxnm starts at zero, so with n = 0 or all real parts non-positive the threshold becomes
    // zero.
    maxnm = 0.0;
    for ( i = 0; i < n; ++i ) {
      maxnm = Math.Max(maxnm, w[i].r);
    }
    // cutoff is a value parameter, so the caller's copy is not scaled. For cutoff = 1e-6 and a
    // largest value of 5, entries below 5e-6 are zeroed.
    cutoff = cutoff * maxnm;

    for ( i = 0; i < n; ++i ) {
      // The test is strict, so a value equal to the threshold is kept.
      if ( w[i].r < cutoff )  w[i].r = 0.0;
    }


      }

    /******************************************************************************/

    public static int c4mat_uniform_01(int m, int n, int seed, Complex [,] c)

    /******************************************************************************/
    /*
      Purpose:

        C4MAT_UNIFORM_01 returns a unit Complex pseudorandom C4MAT.

      Discussion:

        A C4MAT is an M by N array of C4's.

        The angles should be uniformly distributed between 0 and 2 * PI,
        the square roots of the radius uniformly distributed between 0 and 1.

        This results in a uniform distribution of values in the unit circle.

      Parameters:

        Input, int SEED, a seed for the random number generator.

        Output, Complex C[M*N], the pseudorandom Complex values.

        Output, int C4MAT_UNIFORM_01, the updated seed.
    */
    {


      float a;
      int k;
      int ll;
      int w;

      // A zero seed would stay zero through the multiply, so the call returns -1 and leaves c
      // untouched.
      if (seed == 0)
      {
        return -1;
      }

      // Fills column by column. Each entry consumes two draws: one for the radius and one for the
      // angle.
      for ( w = 0; w < n; ++w) 
      {
        for ( k = 0; k < m; ++k )
        {
          // Splitting seed by q keeps 16807·(seed − q·127773) within int range, since 16807·127773
          // is below int.MaxValue. A negative result is brought back into range below.
          int q = seed / 127773;
          seed = 16807 * (seed - q*127773) - q*2836;
          
          if (seed < 0)
          {
            seed = seed + int.MaxValue;
          }

          // Multiplying by 4.656612875E-10 maps a seed up to int.MaxValue into about [0,1]. Its
          // square root becomes the radius.
          a = (float) Math.Sqrt ( (double) seed * 4.656612875E-10 );

          q = seed / 127773;
          seed = 16807 * (seed - q*127773) - q*2836;

          if (seed < 0)
          {
            seed = seed + int.MaxValue;
          }
          ll = seed;
 
          // The second draw scaled by 6.2831852 gives an angle between 0 and about 2π, held in the
          // variable Pi.
          double Pi = (double) 6.283185200E+00 * (float)((double)ll * 4.656612875E-10);
 
          // The point radius·(cos + i·sin) lies inside the unit circle.
          c[k,w] = (double) a * Complex.cmplx(Math.Cos(Pi), Math.Sin(Pi));
        }
      }

      // The returned seed lets a caller continue the same stream on the next call.
      return seed;
    }


        /**************************************************************************/
        /*                                                                        */
        /*   Program to Test the spinworks_dp math kernal                         */
        /*                                                                        */
        /**************************************************************************/
        public static void test_csvd_split()

        {
            System.IO.StreamWriter outf;

            // X is maxcol by maxrow, so the decomposition runs with n = 6 and p = 4.
            int maxcol = 6;
            int maxrow = 4;

            outf = new System.IO.StreamWriter("C:\\Temp\\test_csvdc_split.txt", false);
            
            int i, j;
            // Each call that converges overwrites X with its reduced form, so X is refilled before
            // every run.
            Complex[,] X = new Complex [maxcol,maxrow];    // input data
            // S and E hold 10 entries, more than the p = 4 that are read or written.
            Complex[] S = new Complex[maxcol + maxrow];    // output diag array of singular values
            for (i = 0; i < (maxcol + maxrow); i++)
            {
                S[i] = new Complex(0.0, 0.0);
            }
            Complex[] E = new Complex[maxcol + maxrow];    // output significane of each svd element
            for (i = 0; i < (maxcol + maxrow); i++)
            {
                E[i] = new Complex(0.0, 0.0);
            }

            int seed = 123456789;

            // U is 6 by 6, but with job = 21 only its first min(6,4) = 4 columns are produced.
            Complex[,] U= new Complex[maxcol, maxcol];    // output first unitary matrix
            for (i = 0; i < maxcol; i++)
            {
                for (j = 0; j < maxcol; j++)
                {
                    U[i, j] = new Complex(0.0, 0.0);
                }
            }
            Complex[,] V = new Complex[maxrow, maxrow];    // output second unitary matrix
            for (i = 0; i < maxrow; i++)
            {
                for (j = 0; j < maxrow; j++)
                {
                    V[i,j] = new Complex(0.0, 0.0);
                }
            }

            Complex[] W = new Complex[maxcol];             // significance of output results S()
            for (i = 0; i < maxcol; i++)
            {
                W[i] = new Complex(0.0, 0.0);
            }

            // job = 21 asks for U with min(n,p) columns and for V.
            int job = 21;
            double tolerance = 0.000001;

            // The first fill uses the starting seed and is the matrix printed below.
            c4mat_uniform_01(maxcol, maxrow, seed, X);

            {
                outf.WriteLine("Original Matix A");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", X[i, j].r, X[i, j].i);
                    }
                    outf.WriteLine();
                }
            }

            // Repeats fill and decomposition a million times, advancing the seed by one each pass,
            // so each run gets a different matrix. The outputs kept are from the last run.
            for (i = 0; i < 1000000; i++)
            {
                c4mat_uniform_01(maxcol, maxrow, seed, X);
                csvdc_cs_split(X, maxcol, maxrow, S, E, U, V, job, tolerance);
                seed++;


            }
            {
                outf.WriteLine();
                outf.WriteLine("Singular values");
                outf.WriteLine();
                // Prints the first min(6,4) = 4 singular values, the only ones the decomposition
                // defines.
                for (i = 0; i < Math.Min(maxcol,maxrow); i++)
                {
                    outf.WriteLine("{0:F5}   {1:F5}", S[i].r, S[i].i);
                }
            }

            {
                outf.WriteLine();
                outf.WriteLine("U:");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxcol; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", U[i, j].r, U[i, j].i);
                    }
                    outf.WriteLine();
                }
                outf.WriteLine();
                outf.WriteLine("V:");
                outf.WriteLine();
                for (i = 0; i < maxrow; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", V[i, j].r, V[i, j].i);
                    }
                    outf.WriteLine();
                }

                // Rebuilds X as Σ_k U[i,k]·S[k]·conj(V[j,k]) over the 4 singular values, from the
                // U, S and V left by the last run.
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {

                        X[i, j] = Complex.cmplx(0.0, 0.0);
                        for (int k = 0; k < Math.Min(maxcol,maxrow); k++)
                        {
                            X[i,j] = X[i,j] + U[i, k] * S[k] * Complex.conjf(V[j, k]);
                        }
                    }
                }

                outf.WriteLine();
                outf.WriteLine("Matix U S V*, should equal origimal A matrix");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", X[i, j].r, X[i, j].i);
                    }
                    outf.WriteLine();
                }

            }
            // Closing flushes the buffered writer, which writes the text to the file.
            outf.Close();
            
        }

        /**************************************************************************/
        /*                                                                        */
        /*   Program to Test the spinworks_dp math kernal                         */
        /*                                                                        */
        /**************************************************************************/
        public static void test_csvd()

        {
            System.IO.StreamWriter outf;

            // Same 6-by-4 set-up as the split test, but the decomposition here is the in-place
            // csvdc_cs.
            int maxcol = 6;
            int maxrow = 4;

            outf = new System.IO.StreamWriter("C:\\Temp\\test_csvdc.txt", false);

            int i, j;
            Complex[,] X = new Complex[maxcol, maxrow];    // input data
            // The output arrays are sized past p so both the reads and the writes of the
            // decomposition stay in range.
            Complex[] S = new Complex[maxcol + maxrow];    // output diag array of singular values
            for (i = 0; i < (maxcol + maxrow); i++)
            {
                S[i] = new Complex(0.0, 0.0);
            }
            Complex[] E = new Complex[maxcol + maxrow];    // output significane of each svd element
            for (i = 0; i < (maxcol + maxrow); i++)
            {
                E[i] = new Complex(0.0, 0.0);
            }

            int seed = 123456789;

            Complex[,] U = new Complex[maxcol, maxcol];    // output first unitary matrix
            for (i = 0; i < maxcol; i++)
            {
                for (j = 0; j < maxcol; j++)
                {
                    U[i, j] = new Complex(0.0, 0.0);
                }
            }
            Complex[,] V = new Complex[maxrow, maxrow];    // output second unitary matrix
            for (i = 0; i < maxrow; i++)
            {
                for (j = 0; j < maxrow; j++)
                {
                    V[i, j] = new Complex(0.0, 0.0);
                }
            }

            // With job = 21, U gets min(n,p) columns and V is formed.
            int job = 21;
            double tolerance = 0.000001;

            c4mat_uniform_01(maxcol, maxrow, seed, X);

            {
                outf.WriteLine("Original Matix A");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", X[i, j].r, X[i, j].i);
                    }
                    outf.WriteLine();
                }
            }

            // A million refills and decompositions with advancing seeds. X is overwritten in place
            // by each run.
            for (i = 0; i < 1000000; i++)
            {
                c4mat_uniform_01(maxcol, maxrow, seed, X);
                csvdc_cs(X, maxcol, maxrow, S, E, U, V, job, tolerance);
                seed++;


            }
            {
                outf.WriteLine();
                outf.WriteLine("Singular values");
                outf.WriteLine();
                // Only the first min(maxcol, maxrow) singular values are printed.
                for (i = 0; i < Math.Min(maxcol, maxrow); i++)
                {
                    outf.WriteLine("{0:F5}   {1:F5}", S[i].r, S[i].i);
                }
            }
            {
                outf.WriteLine();
                outf.WriteLine("U:");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxcol; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", U[i, j].r, U[i, j].i);
                    }
                    outf.WriteLine();
                }
                outf.WriteLine();
                outf.WriteLine("V:");
                outf.WriteLine();
                for (i = 0; i < maxrow; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", V[i, j].r, V[i, j].i);
                    }
                    outf.WriteLine();
                }

                // Reconstructs U·diag(S)·V^H from the last run's outputs into X for printing.
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {

                        X[i, j] = Complex.cmplx(0.0, 0.0);
                        for (int k = 0; k < Math.Min(maxcol, maxrow); k++)
                        {
                            X[i, j] = X[i, j] + U[i, k] * S[k] * Complex.conjf(V[j, k]);
                        }
                    }
                }

                outf.WriteLine();
                outf.WriteLine("Matix U S V*, should equal origimal A matrix");
                outf.WriteLine();
                for (i = 0; i < maxcol; i++)
                {
                    for (j = 0; j < maxrow; j++)
                    {
                        outf.Write("{0:F4}  {1:F4}     ", X[i, j].r, X[i, j].i);
                    }
                    outf.WriteLine();
                }

            }


            // The writer is closed once at the end, after every section has been written.
            outf.Close();

        }




    }
}
