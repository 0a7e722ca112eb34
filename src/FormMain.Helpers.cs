/*
 * Reports whether a 16-bit value occurs in an array by scanning it in order; an empty array gives
 * false.
 */
using System;
using System.Windows.Forms;

namespace UI01
{
    public partial class FormMain : Form
    {
        private bool is_in_set(Int16 item, Int16[] list)
        {
            foreach (Int16 value in list)
            {
                if (item == value)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
