using System;
using System.Windows.Forms;

namespace SpinWorks
{
    /// <summary>
    /// Modal editor of the multiple-quantum (MQMAS) shearing parameters that
    /// Proc_2D.proc_rows_shear reads from the indirect-dimension processing parameters: the
    /// nuclear spin, the quantum order and the shear angle (0 lets the transform derive the
    /// ratio from spin and order). OK writes them to p_f1; Cancel leaves it unchanged.
    /// </summary>
    public partial class MQ_toolbox : Form
    {
        private data_par p_f1;

        public MQ_toolbox(global_par gp, data_par p, data_par q, data_par p_f1, data_par q_f1)
        {
            InitializeComponent();
            this.p_f1 = p_f1;
            SpinNumericUpDown.Value = (decimal)p_f1.mq_spin;
            QuantumNumericUpDown.Value = p_f1.mq_quantum;
            ShearAngleNumericUpDown.Value = (decimal)p_f1.mq_shear_angle;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            p_f1.mq_spin = (double)SpinNumericUpDown.Value;
            p_f1.mq_quantum = (int)QuantumNumericUpDown.Value;
            p_f1.mq_shear_angle = (double)ShearAngleNumericUpDown.Value;
        }
    }
}
