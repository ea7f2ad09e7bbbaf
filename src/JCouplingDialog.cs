namespace SpinWorks
{
    /// <summary>
    /// Scalar couplings J (Hz) of the spin system, in n slots.
    /// </summary>
    public class JCouplingDialog : CouplingDialog
    {
        public JCouplingDialog(int n) : base(n)
        {
            Text = "J Couplings (Hz)";
        }
    }
}
