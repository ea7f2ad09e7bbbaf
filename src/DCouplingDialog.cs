namespace SpinWorks
{
    /// <summary>
    /// Dipolar couplings D of the spin system, in n slots.
    /// </summary>
    public class DCouplingDialog : CouplingDialog
    {
        public DCouplingDialog(int n) : base(n)
        {
            Text = "Dipolar Couplings";
        }
    }
}
