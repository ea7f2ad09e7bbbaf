/*
 * Holds a snapshot of the global, per-dimension and simulation parameters and of the level, peak,
 * integral, trace and inset-box arrays. It is built by calling Clone on each object rather than
 * keeping the caller's references.
 */
namespace SpinWorks
{
    //////////////////////////////////////////////////////
    public class WorkSpace
    {
        public bool has_data;
        //history storage
        public global_par gp;
        public data_par p;
        public data_par q;
        public data_par p_f1;
        public data_par q_f1;

        public sim_par sp; // simulation parameters

        // need to copy these additional arrays
        public level[] pos_level;
        public level[] neg_level;
        public peak_info[] peaks;
        public integ_info[] integrals;
        public trace[] stack_trace;
        public box[] print_inset_box;


        /// <summary>
        /// The arrays are sized by the program-wide maximums, but only the entries below gp's
        /// n_peaks, n_integrals, n_traces and n_boxes are filled; the rest stay null. The caller's
        /// arrays must hold at least that many entries.
        /// </summary>
        public WorkSpace(global_par _gp, data_par _p, data_par _q, data_par _p_f1, data_par _q_f1, sim_par _sp)
        {

            gp = (global_par) _gp.Clone();
            p = (data_par) _p.Clone();
            q = (data_par)_q.Clone();
            p_f1 = (data_par)_p_f1.Clone();
            q_f1 = (data_par)_q_f1.Clone();
            sp = (sim_par) _sp.Clone();

            pos_level = new level[SW_main.MAX_LEVELS];
            neg_level = new level[SW_main.MAX_LEVELS];
            peaks = new peak_info[PeakPick.MAX_PEAKS];
            integrals = new integ_info[SW_main.MAX_INTEGRALS];
            stack_trace = new trace[SW_main.MAX_TRACES];
            print_inset_box = new box[SW_main.MAX_BOXES];


            // Exactly 16 levels of each sign are cloned, read from the caller's _gp rather than
            // the clone, so MAX_LEVELS and the source arrays must have at least 16 entries.
            for (int i = 0; i < 16; i++)
            {
                pos_level[i] = (level)_gp.pos_level[i].Clone();
                neg_level[i] = (level)_gp.neg_level[i].Clone();
            }

            for (int i = 0; i < gp.n_peaks; i++)
            {
                peaks[i] = (peak_info)_gp.peaks[i].Clone();
            }
            for (int i = 0; i < gp.n_integrals; i++)
            {
                integrals[i] = (integ_info)_gp.integrals[i].Clone();
            }
            for (int i = 0; i < gp.n_traces; i++)
            {
                stack_trace[i] = (trace)_gp.stack_trace[i].Clone();
            }
            for (int i = 0; i < gp.n_boxes; i++)
            {
                print_inset_box[i] = (box)_gp.print_inset_box[i].Clone();
            }
        }


    }

}
